/*
 * Maps a VPN ConnectionType to a short display label for bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Utilizr.VPN;

namespace GUI.Win.Converter
{
    class VpnConnectionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for a value that is not a ConnectionType, including null; the Any
            // variants drop the IP version from the label.
            switch ((ConnectionType)value)
            {
                case ConnectionType.TcpIp4:
                    return "TCP (IPv4)";
                case ConnectionType.TcpIp6:
                    return "TCP (IPv6)";
                case ConnectionType.UdpIp4:
                    return "UDP (IPv4)";
                case ConnectionType.UdpIp6:
                    return "UDP (IPv6)";
                case ConnectionType.TcpIpAny:
                    return "TCP";
                case ConnectionType.UdpIpAny:
                    return "UDP";
                default:
                    // Enum values without a case give null, so the bound text shows nothing.
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
