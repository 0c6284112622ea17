/*
 * Builds the address lists the VPN service's killswitch is given, then calls the service
 * asynchronously over IPC. Host entries and remote addresses come from every node of the loaded
 * VPN location list, plus loopback and the machine's own IPv4 addresses. `EnableKillswitch` starts
 * the call and returns its `IAsyncResult`. `EndEnableKillswitch` is then called with that result
 * to complete it.
 */
using Engine.Win.ipc;
using Engine.Win.ipc.VPN;
using Mindscape.Raygun4Net;
using CyleRia;
using CyleRia.Api.Requests;
using System;
using System.Collections.Generic;
using System.Linq;
using Branding.Desktop;
using Utilizr;
using Utilizr.Hardware;
using Utilizr.IPC;
using Engine.Win;
using System.Web;
using Utilizr.Extensions;
using Utilizr.VPN;


using Utilizr.Info;
using CyleRia.User;


namespace GUI.Win.Util
{
	public static class KillswitchHelper
	{
        public static IAsyncResult EnableKillswitch(AsyncCallback callback=null)
        {
            // Get the IP addresses used in VPN nodes, and in the local machine
			List<VpnLocation> vpnLocations = Loadable<VpnLocationList>.Instance.Locations.ToList();
			// Each node gives one entry that pairs its hostname with its `IkevIP`.
			List<HostEntry> hostEntries = vpnLocations.SelectMany(i => i.NodeData).Select(i => new HostEntry(i.Hostname, i.IkevIP)).ToList();
			// Each node adds two single-address entries, its `IkevIP` and its `Ip`. Duplicates are
			// not removed, so 3 nodes give 6 entries before loopback and the local addresses.
			List<ADDR_AND_MASK> remoteIps = vpnLocations.SelectMany(i=>i.NodeData).Select(node => new ADDR_AND_MASK() {szIpAddr = node.IkevIP,szMask="255.255.255.255" }).ToList();
			remoteIps.AddRange(vpnLocations.SelectMany(i => i.NodeData).Select(i => new ADDR_AND_MASK() { szIpAddr = i.Ip, szMask = "255.255.255.255" }).ToList());
            remoteIps.Add(new ADDR_AND_MASK() { szIpAddr = "127.0.0.1", szMask = "255.255.255.255" }); //Allow localhost IP
            remoteIps.AddRange(Killswitch.GetLocalIPv4Addrs());
            List<ADDR_AND_MASK> localIps = new List<ADDR_AND_MASK>()
	        {
		        new ADDR_AND_MASK() {szIpAddr = "127.0.0.1", szMask = "255.255.255.255"}
	        };


            return IpcClients.Invoke<IVpnService>(vpnService=>
            {
                var retVal = vpnService.Wrapper().EnableKillswitch(hostEntries.ToArray(), remoteIps.ToArray(), localIps.ToArray(), true);
                // A non-zero code is turned into an exception carrying the service's message, so
                // the IPC call fails instead of returning normally.
                if (retVal.ErrorCode != 0)
                {
                    // Don't want to show a user friendly message
                    throw new IPCException(retVal.ErrorMessage);
                }

            }, callback);
        }

        /// <summary>
        /// Pass the result returned by `EnableKillswitch`, for example from inside its callback.
        /// </summary>
        public static void EndEnableKillswitch(IAsyncResult result)
        {
            IpcClients.EndInvoke(result);
        }

    }
}
