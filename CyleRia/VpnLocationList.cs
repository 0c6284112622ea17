using System;
using System.Collections.Generic;
using System.Linq;
using CyleRia.Api.Requests;
using Utilizr;
using Utilizr.Geo;

namespace CyleRia
{
	/// <summary>
	/// The VPN locations the account API last gave, saved as VpnLocationList.json in the data
	/// folder.
	/// </summary>
	public class VpnLocationList : Loadable<VpnLocationList>
	{
		public List<VpnLocation> Locations { get; set; } = new List<VpnLocation>();

		/// <summary>
		/// Raised after <see cref="Update"/> replaced the locations.
		/// </summary>
		public event EventHandler LocationsUpdated;

		/// <summary>
		/// The location closest to <paramref name="location"/>; null when none has a position.
		/// </summary>
		public VpnLocation GetNearestServer(GeoCoordinate location)
		{
			return Locations
				.Where(l => l.LatLong != null)
				.OrderBy(l => l.LatLong.GetDistanceTo(location))
				.FirstOrDefault();
		}

		public void Update(List<VpnLocation> locations)
		{
			Locations = locations;
			Save();
			LocationsUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}
