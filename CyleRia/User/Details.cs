using Newtonsoft.Json;
using Utilizr;
using Utilizr.Geo;

namespace CyleRia.User
{
	/// <summary>
	/// The signed-in user as the account API last gave it, saved as Details.json in the data
	/// folder.
	/// </summary>
	public class Details : Loadable<Details>
	{
		public string EmailAddress { get; set; }
		public string Name { get; set; }
		public bool HasValidEmail { get; set; }
		public double? VpnUserLatitude { get; set; }
		public double? VpnUserLongitude { get; set; }

		/// <summary>
		/// Null while the user's location is not known.
		/// </summary>
		[JsonIgnore]
		public GeoCoordinate VpnUserLocation => VpnUserLatitude.HasValue && VpnUserLongitude.HasValue
			? new GeoCoordinate(VpnUserLatitude.Value, VpnUserLongitude.Value)
			: null;
	}
}
