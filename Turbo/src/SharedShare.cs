using System;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Net;

namespace Turbo
{
	public static class SharedShare
	{
        #region url shortening

        /// <summary>
        /// Applications can turn long urls into potentially much smaller and more user friendly URL.
        /// </summary>
        /// <returns>a shortened url on success, but longUrl if shortening fails (most common cause is poor internet connections).</returns>
        public static async Task<string> ShortenUrl(string longUrl)
        {
            // The long URL is encoded because it is passed as a query parameter value.
            string encodedUrl = WebUtility.UrlEncode(longUrl);

            string requestString = "https://shortlinks.example/shorten?url_long=" + encodedUrl;

            HttpClient client = new HttpClient();

            // Any failure, including a timeout or a parse error, falls back to the original long
            // URL, so callers always get a usable link.
            try
            {
                return await TryShortenUrl(longUrl, requestString, client);
            }
            catch (Exception)
			{
                return longUrl;
			}
        }

        /// <summary>
        /// Applications can "unpack" short links to the long links for another app to use. 
        /// </summary>
        /// <returns>the long url on success, but the shortened one passed in on failure (most common cause is poor internet connections).</returns>
        internal static async Task<Uri> UnfurlShortUrl(string url)
        {
            HttpClient client = new HttpClient();

            try
            {
                // Any failure falls back to a Uri of the input; this still throws if the input
                // itself is not a valid URI.
                return await TryUnfurlShortUrl(url, client);
            }
            catch (Exception)
            {
                return new Uri(url);
            }
        }

        private static async Task<string> TryShortenUrl(string url, string requestString, HttpClient client)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestString);

            CancellationTokenSource cancel = new CancellationTokenSource();
            // Shortening waits one second at most before giving up and returning the long URL.
            TimeSpan timeout = new TimeSpan(0, 0, 1);
            client.Timeout = timeout;

            request.Headers.Add("x-api-key", "YOUR_API_KEY");

            // Subverting the HTTP request to cancel after the timeout.
			HttpResponseMessage response = await Task.Run(()=> 
			   {
					//The console throws warnings about blah blah blah is that I'm blocking. by using a manual thread I can get around this limitation.
					var source = new CancellationTokenSource();
					//within another thread the default timeout does nothing because we're asking for a response right away regardless of the time.
					var compTask = client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, source.Token);

					//this will tell me what the index of the work that completes in the T1000 time.
					int position = Task.WaitAny(new[] { compTask }, timeout);

					// WaitAny returns -1 when the send did not finish within the timeout; the
					// request is cancelled and the thrown exception reaches the caller's catch.
					if (position < 0)
					{
						source.Cancel(); //if its position is -1 it never got done therefore throw.  This allows the method below to catch the exception close the transaction and
						throw new WebException("The network request timed out. Please check your network connection.");
					}
					return compTask.GetAwaiter().GetResult();
			   }).ConfigureAwait(false);


            if ((int)response.StatusCode == 200)
            {
                String responseOutput = await response.Content.ReadAsStringAsync();
                if (responseOutput != null)
                {
                    JToken urlResponse = JToken.Parse(responseOutput);
                    // Only a non-empty url_short replaces the returned value; otherwise the long
                    // URL is kept.
                    if (!urlResponse?.SelectToken("url_short").IsNullOrEmpty() ?? false)
                    {
                        url = (string)urlResponse.SelectToken("url_short");
                    }
                }
            }
            return url;
        }

        private static async Task<Uri> TryUnfurlShortUrl(string url, HttpClient client)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);

            CancellationTokenSource cancel = new CancellationTokenSource();
            // Unfurling allows fifteen seconds, much longer than shortening.
            TimeSpan timeout = new TimeSpan(0, 0,15);
            client.Timeout = timeout;

            // Subverting the HTTP request to cancel after the timeout.
            HttpResponseMessage response = await Task.Run(() =>
            {
                //The console throws warnings about blah blah blah is that I'm blocking. by using a manual thread I can get around this limitation.
                var source = new CancellationTokenSource();
                //within another thread the default timeout does nothing because we're asking for a response right away regardless of the time.
                var compTask = client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, source.Token);

                //this will tell me what the index of the work that completes in the T1000 time.
                int position = Task.WaitAny(new[] { compTask }, timeout);

                if (position < 0)
                {
                    source.Cancel(); //if its position is -1 it never got done therefore throw.  This allows the method below to catch the exception close the transaction and
                    throw new WebException("The network request timed out. Please check your network connection.");
                }
                return compTask.GetAwaiter().GetResult();
            }).ConfigureAwait(false);


            if ((int)response.StatusCode == 200)
            {
                // The final request URI reflects any redirects the handler followed, which is how
                // the long link is recovered; the short URL is the fallback.
                return response.RequestMessage?.RequestUri ?? request.RequestUri;
            }
            // A non-200 response returns the input URL unchanged.
            return new Uri(url);
        }
        #endregion
    }
}
