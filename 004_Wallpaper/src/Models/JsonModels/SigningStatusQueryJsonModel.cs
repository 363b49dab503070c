/*
 * Builds a signed signing-status query and declares the shapes its reply is read into. The
 * constructor draws a nonce and a timestamp, then signs them with the user id and fixed values. To
 * sign, it sorts the keys ordinally, joins them as key=value& pairs, appends a key parameter and
 * hashes the result with MD5. GetSigningStatusQueryModel then adds the version, token and amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Wallpaper.Config;

namespace Wallpaper.Models.JsonModels
{
    internal class SigningStatusQueryModel
    {
        public string noncestr;
        public string timestamp;

        public string packageName;

        public string accessToken;

        public string sign;

        public int singleAmount;

        public SigningStatusQueryModel(string userId)
        {
            // noncestr and timestamp must be set before GetSign runs, because the sign reads both
            // fields; swapping the order would sign them as empty values.
            noncestr = GetNoncestr();
            timestamp = GetTimeStamp();
            sign = GetSign(userId);
        }

        public string GetTimeStamp()
        {
            // Seconds since the Unix epoch, measured from DateTime.Now so it follows the local
            // clock; Convert.ToInt64 rounds away the fractional seconds.
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        public string GetNoncestr()
        {
            // A GUID string is 36 characters with four hyphens, so removing them leaves exactly 32
            // hex digits and the Substring keeps all of them.
            return Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32);
        }

        public string GetMD5WithString(string source)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(source);
            byte[] bytHash = md5CSP.ComputeHash(bytValue, 0, bytValue.Length);
            md5CSP.Clear();
            string sTemp = string.Empty;
            for (int i = 0; i < bytHash.Length; i++)
            {
                // Each of the 16 hash bytes becomes two lowercase hex digits, e.g. 0x0A gives
                // "0a", so the result is always 32 characters and the PadLeft below leaves it
                // unchanged.
                sTemp += Convert.ToString(bytHash[i], 16).PadLeft(2, '0');
            }
            sTemp = sTemp.PadLeft(32, '0');
            return sTemp;
        }

        public static Dictionary<string, object> AsciiDictionary(Dictionary<string, object> sArray)
        {
            Dictionary<string, object> resultValue = new Dictionary<string, object>();
            string[] sortedKeys = sArray.Keys.ToArray();
            // Ordinal order compares character codes; the new dictionary is filled in this order
            // because GetSign enumerates it to build the signed string.
            Array.Sort(sortedKeys,(string.CompareOrdinal));//按字母升序
            foreach (string key in sortedKeys)
            {
                object val = sArray[key];
                resultValue.Add(key, val);
            }
            return resultValue;
        }

        public string GetSign(string userId)
        {
            Dictionary<string, object> sArray = new Dictionary<string, object>
            {
                { "userId",userId},
                {"noncestr",noncestr },
                {"timestamp",timestamp },
                {"vipType",1 },
                { "packageName",Application.ResourceAssembly.GetName().Version.ToString()},
                { "totalAmount",100},
            };
            sArray = AsciiDictionary(sArray);

            string strSign = string.Empty;
            foreach (var item in sArray)
            {
                // With the fixed keys the joined text reads
                // noncestr=…&packageName=…&timestamp=…&totalAmount=100&userId=…&vipType=1& before
                // the key parameter is appended.
                strSign += string.Format("{0}={1}&", item.Key, item.Value);
            }

            strSign += "key=YOUR_SIGN_KEY";

            strSign = GetMD5WithString(strSign).ToUpper();

            return strSign;
        }


        public static SigningStatusQueryModel GetSigningStatusQueryModel(string userId, string accessToken)
        {
            // The constructor has already fixed the sign when these initializers run, so
            // accessToken and singleAmount are not part of it; packageName gets the same version
            // string the sign used.
            var postModel = new SigningStatusQueryModel(userId)
            {
                packageName = Application.ResourceAssembly.GetName().Version.ToString(),
                accessToken = accessToken,
                singleAmount = 100,

            };
            return postModel;
        }


    }

    public class SigningStatusQueryJsonModel
    {
        public bool succ { get; set; }

        public int statusCode { get; set; }

        public string msg { get; set; }

        public SigningStatusDataModel data { get; set; }

        public long time { get; set; }
    }

    public class SigningStatusDataModel
    {
        /// <summary>
        /// firstTimeStatus and status stay 0 unless the reply sets them.
        /// </summary>
        public int firstTimeStatus { get; set; } = 0;
        public int period { get; set; }

        public string periodType { get; set; }

        public string agreementNo { get; set; }

        public string packageName { get; set; }

        public string userId { get; set; }

        public int status { get; set; } = 0;

    }

}
