using System.Windows.Media;

namespace Utilzr.WPF.Util
{
    /// <summary>
    /// How WPF renders on this machine. The rendering tier sits in the high word of
    /// RenderCapability.Tier: 0 is software, 1 partial and 2 full hardware acceleration.
    /// </summary>
    public static class WpfSpec
    {
        public static bool IsHardwareRendering => (RenderCapability.Tier >> 16) >= 1;

        public static bool IsFullHardwareRendering => (RenderCapability.Tier >> 16) >= 2;
    }
}
