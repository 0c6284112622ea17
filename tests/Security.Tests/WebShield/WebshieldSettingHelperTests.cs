using Engine.Win.UrlBlock;
using Xunit;

namespace Security.Tests.WebShield
{
    /// <summary>
    /// The two domains the allow-site lightbox offers for a site the web shield hands over.
    /// </summary>
    public class WebshieldSettingHelperTests
    {
        [Theory]
        [InlineData("https://Shop.Example.com:8443/cart?id=1", "shop.example.com", "example.com")]
        [InlineData("a.b.example.co.uk", "a.b.example.co.uk", "example.co.uk")]
        public void A_subdomain_gives_its_host_and_root_domain(string url, string sub, string root)
        {
            WebshieldSettingHelper.SanitizeUrl(url, out var subdomain, out var rootDomain);

            Assert.Equal(sub, subdomain);
            Assert.Equal(root, rootDomain);
        }

        [Theory]
        [InlineData("example.com", "example.com")]
        [InlineData("http://example.co.uk/", "example.co.uk")]
        [InlineData("192.168.1.20", "192.168.1.20")]
        public void A_bare_domain_gives_one_option(string url, string expected)
        {
            WebshieldSettingHelper.SanitizeUrl(url, out var subdomain, out var rootDomain);

            Assert.Equal(expected, subdomain);
            Assert.Equal(expected, rootDomain);
        }
    }
}
