using System.Collections.Generic;
using Utilizr.Geo;

namespace CyleRia.Api.Requests
{
	/// <summary>
	/// A VPN location with the servers (nodes) it has.
	/// </summary>
	public class VpnLocation
	{
		public string LocationName { get; set; }
		public string CountryCode { get; set; }
		public string Hostname { get; set; }
		public GeoCoordinate LatLong { get; set; }
		public List<VpnNode> NodeData { get; set; } = new List<VpnNode>();
	}

	public class VpnNode
	{
		public string Hostname { get; set; }
		public string Ip { get; set; }
		public string IkevIP { get; set; }
		public string OpenVpnIP { get; set; }
	}
}
