/*
 * Tests the web helpers: report templates fetched and decrypted from the gateway, the timeout and
 * user agent that TimeoutWebClient sets on requests, ReadFully, and the SHA256 hex helper. The
 * template test changes the shared gateway address and puts it back in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using MeldaNo.Properties;
using Xunit;

namespace MeldaNo.Tests
{
    public class WebTests
    {
        [Fact]
        public void ReportTemplatesAreDecryptedFromTheGatewayElseNull()
        {
            Assert.NotNull(Host.AddIn);
            try
            {
                Settings.Default.SecAtGWAddress = Host.Gateway;
                var templates = DSign_ServerConfig.Get();
                Assert.Equal(2, templates.Count);
                Assert.Equal("Contract", (string)templates["tpl-contract"]);
                Settings.Default.SecAtGWAddress = "localhost:1";
                // An unreachable or empty gateway address makes Get return null rather than throw.
                Assert.Null(DSign_ServerConfig.Get());
                Settings.Default.SecAtGWAddress = "";
                Assert.Null(DSign_ServerConfig.Get());
            }
            finally
            {
                Settings.Default.SecAtGWAddress = Host.Gateway;
            }
        }

        /// <summary>
        /// Exposes the protected GetWebRequest so the test can read the settings put on the
        /// request.
        /// </summary>
        private class Probe : TimeoutWebClient
        {
            public Probe() { }
            public Probe(int seconds) : base(seconds) { }
            public HttpWebRequest Request() { return (HttpWebRequest)GetWebRequest(new Uri("https://localhost/")); }
        }

        [Fact]
        public void RequestsCarryTheTimeoutInSecondsAndTheUserAgent()
        {
            // Timeouts are given in seconds and stored in milliseconds: the default 5 becomes
            // 5000, and 7 becomes 7000.
            Assert.Equal(5000, new Probe().Request().Timeout);
            HttpWebRequest request = new Probe(7).Request();
            Assert.Equal(7000, request.Timeout);
            Assert.Equal(ThisAddIn.PluginUserAgent, request.UserAgent);
        }

        [Fact]
        public void ReadFullyReadsTheWholeStreamWhateverTheInitialLength()
        {
            byte[] data = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            // A starting length of zero, exactly right or too small must still give the same 1000
            // bytes.
            foreach (int initialLength in new[] { 0, 1000, 10 })
                Assert.Equal(data, new TimeoutWebClient().ReadFully(new MemoryStream(data), initialLength));
        }

        [Fact]
        public void Sha256IsHexCutToLenBytes()
        {
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", MeldaNo.SHA256.FromString("abc"));
            // The second argument keeps that many bytes, so 4 gives the first 8 hex characters.
            Assert.Equal("ba7816bf", MeldaNo.SHA256.FromString("abc", 4));
        }
    }
}
