using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Torlavex.Common.Utils;
using Wallpaper.Models;
using Wallpaper.Models.Constant;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Checks a complaint and posts it as JSON to UrlConstant.ComplaintUrl. Problems come back as
    /// language keys, so the caller shows them in the current language.
    /// </summary>
    public static class ComplaintHelper
    {
        /// <summary>
        /// Language keys of the rules the complaint breaks: the details must not be blank and the
        /// phone number must be 11 digits. Empty when it may be sent.
        /// </summary>
        public static string[] CheckAllNeed(ComplaintModel complaint)
        {
            List<string> errors = new List<string>();
            if (string.IsNullOrWhiteSpace(complaint.ComplaintDetails))
            {
                errors.Add("L_ComplaintDetailsNullTip");
            }
            if (string.IsNullOrEmpty(complaint.PhoneNumber) || !Regex.IsMatch(complaint.PhoneNumber, @"^\d{11}$"))
            {
                errors.Add("L_ComplaintPhoneErrorTip");
            }
            return errors.ToArray();
        }

        /// <summary>
        /// Sends the complaint unless CheckAllNeed finds a problem. Returns the language keys of
        /// what went wrong (L_ComplaintFailTip when no server is set or it did not accept the
        /// complaint); an empty array means the server accepted it.
        /// </summary>
        public static async Task<string[]> SubmitAsync(ComplaintModel complaint)
        {
            string[] errors = CheckAllNeed(complaint);
            if (errors.Length != 0)
                return errors;

            string url = UrlConstant.ComplaintUrl;
            if (url == null)
                return new[] { "L_ComplaintFailTip" };
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(complaint), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await HttpClientFactory.Instance.Get().PostAsync(url, content))
                {
                    return response.IsSuccessStatusCode ? new string[0] : new[] { "L_ComplaintFailTip" };
                }
            }
            catch (Exception ex)
            {
                Torlavex.Common.TorlavexDev.Logger.Error(ex, "Complaint");
                return new[] { "L_ComplaintFailTip" };
            }
        }
    }
}
