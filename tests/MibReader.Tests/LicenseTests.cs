/*
 * Stores a well-formed key made of a base64 text part and a base64 signature part, then checks
 * that LicenseManager grants no license for MibViewerLic and hands back null.
 */
using System.ComponentModel;
using Xunit;

namespace MibReader.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void StoredKeyIsRefused()
        {
            string key = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Holder|1|MibReader")) + "." + System.Convert.ToBase64String(new byte[128]);
            MibLicenseProvider.StoreKey(key);
            License license;
            Assert.False(LicenseManager.IsValid(typeof(MibViewerLic), null, out license));
            Assert.Null(license);
        }
    }
}
