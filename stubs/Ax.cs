// Stand-in for the host's browser and grid controls (AxBrowser, AxScrape, AxLog). WebView2 is a
// Windows browser engine that cannot run here: AxBrowser fetches pages over HTTP, keeps their HTML
// for the plug-in to parse and shows it as text; its CoreWebView2 stays null.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;
using MiniExcel = MiniExcelLibs.MiniExcel;

namespace Obsalin
{
    public class AxBrowser
    {
        private static readonly HttpClient Http = new();
        private List<Regex> blocked = new();
        private CancellationTokenSource loading = new();

        public ObsalinBrowserConfig Cfg { get; }
        public BrowserView WebView { get; }
        public WebView2DevToolsContext Driver { get; private set; }
        public string Html { get; private set; } = "";

        public event Action BrowserInitiated;
        public event Action BrowserReady;
        public event Action DriverInitiated;
        public event EventHandler<ObsalinEventArgs> ResponseFiltered;

        public AxBrowser(ObsalinBrowserConfig cfg)
        {
            Cfg = cfg;
            WebView = new BrowserView(this) { Dock = DockStyle.Fill };
        }

        public async Task InitBrowser()
        {
            BrowserInitiated?.Invoke();
            if (Uri.IsWellFormedUriString(Cfg.OpeningUrl, UriKind.Absolute)) await NavigateAndWaitAsync(Cfg.OpeningUrl, 30000);
            BrowserReady?.Invoke();
            if (Cfg.AutoInitDriver) await InitDriver("");
        }

        public Task InitDriver(string url)
        {
            DriverInitiated?.Invoke();
            return Task.CompletedTask;
        }

        /// <summary>Blocks every URL that matches one of the patterns (* matches anything).</summary>
        public void InitFilterUrl(string[] patterns, CoreWebView2WebResourceContext context) =>
            blocked = patterns.Where(p => p.Trim().Length > 0)
                .Select(p => new Regex("^" + Regex.Escape(p.Trim()).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase)).ToList();

        public async Task<bool> NavigateAndWaitAsync(string url, int timeout)
        {
            if (blocked.Any(r => r.IsMatch(url)))
            {
                ResponseFiltered?.Invoke(this, new ObsalinEventArgs { Url = url });
                return false;
            }
            loading = new CancellationTokenSource(timeout);
            try
            {
                if (Cfg.IsDebug) Console.Error.WriteLine("GET " + url);
                var response = await Http.GetAsync(url, loading.Token);
                Html = await response.Content.ReadAsStringAsync();
                WebView.Show(url, Html);
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is ArgumentException || ex is InvalidOperationException)
            {
                Html = "";
                WebView.Show(url, ex.Message);
                return false;
            }
        }

        public Task NavigateToAsync(string url) => NavigateAndWaitAsync(url, 30000);

        public void Stop() => loading.Cancel();

        public void DisposeBrowser()
        {
            Stop();
            WebView.Parent?.Controls.Remove(WebView);
            WebView.Dispose();
        }
    }

    /// <summary>The browser's view: the address and the page's HTML as text.</summary>
    public class BrowserView : TextBox
    {
        private readonly AxBrowser browser;
        private Uri source;

        public BrowserView(AxBrowser browser)
        {
            this.browser = browser;
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
        }

        public CoreWebView2 CoreWebView2 => null;

        public Uri Source
        {
            get => source;
            set { source = value; browser.NavigateToAsync(value.ToString()); }
        }

        public void Stop() => browser.Stop();

        internal void Show(string url, string html)
        {
            source = new Uri(url);
            void show() => Text = url + Environment.NewLine + Environment.NewLine + html;
            if (InvokeRequired) BeginInvoke((Action)show);
            else if (!IsDisposed) show();
        }
    }

    /// <summary>A read-only grid over a list, redrawn when AdaPerubahan (a change) is set.</summary>
    public class AxGrid<T> : DataGridView
    {
        private readonly System.Windows.Forms.Timer refresh = new() { Interval = 500, Enabled = true };
        private List<T> datas = new();
        public bool AdaPerubahan { get; set; }

        public List<T> Datas
        {
            get => datas;
            set { datas = value; AdaPerubahan = true; }
        }

        public AxGrid()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            refresh.Tick += (s, e) => RefreshRows();
        }

        public void Start() => refresh.Start();

        public void Stop()
        {
            refresh.Stop();
            RefreshRows();
        }

        private void RefreshRows()
        {
            if (!AdaPerubahan || IsDisposed) return;
            AdaPerubahan = false;
            DataSource = Datas.ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) refresh.Dispose();
            base.Dispose(disposing);
        }
    }

    public class AxLog : AxGrid<Log> { }

    public class AxScrapeSession
    {
        public string PathSessionResults { get; set; } = App.PathData + "Results";
    }

    public class AxScrape : AxGrid<Lead>
    {
        public AxScrapeSession Session { get; set; } = new();

        /// <summary>Raised with a row's URL when the row is double-clicked.</summary>
        public event EventHandler<string> OpenUrl;

        public AxScrape()
        {
            CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && Rows[e.RowIndex].DataBoundItem is Lead lead) OpenUrl?.Invoke(this, lead.Url);
            };
        }

        /// <summary>Writes the rows to an .xlsx in the results folder; an empty name takes a dated one.</summary>
        public string ExportData(string name)
        {
            if (string.IsNullOrEmpty(name)) name = $"Results_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx";
            string file = Path.Combine(Session.PathSessionResults, name);
            Directory.CreateDirectory(Session.PathSessionResults);
            MiniExcel.SaveAs(file, Datas, overwriteFile: true);
            return file;
        }
    }
}
