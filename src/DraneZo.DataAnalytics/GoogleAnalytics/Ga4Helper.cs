using System;
using System.Net;
using System.Threading.Tasks;

namespace DraneZo.DataAnalytics.GoogleAnalytics
{
    /// <summary>
    /// Posts events to Google Analytics 4 through its measurement protocol. Its settings are the
    /// environment variables DRANEZO_GA4_ADDRESS (the collect address, GA4's own by default),
    /// DRANEZO_GA4_MEASUREMENT_ID and DRANEZO_GA4_API_SECRET; without a measurement id nothing is
    /// sent.
    /// </summary>
    public static class Ga4Helper
    {
        private const string DefaultAddress = "https://www.google-analytics.com/mp/collect";

        // GA4 needs a client id; one a session counts the events of a run as one user's.
        private static readonly string ClientId = Guid.NewGuid().ToString();

        /// <summary>
        /// Sends the event from the thread pool, so a click handler does not wait for the network.
        /// A failed send is dropped: the returned task never faults.
        /// </summary>
        public static Task SendSuccessEventToGa(string eventName)
        {
            var measurementId = Environment.GetEnvironmentVariable("DRANEZO_GA4_MEASUREMENT_ID");
            if (string.IsNullOrEmpty(measurementId))
                return Task.CompletedTask;
            var address = Environment.GetEnvironmentVariable("DRANEZO_GA4_ADDRESS") ?? DefaultAddress;
            var secret = Environment.GetEnvironmentVariable("DRANEZO_GA4_API_SECRET") ?? "";
            var url = $"{address}?measurement_id={Uri.EscapeDataString(measurementId)}&api_secret={Uri.EscapeDataString(secret)}";
            var name = eventName.Replace("\\", "\\\\").Replace("\"", "\\\"");
            var body = $"{{\"client_id\":\"{ClientId}\",\"events\":[{{\"name\":\"{name}\"}}]}}";
            return Task.Run(() =>
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/json";
                        client.UploadString(url, body);
                    }
                }
                catch (Exception)
                {
                    // Usage tracking never interrupts the user's work.
                }
            });
        }
    }
}
