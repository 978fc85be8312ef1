// Stand-in for the host application's shared library (not served here): the account, models, texts,
// enums and helpers that the plug-in calls, each doing the plain work its callers expect.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin.Utilities;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }

    public class Account
    {
        public string Code { get; set; }
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public string Company { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }
        public string Username { get; set; }
    }

    public class Lead
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Url { get; set; }
        public int? ListId { get; set; }
        public DateTime CreatedDate { get; set; }
    }

    public class LeadTarget
    {
        public string Id { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }

    public class ComboBoxItem
    {
        public bool IsChecked { get; set; }
        public List<string> ValueList { get; set; }
        public override string ToString() => ValueList?.FirstOrDefault() ?? "";
    }

    public class UnionTreeNode : TreeNode
    {
        public int nodeId { get; set; }
        public new int Level { get; set; }
    }

    public class ObsalinBrowserConfig
    {
        public bool IsDefaultImageDetection { get; set; }
        public string SessionFolder { get; set; }
        public string OpeningUrl { get; set; }
        public bool AutoInitBrowser { get; set; }
        public bool AutoInitDriver { get; set; }
        public bool AutoOpenDevTools { get; set; }
        public bool IsAllowImages { get; set; }
        public bool DeleteFolderBeforeStart { get; set; }
        public bool IsDebug { get; set; }
    }

    public class ObsalinEventArgs : EventArgs
    {
        public string Url { get; set; }
    }

    public enum Robotics { [Description("PrivoVo")] PrivoVo }
    public enum ProsesType { New, Continue }
    public enum RecordLimit { _RL10 = 10, _RL20 = 20 }
    public enum ComboboxValueItem { Category, MaxPrice }

    public static class DS
    {
        public const string Web = "Web";
        public const string WebList = "WebList";
        public const string WebListItem = "WebListItem";
        public const string Stop = "Stop";
        public static readonly Robotics PrivoVo = Robotics.PrivoVo;
    }

    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; set; } = new T();
        public static string textWaiting = "Waiting";
        public static string textLoadingImage = "Loading";
    }

    public static class BaseConfig
    {
        public static CT Current => BaseConfig<CT>.Current;
    }

    /// <summary>The host's interface texts.</summary>
    public class CT : BaseConfig<CT>
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string StopByUser { get; set; } = "Stopped by the user";
        public string ReadyMessage { get; set; } = "Ready";
        public string ReadyToStart { get; set; } = "Ready to start";
        public string SessionNotCompleted { get; set; } = "The last run of {0} did not finish. Continue it?";
        public string Successfully { get; set; } = "Done";
        public string Reserve { get; set; } = "Reserved,Free";
        public string Status { get; set; } = "New,Called,Done";
        public string TermVehicles { get; set; } = "Vehicles";
        public int TreeViewFlagsTermsWeb { get; set; } = 1;
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (one a line, * matches anything)";
        public string ResetDefault { get; set; } = "Reset";
        public string PhoneInitial { get; set; } = "Phone prefixes, separated by commas";
        public List<string> Terms { get; set; } = new() { "Vehicles" };

        public string WaitingProses(int value) => $"Waiting {value}";

        public static int GetTermIndexOf(string term) => Current.Terms.IndexOf(term);

        public static IDictionary<string, object> SetFilter(int limit, string category, int brandId, int modelId) =>
            new Dictionary<string, object> { ["limit"] = limit, ["category"] = category, ["brandId"] = brandId, ["modelId"] = modelId };
    }

    public static class App
    {
        private static string pathData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Obsalin.Data") + Path.DirectorySeparatorChar;
        private static DataContext ctx;
        public static List<Form> TranslateForms { get; } = new();

        /// <summary>The host's data folder, ending with a separator; a new folder opens a new database.</summary>
        public static string PathData
        {
            get => pathData;
            set { pathData = value; ctx = null; }
        }

        public static string PathSessions => PathData + "Sessions" + Path.DirectorySeparatorChar;
        public static DataContext Ctx => ctx ??= new DataContext(PathData + "Database.json");

        public static void Debug(string message, string source) => Console.Error.WriteLine($"[{source}] {message}");
    }

    public static class Utils
    {
        public static string GetEnumDescription(Enum value) =>
            (value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                .FirstOrDefault() as DescriptionAttribute)?.Description ?? value.ToString();
    }

    public static class FileSystem
    {
        public static string Combine(string folder, string file) => Path.Combine(folder, file);
    }

    public static class StringHelper
    {
        public static Task<string[]> GetArray(string text) =>
            Task.FromResult((text ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray());

        public static bool IsNumber(string text) => !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        public static string Right(string text, int length) => text.Length <= length ? text : text.Substring(text.Length - length);
        public static string Left(string text, int length) => text.Length <= length ? text : text.Substring(0, length);

        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }

    public static class Extensions
    {
        /// <summary>RSA with OAEP; an empty key takes the host's own key pair, kept in its data folder.</summary>
        public static string EncryptRSA(this string text, string key)
        {
            using var rsa = Rsa(key);
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text ?? ""), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using var rsa = Rsa(key);
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }

        private static RSACryptoServiceProvider Rsa(string key)
        {
            var rsa = new RSACryptoServiceProvider(2048);
            if (string.IsNullOrEmpty(key))
            {
                string file = App.PathData + "host.key";
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(App.PathData);
                    File.WriteAllText(file, rsa.ToXmlString(true));
                }
                key = File.ReadAllText(file);
            }
            rsa.FromXmlString(key);
            return rsa;
        }
    }
}
