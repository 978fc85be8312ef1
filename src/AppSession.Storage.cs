/*
 * Saves the session as indented JSON in a per-code folder under the app's session directory.
 * SessionFile builds the path, ToJson serializes the public state with Newtonsoft, and SaveSession
 * writes it synchronously, then returns a completed task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class AppSession
    {
        /// <summary>LastProcess of a run that has its targets and is visiting them.</summary>
        public const string PROCESSOR = nameof(PROCESSOR);

        public static string PathSessions => App.PathSessions;

        public Account Account { get; set; }
        public List<ComboBoxItem> LstComboItem { get; set; }
        public int BrandId { get; set; }
        public int ModelId { get; set; }
        public IDictionary<string, object> FilterData { get; set; }
        public DateTime LastOpenings { get; set; }
        public int CountNewMessage { get; set; }
        public ProsesType Proses { get; set; }
        public string ProsesBar { get; set; }
        public int ListId { get; set; }

        /// <summary>
        /// For code "A1" the result is PathSessions/A1/Session.json, so each code gets its own
        /// folder.
        /// </summary>
        public static string SessionFile(string code) => Path.Combine(PathSessions, code, "Session.json");

        public string ToJson() => JsonConvert.SerializeObject(this, Formatting.Indented);

        public Task SaveSession(string code)
        {
            string file = SessionFile(code);
            // WriteAllText does not create missing folders, so the folder is created first; this
            // is harmless if it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, ToJson());
            return Task.CompletedTask;
        }
    }
}
