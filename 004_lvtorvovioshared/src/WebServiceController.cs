/*
 * Sends GET and form-POST requests to the service and returns the response body as a string. Each
 * request carries the API-KEY header from Settings and can also carry a PHPSESSID session cookie.
 * Each method catches every exception and returns an empty string in its place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace lv.torvovio.shared
{
    public static class WebServiceController
    {
        public static async Task<String> MakeGetRequestAsync(String url, string PHPSESSID = null) {

            try { 
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = 5000;
                request.ContentType = "application/json";
                request.Headers.Add("API-KEY", Settings.ApiKey);

                if (PHPSESSID != null)
                {
                    // The session id is written into a raw Cookie header, together with fixed
                    // consent and language cookies.
                    request.Headers.Add("Cookie", "PHPSESSID=" + PHPSESSID + "; CookieConsent=7669446f7061, 3e-08, 1; lang=lv; lang_cms=lv");
                }

                // HttpWebRequest throws WebException on error status codes, so a non-success reply
                // ends in the catch and yields "".
                var response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(continueOnCapturedContext: false);

                using (var sr = new StreamReader(response.GetResponseStream()))
                {
                    return await sr.ReadToEndAsync();
                }            
            }
            catch(Exception e)
            {
                return "";
            }
        }

        public static async Task<String> MakePostRequest(String url, IEnumerable<KeyValuePair<string, string>> values, string PHPSESSID = null)
        {
            try
            {
                // A new container, handler and client are built on each call, so the session
                // cookie goes only with this request.
                var cookies = new CookieContainer();
      
                HttpClientHandler handler = new HttpClientHandler();
                handler.CookieContainer = cookies;

                HttpClient httpClient = new HttpClient(handler);
                httpClient.DefaultRequestHeaders.Add("API-KEY", Settings.ApiKey);

                if (PHPSESSID != null)
                {
                    cookies.Add(new Uri(url), new Cookie("PHPSESSID", PHPSESSID));
                }

                var formUrlEncodedContent = new FormUrlEncodedContent(values);

                HttpResponseMessage response = await httpClient.PostAsync(url, formUrlEncodedContent);

                // PostAsync does not throw on error status codes, so the text of an error reply is
                // returned as well.
                String content = await response.Content.ReadAsStringAsync();

                return content;
            }
            catch (Exception e)
            {
                return "";
            }

        }



    }
}
