/*
 * Shape of one test entry in the downloaded JSON, filled by Json.NET. analyticalData checks
 * platforms, roleAssignments checks isOpen, and configeRoluTraffic draws a role from ab_config.
 */
using ABTestManager.Util;
using System.Collections.Generic;

namespace ABTestManager
{
    public class ABTestModel
    {
        public string isOpen { get; set; }
        public List<string> roleArray { get; set; }
        /// <summary>
        /// Only each dictionary's first pair is read: its key is a role name and its value is that
        /// role's share as a fraction string.
        /// </summary>
        public List<Dictionary<string, string>> ab_config { get; set; }
        public string[] platforms { get; set; }

        public string orginUrl { get; set; }
        public string keywordId { get; set; }
        public string downExeName { get; set; }

        public string keywordid { get; set; }
        public string groupid { get; set; }
        public string planid  { get; set; }

        public string creativeid  { get; set; }

        public string qhclickid { get; set; }
        public string pageVersion { get; set; }
    }
}
