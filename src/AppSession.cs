/*
 * Holds the mutable state of one run: settings given at construction, paging and scroll counters
 * starting at 1, run flags starting false, empty lists and zero counters; SetData swaps in results
 * and logs.
 */
namespace Obsalin
{
	using System;
	using System.Collections.Generic;

	public partial class AppSession
	{
		public string Code { get; set; }
		public string Name { get; set; }
		public string LastProcess { get; set; }
		public string SearchKeyword { get; set; }
		public string Category { get; set; }
		public int TargetLimit { get; set; }
		public bool IsDebug { get; set; }
		public bool IsLoadImage { get; set; }
		public int Page { get; set; }
		public int ScrollKe { get; set; }
		public bool IsProcessing { get; set; }
		public bool IsStopScroll { get; set; }
		public AppSettings Cfg { get; set; }
		public List<LeadTarget> Targets { get; set; }
		public List<Lead> Results { get; set; }
		public List<Log> Logs { get; set; }
		public List<string> ListIds { get; set; }
		public List<string> ListIdsStr { get; set; }
		public int JmlInsert { get; set; }
		public int JmlUpdate { get; set; }
		public int JmlIgnored { get; set; }
		public DateTime LastUpdate { get; set; }
		/// <summary>
		/// No list is left null, so callers can add at once; TargetLimit defaults to 10 and
		/// LastUpdate to the current UTC time.
		/// </summary>
		public AppSession(string code,string name,AppSettings cfg)
		{
			this.Code = code;
			this.Name = name;
			this.LastProcess = "";
			this.SearchKeyword = "";
			this.Category = "";
			this.TargetLimit = 10;
			this.IsDebug = false;
			this.IsLoadImage = false;
			this.Page = 1;
			this.ScrollKe = 1;
			this.IsProcessing = false;
			this.IsStopScroll = false;
			this.Cfg = cfg;
			this.Targets = new List<LeadTarget>();
			this.Results = new List<Lead>();
			this.Logs = new List<Log>();
			this.ListIds = new List<string>();
			this.ListIdsStr = new List<string>();
			this.JmlInsert = 0;
			this.JmlUpdate = 0;
			this.JmlIgnored = 0;
			this.LastUpdate = DateTime.UtcNow;
		}
		/// <summary>
		/// Stores the given list references as they are, so the caller's later changes show here
		/// too; targets, IDs and counters stay untouched.
		/// </summary>
		public void SetData(List<Lead> results,List<Log> logs)
		{
			this.Results = results;
			this.Logs = logs;
			this.LastUpdate = DateTime.UtcNow;
		}
	}
}
