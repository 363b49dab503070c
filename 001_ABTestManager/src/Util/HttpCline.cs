/*
 * Small HTTP and parsing helpers. HttpClientPost sends a form-encoded POST and returns the
 * response body as text, using HttpWebRequest through CreatePostHttpResponse for https addresses
 * and HttpClient for the rest. StrToFloat turns configuration values into numbers for the traffic
 * split. Both request paths block until the response arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ABTestManager.Util
{
    public class HttpCline
    {
        /// <summary>
        /// HttpClientPost takes its own url argument and does not read this field.
        /// </summary>
        public static string url = "https://feedback.example/Statistics_branch/transit/addData";

        /// <summary>
        /// 自定义Post请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string HttpClientPost(string url, Dictionary<string, string> param)
        {
            string text;
            // A case-sensitive prefix check picks the transport; both branches send a form-encoded
            // body.
            if (url.StartsWith("https"))
            {
                Encoding encoding = Encoding.GetEncoding("utf-8");
                HttpWebResponse response = CreatePostHttpResponse(url, param, encoding);
                Stream responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream);
                text = sr.ReadToEnd();
            }
            else
            {
                // On this branch a null param makes FormUrlEncodedContent throw, while the https
                // branch sends no body for null or empty parameters.
                HttpClientHandler httpClientHandler = new HttpClientHandler();
                httpClientHandler.AutomaticDecompression = DecompressionMethods.None;
                httpClientHandler.ClientCertificateOptions = ClientCertificateOption.Automatic;
                using (HttpClient client = new HttpClient(httpClientHandler))
                {
                    client.BaseAddress = new Uri(url);
                    FormUrlEncodedContent content = new FormUrlEncodedContent(param);
                    // Blocks the calling thread on Result, so errors arrive wrapped in
                    // AggregateException; a non-success status does not throw and still returns
                    // its body text.
                    text = client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result;
                }
            }
            return text;
        }
        //https post 用到
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when the platform's own checks reported no policy
            // errors.
            return errors == SslPolicyErrors.None;
        }

        //https post 用到
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, Encoding charset)
        {
            HttpWebRequest request = null;
            // ServerCertificateValidationCallback is process-wide, so setting it here affects
            // every later request made through ServicePointManager, not only this one.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            request = WebRequest.Create(url) as HttpWebRequest;
            request.ProtocolVersion = HttpVersion.Version10;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
            // With null or no parameters, the request goes out with no body at all.
            if (parameters != null && parameters.Count != 0)
            {
                StringBuilder buffer = new StringBuilder();
                int i = 0;
                // Keys and values are URL-encoded before being joined into the form body.
                foreach (string key in parameters.Keys)
                {
                    if (i > 0)
                    {
                        // For example, {"a": "1", "b": "x y"} becomes a=1&b=x+y, because UrlEncode
                        // turns a space into a plus sign; the ampersand is added only from the
                        // second pair on.
                        buffer.AppendFormat("&{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(parameters[key]));
                    }
                    else
                    {
                        buffer.AppendFormat("{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(parameters[key]));
                    }
                    i++;
                }
                // The bytes come from the given charset; HttpClientPost passes UTF-8.
                byte[] data = charset.GetBytes(buffer.ToString());
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            // GetResponse throws a WebException for error statuses, and HttpClientPost does not
            // catch it.
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// 转为浮点值
        /// </summary>
        /// <param name="FloatString"></param>
        /// <returns></returns>
        public static float StrToFloat(object FloatString)
        {
            // Returns 0 for null and for text that does not parse, so a bad value silently becomes
            // weight 0: "0.25" gives 0.25 and "abc" gives 0. Parsing uses the current culture's
            // number format.
            if (FloatString != null)
            {
                float fLoatValue;
                if (float.TryParse(FloatString.ToString(), out fLoatValue))
                {
                    //一般FloatString是个字符串，所以不用Convert了。 
                    return fLoatValue;
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }
    }
}
