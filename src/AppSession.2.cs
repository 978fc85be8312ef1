using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; } = "";
        public string SearchKeyword { get; set; } = "";
        public string Category { get; set; } = "";
        public int TargetLimit { get; set; } = 10;
        public bool IsDebug { get; set; } = false;
        public bool IsLoadImage { get; set; } = false;
        /// <summary>
        /// Page and ScrollKe both start at 1, not 0.
        /// </summary>
        public int Page { get; set; } = 1;
        public int ScrollKe { get; set; } = 1;
        public bool IsProcessing { get; set; } = false;
        public bool IsStopScroll { get; set; } = false;
        public AppSettings Cfg { get; set; } = null;
        public List<LeadTarget> Targets { get; set; } = null;
        public List<Lead> Results { get; set; } = null;
        public List<Log> Logs { get; set; } = null;
        public List<string> ListIds { get; set; } = null;
        public List<string> ListIdsStr { get; set; } = null;
        public int JmlInsert { get; set; } = 0;
        public int JmlUpdate { get; set; } = 0;
        public int JmlIgnored { get; set; } = 0;
        public DateTime LastUpdate { get; set; } = DateTime.UtcNow;

        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            Cfg = cfg;
            // All lists are created here, so a new session starts with empty collections instead
            // of the null property defaults.
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
        }

        /// <summary>
        /// Keeps the caller's own list instances without copying them, so later changes the caller
        /// makes show up in this session. Passing null leaves Results or Logs null. LastUpdate is
        /// refreshed in UTC.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;

            LastUpdate = DateTime.UtcNow;
        }
    }

    public class AutoguideCoBwUser
    {
        public AutoguideCoBwUserData data { get; set; }
    }
}
