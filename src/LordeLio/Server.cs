/*
 * Sends form-encoded POST and plain GET requests to one fixed base address followed by an API
 * path, and returns the response body as a string. The server's JSON replies carry a "result"
 * field, where non-zero means an error. ShowErrorMessage turns such a reply into an error dialog.
 * ServerResponse parses a reply once and gives typed access to its fields.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace LordeLio
{
    public class Server
    {
        /// <summary>
        /// These relative paths are appended to ServerURL, which ends with a slash.
        /// </summary>
        public static string APIUserLogin = "mivoza/software/user/login";
        public static string APIUserLogout = "mivoza/software/user/logout";

        /// <summary>
        /// post must already be form-encoded; ContentLength counts UTF-8 bytes, so "é" adds 2, not
        /// 1. HTTP error statuses surface as a WebException from GetResponse.
        /// </summary>
        public static string SendPostRequest(string api, string post)
        {
            var byteArray = Encoding.UTF8.GetBytes(post);

            var request = (HttpWebRequest)WebRequest.Create(ServerURL + api);
            request.Method = "POST";

            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = byteArray.Length;
            // The request stream is closed so the body is complete before GetResponse sends it.
            var dataStream = request.GetRequestStream();
            dataStream.Write(byteArray, 0, byteArray.Length);
            dataStream.Close();

            var response = request.GetResponse();
            var responseStream = response.GetResponseStream();
            var reader = new StreamReader(responseStream);
            var responseFromServer = reader.ReadToEnd();
            reader.Close();
            responseStream.Close();
            response.Close();

            return responseFromServer;
        }
        /// <summary>
        /// query is appended after "?" exactly as given, and a null or empty query adds nothing.
        /// </summary>
        public static string SendGetRequest(string api, string query = null)
        {
            var url = ServerURL + api;
            if (!string.IsNullOrEmpty(query))
            {
                url = url + "?" + query;
            }
            var request = (HttpWebRequest)WebRequest.Create(url);
            var response = (HttpWebResponse)request.GetResponse();
            var responseStream = response.GetResponseStream();
            var reader = new StreamReader(responseStream);
            var responseFromServer = reader.ReadToEnd();
            reader.Close();
            responseStream.Close();
            response.Close();

            return responseFromServer;
        }
        /// <summary>
        /// Returns true for an error reply and false when result is 0; checkOnly reports the error
        /// without showing a dialog. A reply without "result" makes the int cast throw.
        /// </summary>
        public static bool ShowErrorMessage(string resp, bool checkOnly = false)
        {
            JObject jsonResponce = JObject.Parse(resp);
            if ((int)jsonResponce["result"] == 0)
            {
                return false;
            }
            if (checkOnly)
            {
                return true;
            }
            string detail = "";
            JToken jsonDetail;
            // An optional detail is appended in parentheses, for example "Login failed(bad
            // password)".
            if (jsonResponce.TryGetValue("detail", out jsonDetail))
            {
                detail = (string)jsonDetail;
            }
            if (string.IsNullOrEmpty(detail))
            {
                MessageBox.Show((string)jsonResponce["message"], "Server Responce Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show((string)jsonResponce["message"] + "(" + detail + ")", "Server Responce Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        #region HttpService IP Address
        /// <summary>
        /// Both request helpers build their URLs on this address.
        /// </summary>
        private static string ServerURL
        {
            get
            {
                return "http://apps.example/";
            }
        }
        #endregion
    }

    public class ServerResponse
    {
        private JObject response;

        public ServerResponse(string response)
        {
            // Invalid JSON makes the constructor throw.
            this.response = JObject.Parse(response);
        }
        /// <summary>
        /// Returns null when the value is not an array; a missing key makes GetType throw because
        /// the indexer yields null.
        /// </summary>
        public string[] GetTokenStringArray(string key)
        {
            JToken jObject = response[key];
            if (jObject.GetType() != typeof(JArray))
            {
                return null;
            }
            ArrayList array = new ArrayList();
            foreach (JToken token in jObject.Children())
            {
                array.Add((string)token);
            }
            return (string[])array.ToArray(typeof(string));
        }
        public int GetTokenInt(string key)
        {
            return (int)response[key];
        }
        /// <summary>
        /// A missing or unconvertible value yields 0, so 0 cannot be told apart from a failure.
        /// </summary>
        public UInt64 GetTokenUInt64(string key)
        {
            try
            {
                return (UInt64)response[key];
            }
            catch
            {
                return 0;
            }
        }
    }
}
