using GetText;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using CyleRia;
using CyleRia.Api.Requests;
using Utilizr;
using Utilizr.Extensions;
using Utilizr.Geo;

namespace GUI.Win.Model
{
    /// <summary>
    /// Sort keys start with "AA" for the closest server that is not a favourite, "AB" for the
    /// closest favourite, "B" for other favourites and nothing for the rest. For example, a
    /// favourite "France" gives "BFrance".
    /// </summary>
    [DebuggerDisplay("(Name={Name},IsFavourite={IsFavourite})")]
    public class VPNLocationWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// SortAscValue depends on this flag, so a toggle also raises a change for the sort key and
        /// a sorted view bound to it can update.
        /// </summary>
        [AlsoNotifyFor(nameof(SortAscValue))]
        public bool IsFavourite { get; set; }

        /// <summary>
        /// Underlying VPN location.
        /// </summary>
        public VpnLocation VpnLocation { get; }

        /// <summary>
        /// Gets the name of the location.
        /// </summary>
        public string Name => VpnLocation.LocationName;

        /// <summary>
        /// Gets the translated name of the location.
        /// </summary>
        public string DisplayName => L._(Name);

        /// <summary>
        /// Gets an uppercased version of <see cref="DisplayName"/>.
        /// </summary>
        public string DisplayNameUpper => DisplayName.ToUpper();

        /// <summary>
        /// Gets the country code of the location.
        /// </summary>
        public string CountryCode => VpnLocation.CountryCode;

        /// <summary>
        /// Gets the hostname of the location.
        /// </summary>
        public string Hostname => VpnLocation.Hostname;

        /// <summary>
        /// Gets the uri of the flog source associated with<see cref="CountryCode"/>.
        /// </summary>
        public string Flag => "pack://application:,,,/Security;component/Resources/Flags/flag_" + CountryCode + ".png";

        /// <summary>
        /// Gets a string used to sort the location in an ascending order.
        /// </summary>
        public string SortAscValue
        {
            get
            {
                // Both the user location and the nearest server are looked up again on every read.
                // With no known location, no entry counts as closest.
                GeoCoordinate location = Loadable<CyleRia.User.Details>.Instance.VpnUserLocation;

                bool isClosestLocation = location != null
                    && Loadable<VpnLocationList>.Instance.GetNearestServer(location).Equals(VpnLocation);

                if (isClosestLocation)
                {
                    if (IsFavourite)
                    {
                        return "AB" + DisplayName;
                    }
                    else
                    {
                        return "AA" + DisplayName;
                    }
                }
                else
                {
                    if (IsFavourite)
                    {
                        return "B" + DisplayName;
                    }
                    else
                    {
                        return DisplayName;
                    }
                }
            }
        }

        /******************************** Events ********************************/
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /******************************** Constructor ********************************/
        #region Constructor

        public VPNLocationWrapper(VpnLocation vpnLocation,
                                  List<string> favouriteServers)
        {
            VpnLocation = vpnLocation;
            // Favourites are matched by hostname, not by name. A null list means no favourites.
            IsFavourite = favouriteServers?.Contains(Hostname) ?? false;
        }

        #endregion

        /******************************** Methods ********************************/
        #region Methods

        public void InvalidateLocale()
        {
            // A language change alters the translated name and therefore the sort key, so all
            // three are raised together.
            OnPropertyChanged(nameof(DisplayName),
                              nameof(DisplayNameUpper),
                              nameof(SortAscValue));
        }

        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyNames">Names of the changed properties.</param>
        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
