using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DraneZo.DataAnalytics.GoogleAnalytics;
using Xunit;

namespace DraneZo.Tests.DataAnalytics
{
    public class Ga4Tests
    {
        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static void WithSettings(string address, Action send)
        {
            Environment.SetEnvironmentVariable("DRANEZO_GA4_ADDRESS", address);
            Environment.SetEnvironmentVariable("DRANEZO_GA4_MEASUREMENT_ID", "G-TEST");
            Environment.SetEnvironmentVariable("DRANEZO_GA4_API_SECRET", "s3cret");
            try { send(); }
            finally
            {
                Environment.SetEnvironmentVariable("DRANEZO_GA4_ADDRESS", null);
                Environment.SetEnvironmentVariable("DRANEZO_GA4_MEASUREMENT_ID", null);
                Environment.SetEnvironmentVariable("DRANEZO_GA4_API_SECRET", null);
            }
        }

        [Fact]
        public void EventNameIsPostedToTheMeasurementProtocol()
        {
            var prefix = $"http://127.0.0.1:{FreePort()}/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                WithSettings(prefix + "mp/collect", () =>
                {
                    var sent = Ga4Helper.SendSuccessEventToGa("Settings\"SaveBtn");
                    var received = listener.GetContextAsync();
                    Assert.True(received.Wait(TimeSpan.FromSeconds(20)));
                    var request = received.Result.Request;
                    var body = new StreamReader(request.InputStream).ReadToEnd();
                    received.Result.Response.Close();
                    Assert.True(sent.Wait(TimeSpan.FromSeconds(20)));

                    Assert.Equal("POST", request.HttpMethod);
                    Assert.Equal("/mp/collect", request.Url.AbsolutePath);
                    Assert.Equal("G-TEST", request.QueryString["measurement_id"]);
                    Assert.Equal("s3cret", request.QueryString["api_secret"]);
                    Assert.Contains("\"events\":[{\"name\":\"Settings\\\"SaveBtn\"}]", body);
                });
            }
        }

        [Fact]
        public void FailedSendIsDropped()
        {
            WithSettings($"http://127.0.0.1:{FreePort()}/mp/collect", () =>
            {
                var sent = Ga4Helper.SendSuccessEventToGa("SaveBtn");
                Assert.True(sent.Wait(TimeSpan.FromSeconds(20)));
                Assert.False(sent.IsFaulted);
            });
        }

        [Fact]
        public void FormatParentNameKeepsTheLastSegmentWithoutMarkers()
        {
            Assert.Equal("Main", Ga4TrackerHelper.FormatParentName("System.Windows.Controls.ButtonSystem.Windows.Controls.GridApp.ViewModels.MainVM"));
            Assert.Equal("Ducts", Ga4TrackerHelper.FormatParentName("App.[Ducts_TreeViewNodeProvider]"));
        }
    }
}
