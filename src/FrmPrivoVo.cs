/*
 * Hosts a scraping tool in a form. It builds an embedded browser from the account and session
 * settings, starts and stops scraping runs from one button, and keeps session state saved. Start
 * loads the saved session, and its callback then sets up the browser, fills the category combo and
 * the list tree, and may resume a run. Two timers share the Session object: one saves settings
 * every 30 seconds once enabled, and the other pushes new results to the database every 3 seconds
 * and then saves the session with its list data. Both timers raise their events on the form's UI
 * thread.
 */
using AngleSharp;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using CarlistApp;
using Newtonsoft.Json;
using Serenity;
using Serenity.Services;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Term = Serenity.CarlistModels.Term;
using Timer = System.Timers.Timer;

namespace Obsalin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class FrmPrivoVo : FrmWithCallBack 
    {
        #region Variables

        /// <summary>
        /// CompanyId and UserId are stamped on new list terms, and Code and Id form part of the
        /// browser session folder path.
        /// </summary>
        public Account Account;
        /// <summary>
        /// Held as dynamic, so any member use on it is resolved at run time.
        /// </summary>
        public dynamic FrmMenu;
        public int ToolId = 789;
        /// <summary>
        /// Also names the folder under AppSession.PathSessions that BtnOtherOptions deletes, and it
        /// is the key passed to Session.SaveSession.
        /// </summary>
        public string ToolCode = Module1.SERT("╵╗╄╚╟╅╂╻╏", 480322870);
        public string ToolName = nameof(Robotics.PrivoVo);
        /// <summary>
        /// Base address: SetupBrowser appends a separator and the category id to it for the opening
        /// URL, and StartScrape appends a results query with the category. It starts empty.
        /// </summary>
        public string UrlUtama = "";
        /// <summary>
        /// Running total of records added by SaveToMyObsaLin, and ResetCount sets it back to zero.
        /// StartScrape reads Session.CountNewMessage, not this field.
        /// </summary>
        public int CountNewMessage = 0;

        private AxLog Log;
        private AxScrape Result;
        private AxBrowser Browser;
        private AppSession Session;
        private WebView2.DevTools.Dom.WebView2DevToolsContext Driver;
        /// <summary>
        /// When true, Start's callback calls BtnStart_Click right after the browser is set up.
        /// </summary>
        private bool IsLastSessionNotCompleted = false;
        /// <summary>
        /// Set to the current time on each SaveToMyObsaLin call.
        /// </summary>
        private DateTime LastUpdateSession = DateTime.Now;
        /// <summary>
        /// Cleared whenever a save adds at least one record.
        /// </summary>
        private List<string> LstStr = new();

        private readonly HtmlParser Parser = new HtmlParser();

        /// <summary>
        /// Created disabled. Its Elapsed handler calls SaveSession without list data, and
        /// SaveSession stops it again.
        /// </summary>
        private readonly Timer timerSaveSetting = new Timer() { Interval = 30000, Enabled = false };
        /// <summary>
        /// Created disabled. Its Elapsed handler is OnTimerSaveToDb, which stops and restarts it
        /// around each save.
        /// </summary>
        private readonly Timer timerSaveToDb = new Timer() { Interval = 3000, Enabled = false };
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UISplitContainer MainContainer;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabProcess;
        private System.Windows.Forms.TabPage TabResult;
        private System.Windows.Forms.TabPage TabLogs;
        private Sunny.UI.UIButton BtnProses;
        private Sunny.UI.UICheckBox IsLoadImages;
        private Sunny.UI.UIButton BtnExportToExcel;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UILabel LblLimitResults;
        private Sunny.UI.UITextBox LimitResults;
        private Sunny.UI.UILabel LblData;
        private Sunny.UI.UICheckBox IsDebug;
        private Sunny.UI.UIButton BtnActions;
        private Sunny.UI.UIProcessBar Progres;
        private Sunny.UI.UIButton BtnOtherOptions;
        private Sunny.UI.UIProgressIndicator Waiting;
        private System.Windows.Forms.Timer TimerWaiting;
        private Sunny.UI.UIComboBox Category;
        private Sunny.UI.UILabel LblCategory;
        private Sunny.UI.UIButton BtnContinue;
        private Sunny.UI.UILabel LblSaveToList;
        private Sunny.UI.UIComboTreeView SaveToList;
        private Sunny.UI.UISymbolButton BtnAddList;
        private Sunny.UI.UISymbolButton BtnRefreshList;
        private Sunny.UI.UIContextMenuStrip MnActions;
        private System.Windows.Forms.ToolStripMenuItem MnClearCache;
        private System.Windows.Forms.ToolStripMenuItem MnOptions;

        #endregion

        #region Constructor

        /// <summary>
        /// Both timers get the form as SynchronizingObject, so their Elapsed handlers run on the UI
        /// thread, where they can touch controls and Session.
        /// </summary>
        public FrmPrivoVo(Account account, object frmMenu)
        {
            InitializeComponent();
            Account = account;
            FrmMenu = frmMenu;
            timerSaveToDb.SynchronizingObject = this;
            timerSaveToDb.Elapsed += OnTimerSaveToDb;
            timerSaveSetting.SynchronizingObject = this;
            timerSaveSetting.Elapsed += (s, e) => SaveSession();
        }

        #endregion

        #region Buttons / Events

        /// <summary>
        /// One button both starts and stops. Session.IsProcessing decides which, and a stop is also
        /// logged as stopped by the user.
        /// </summary>
        private void BtnProses_Click(object sender, System.EventArgs e)
        {
            if (!Session.IsProcessing)
                StartScrape();
            else
            {
                StopScrape();
                AddLog(BaseConfig<CT>.Current.StopByUser, Module1.SERT("安宮宦宯", 927095744), true);
            }
        }

        /// <summary>
        /// Reloads settings and local list data first, then marks the run as Continue. In
        /// StartScrape this sends it down the resume branch instead of the reset.
        /// </summary>
        private void BtnContinue_Click(object sender, System.EventArgs e)
        {
            base.Invoke(new Action(() =>
            {
                SetDataList(true);
                Session.Proses = ProsesType.Continue;
                StartScrape();
            }));
        }

        private async void BtnAddList_Click(object sender, System.EventArgs e)
        {
            // Only a left click on a UIButton goes further, and only while Ctx is an ITransaction.
            // Otherwise the handler returns before any loading state is shown.
            if (!(sender is UIButton button && e is MouseEventArgs ex && ex.Button == MouseButtons.Left && this.Ctx is ITransaction trans)) return;
            button.ShowLoading();
            try
            {
                // When TargetLimit equals RecordLimit._RL10, the dialog's category is DS.Web.
                // Otherwise it is the combo's current text.
                using var form = new FrmList(true) { Category = Session.TargetLimit == (int)RecordLimit._RL10 ? DS.Web : Category.Text };
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // A positive TargetId means the dialog produced the list itself, so this
                    // branch only reloads local lists, saves, and selects that id.
                    if (form.TargetId is int id && id > 0)
                    {
                        await SetLocalDataList();
                        await SessionSaveChangesAsync();
                        SelectItem(id);
                    }
                    else
                    {
                        // Otherwise a new child term named from the dialog's text is added under
                        // the selected tree node. With no node selected, nothing happens.
                        if (SaveToList.SelectedNode is not UnionTreeNode parent) return;
                        var lst = await Serenity.Data.EntityExtensions.ToListAsync((from t in this.Ctx.Set<Term>() where t.ParentId == parent.nodeId select t).OrderBy((Term d) => d.Title));
                        // If a sibling under the same parent already has this title, the add is
                        // skipped, so duplicate names are not created under one parent.
                        if (lst != null && lst.Any(i => i.Title == form.TxtItemList.Text)) return;
                        var comp = new Term
                        {
                            CompanyId = Account.CompanyId,
                            UserId = Account.UserId,
                            Category = DS.WebList,
                            ParentId = parent.nodeId,
                            Title = form.TxtItemList.Text,
                            Level = parent.Level + 1,
                            CheckedCtrl = true
                        };
                        Ctx.Set<Term>().Add(comp);
                        await SessionSaveChangesAsync();
                        // The term is read back through CompletedEntityFromTransaction<Term> after
                        // the save to get the TermId to select.
                        SelectItem(1, ((CompletedEntityFromTransaction<Term>)comp).Entity.TermId);
                    }
                }
            }
            finally
            {
                // The 500 ms pause keeps the loading state visible briefly, even when the dialog
                // closes at once or the body throws.
                await Task.Delay(500);
                button.SetLoading(true);
            }
        }

        private async void BtnRefreshList_Click(object sender, System.EventArgs e)
        {
            if (!(sender is UIButton button && e is MouseEventArgs ex && ex.Button == MouseButtons.Left)) return;
            button.ShowLoading();
            try
            {
                // Called without CallFromRefresh, so local list data is not reloaded here. Only
                // settings, categories and the tree are refreshed.
                await SetDataList();
                await Task.Delay(500);
            }
            finally
            {
                button.SetLoading(true);
            }
        }

        private void BtnExportToExcel_Click(object sender, System.EventArgs e)
        {
            Result.ExportData("");
        }

        private void BtnActions_Click(object sender, EventArgs e)
        {
            // Opens the actions menu just below the button, aligned with its left edge.
            BtnActions.ShowContextMenuStrip(MnActions, 0, BtnActions.Height);
        }

        private async void BtnOtherOptions_Click(object sender, System.EventArgs e)
        {
            // Saves the session without list data before asking about a restart. The dialog text
            // depends on whether a run is in progress.
            SaveSession(false);
            var body = !Session.IsProcessing ? "Proses: 开始导出你的数据" :
                "Proses: 你的数据可能已经导出, 请检查文件夹 [文件] >> Documents >> Obsalin.Data >> Cockpit";
            var form = new FormReboot(true, this.ToolCode, body, "欢迎使用 " + Utils.GetEnumDescription(DS.PrivoVo));
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // On OK, the tool's session folder is deleted recursively and the application
                    // restarts, so the tool comes back without its saved session. Errors from the
                    // delete or restart are only logged.
                    var folder = AppSession.PathSessions + $"\\{this.ToolCode}";
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
                    Application.Restart();
                }
                catch (Exception ex)
                {
                    AddLog($"BtnOtherOptions: {ex.Message}", Module1.SERT("뇯뇘뇘뇅뇘", 903917994), true);
                }
            }
        }

        #endregion

        #region Controls / Events

        private async void MnClearCache_Click(object sender, EventArgs e)
        {
            // r is never changed, so val below always comes out true.
            Sunny.UI.UIMessageBoxButton r = UIMessageBoxButton.AbortRetryIgnore;
            // The file work runs on the thread pool, and the import/export dialog is shown by
            // Invoke back on the UI thread.
            await Task.Run(async () =>
            {
                string file = FileSystem.Combine(
                    Result.Session.PathSessionResults,
                    "Backup_PrivoVo.txt");
                // When the backup text file does not exist yet, ExecuteDiary is awaited with its
                // path before the file is opened.
                if (!System.IO.File.Exists(file))
                    await ExecuteDiary(file);
                string str = Module1.OpenFile(file);
                if (!string.IsNullOrEmpty(str))
                {
                    Invoke(() => open(str));
                }
                async void open(string patch)
                {
                    if (!File.Exists(patch))
                    {
                        FormImportExport dx = new FormImportExport
                        {
                            StartPosition = FormStartPosition.CenterParent,
                            ReserveList = await StringHelper.GetArray(BaseConfig<CT>.Current.Reserve),
                            StatusList = await StringHelper.GetArray(BaseConfig<CT>.Current.Status)
                        };
                        bool val = r == UIMessageBoxButton.RetryCancel || r == UIMessageBoxButton.AbortRetryIgnore;
                        if (dx.ShowDialog(patch, val) == DialogResult.OK)
                        {
                            AddLog("开始导出你的Data", "Proses", true);
                            string backupFile = Module1.FullPath(
                                Result.Session.PathSessionResults, "Backup.xlsx");
                            // The workbook export runs on the thread pool. The finished message is
                            // logged after it completes.
                            await Task.Run(async () =>
                                await dx.ExportFileXlsx(backupFile));
                            AddLog($"文件已经导出到:{backupFile}", "Proses", true);
                            // If the dialog reports IsStop, the whole tool is stopped through
                            // Stop.
                            if (dx.IsStop) Stop();
                        }
                    }
                }
            });
        }

        private async void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the vehicles term is found, brand and model are cleared, so the filter is not
            // built from an earlier selection.
            if (CT.GetTermIndexOf(BaseConfig<CT>.Current.TermVehicles) is int i && i >= 0)
            {
                Session.BrandId = 0;
                Session.ModelId = 0;
            }

            // A TargetLimit above -4 is used as the filter limit, and anything else becomes
            // 1000000. For example, 50 gives 50, and -4 gives 1000000.
            IDictionary<string, object> filter = CT.SetFilter(
                Session.TargetLimit is int lim && lim > -4 ? lim : 1000000,
                Session.Category, Session.BrandId, Session.ModelId);
            Session.FilterData = filter;
            await ApplyAfterDataChange();
        }

        private void LimitResults_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter works the same as clicking the start/stop button, and the key is marked
            // handled.
            if (e.KeyCode != Keys.Enter) return;
            e.Handled = true;
            BtnProses_Click(this, e);
        }

        private void LimitResults_TextChanged(object sender, EventArgs e)
        {
            // Empty or non-numeric text leaves TargetLimit at its last value.
            if (!string.IsNullOrEmpty(LimitResults.Text))
                if (StringHelper.IsNumber(LimitResults.Text))
                    Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
        }

        private void IsDebug_CheckedChanged(object sender, System.EventArgs e)
        {
            Session.IsDebug = IsDebug.Checked;
            // The session flag is always stored, so SetupBrowser picks it up later. The browser
            // config is updated only if a browser already exists.
            if (Browser != null) Browser.Cfg.IsDebug = IsDebug.Checked;
        }

        private void IsLoadImages_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only changes the live browser config. SetupBrowser reads the checkbox itself when it
            // builds a browser.
            if (Browser != null) Browser.Cfg.IsAllowImages = IsLoadImages.Checked;
        }

        /// <summary>
        /// Each tick shows the waiting text for the current value and advances the indicator by
        /// one. At 78 the timer stops and the value and label reset, so one waiting cycle is 78
        /// ticks.
        /// </summary>
        private void TimerWaiting_Tick(object sender, System.EventArgs e)
        {
            base.Invoke(new Action(() =>
            {
                LblWaiting.Text = BaseConfig<CT>.Current.WaitingProses(Waiting.Value);
                if (Waiting.Value < 78) Waiting.Value++;
                else
                {
                    TimerWaiting.Stop();
                    Waiting.Value = 0;
                    LblWaiting.Text = BaseConfig<CT>.textWaiting;
                }
            }));
        }

        #endregion

        #region Browser Event

        /// <summary>
        /// Raised by the browser. The UI update is marshalled with Invoke, and any exception from
        /// it is swallowed.
        /// </summary>
        private void OnBrowserInitiated()
        {
            try
            {
                base.Invoke(new Action(() =>
                {
                    BtnProses.Text = "Start";
                    Session.ProsesBar = BaseConfig<CT>.textLoadingImage;
                }));
            }
            catch { }
        }

        /// <summary>
        /// Once ready, later starts delete the browser folder first, and the driver's cache is
        /// disabled. When idle and the view already has a source and a core, it is navigated to
        /// about:blank if the core reports a nonzero process id.
        /// </summary>
        private async void OnBrowserReady()
        {
            if (Browser != null && Browser.Cfg != null) Browser.Cfg.DeleteFolderBeforeStart = true;
            if (Browser != null && Browser.Driver is not null)
                await Browser.Driver.NetworkManager.SetCacheDisabledAsync(true);
            if (!Session.IsProcessing && Browser != null && Browser.WebView.Source != null && Browser.WebView.CoreWebView2 != null)
                Browser.WebView.Source = new Uri(Browser.WebView.CoreWebView2.BrowserProcessId != 0 ? "about:blank" : "");
        }

        /// <summary>
        /// When the driver comes up while no run is active, the data is reset against UrlUtama.
        /// </summary>
        private async void OnDriverInitiated()
        {
            if (!Session.IsProcessing) await ResetCarlistData(UrlUtama);
        }

        private void OnResponseFiltered(object sender, ObsalinEventArgs e)
        {
        }

        /// <summary>
        /// Navigates the embedded view to any URL the result component asks to open.
        /// </summary>
        private void OnResultOpenUrl(object sender, string e)
        {
            Browser.WebView.Source = new Uri(e);
        }

        #endregion

        #region Timer Event

        /// <summary>
        /// The timer is stopped during a save so ticks do not pile up, and it restarts in finally
        /// even after an exception. SaveToMyObsaLin returns void, so the stop covers it only up to
        /// its first await.
        /// </summary>
        private void OnTimerSaveToDb(object source, EventArgs e)
        {
            try
            {
                timerSaveToDb.Stop();
                SaveToMyObsaLin();
            }
            catch { }
            finally
            {
                timerSaveToDb.Start();
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Menyiapkan Browser
        /// </summary>
        private void SetupBrowser()
        {
            // r records how far setup got (1 for config, 2 for browser created, 3 for events
            // wired), so the error log shows the stage that failed.
            int r = 0;
            try
            {
                r = 1;
                string sessionPath = App.PathSessions + this.Account.Code + Module1.SERT("絊", 2024635751) + this.Account.Id + Module1.SERT("쾟", 2068107203);
                string cat = GetCategoryId(Session.Category);
                string openingUrl = UrlUtama + Module1.SERT("胊", 1096515813) + cat;
                // AutoInitBrowser and AutoInitDriver are false, so Start calls InitBrowser itself
                // after this method.
                ObsalinBrowserConfig cfg = new ObsalinBrowserConfig
                {
                    IsDefaultImageDetection = true,
                    SessionFolder = sessionPath,
                    OpeningUrl = openingUrl,
                    AutoInitBrowser = false,
                    AutoInitDriver = false,
                    AutoOpenDevTools = false,
                    IsAllowImages = IsLoadImages.Checked,
                    DeleteFolderBeforeStart = false,
                    IsDebug = IsDebug.Checked
                };
                Browser = new AxBrowser(cfg);
                r = 2;
                Browser.BrowserInitiated += this.OnBrowserInitiated;
                Browser.BrowserReady += this.OnBrowserReady;
                Browser.DriverInitiated += new Action(OnDriverInitiated);
                Browser.ResponseFiltered += OnResponseFiltered;
                r = 3;
                // The browser view goes into the left panel before _Initialize runs.
                this.MainContainer.Panel1.Controls.Add(Browser.WebView);
                _Initialize();
            }
            catch (Exception ex)
            {
                AddLog($"Edge[{r}] Ralat: {ex.Message}", Module1.SERT("뇯뇘뇘뇅뇘", 903917994), true);
            }
        }

        /// <summary>
        /// Setup scrape
        /// </summary>
        private async void StartScrape()
        {
            if (Session == null) return;
            Session.IsProcessing = true;
            Session.LastOpenings = DateTime.Now;
            var opened = Session.LastOpenings;
            // LastOpenings was set to now just above, so elapsed is about 0 and the wait is about
            // 20 − 0 = 20 seconds.
            var pause = 20;
            var elapsed = (int)(DateTime.Now - Session.LastOpenings).TotalSeconds;
            if (elapsed < pause)
            {
                var wait = pause - elapsed;
                await Task.Delay(wait * 1000);
            }
            // After the wait, the call gives up if the run was stopped or if a newer StartScrape
            // call changed LastOpenings. This way repeated clicks do not start two runs.
            if (!Session.IsProcessing || Session.LastOpenings != opened) return;
            // With no new messages and no Continue request, the results page for the category is
            // reloaded from scratch. Otherwise Proses is set back to New and the saved session is
            // resumed.
            if (0 >= Session.CountNewMessage && Session.Proses != ProsesType.Continue)
                await ResetCarlistData(UrlUtama + $"/results?category={Session.Category}");
            else
            {
                Session.Proses = ProsesType.New;
                _ResumeSession();
            }
            Log.Start();
            Result.Start();
            // The button changes to the stop label three seconds after logging and result
            // collection start.
            await Task.Delay(3000);
            BtnProses.Text = DS.Stop;
        }

        private void StopScrape()
        {
            // Marshalled with Invoke because it can be called from non-UI paths.
            base.Invoke(new Action(() =>
            {
                BtnProses.Text = "Start";
                _BrowserStop();
            }));
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="SaveData"></param>
        public async void SaveSession(bool SaveData = false)
        {
            // With SaveData, the list form is saved first. If the session serializes to an empty
            // string, nothing is written.
            if (SaveData) await SaveListForm();
            if (this.ToolCode != null) timerSaveSetting.Stop();
            string json = Session.ToJson();
            if (string.IsNullOrEmpty(json)) return;
            await Session.SaveSession(this.ToolCode);
        }

        /// <summary>
        /// 保存到我的NoBox数据库
        /// </summary>
        public async void SaveToMyObsaLin()
        {
            try
            {
                LastUpdateSession = DateTime.Now;
                // SaveChanges returns the newly added records. Only a non-empty result bumps the
                // counter, clears LstStr and refreshes the display.
                var lstAdd = await SaveChanges();

                if (lstAdd != null && lstAdd.Count > 0)
                {
                    CountNewMessage += lstAdd.Count;
                    LstStr.Clear();
                    UpdateCounter();
                }

                // The session, with its list data, is saved on every call, even when nothing was
                // added.
                SaveSession(true);
            }
            catch (Exception ex)
            {
                AddLog($"SaveToMyObsaLin: {ex.Message}", Module1.SERT("뇯뇘뇘뇅뇘", 903917994), true);
            }
        }

        /// <summary>
        /// 获取固定列表项
        /// </summary>
        /// <param name="CallFromRefresh"></param>
        /// <returns></returns>
        public async Task SetDataList(bool CallFromRefresh = false)
        {
            // LoadSetting runs on the thread pool, and the list and combo work continues after it
            // finishes.
            await Task.Run(() =>
            {
                LoadSetting();
            });
            if (CallFromRefresh)
            {
                await SetLocalDataList();
            }
            try
            {
                await fillCategories();
                await CarlistApp.Tools.PopulateTreeViewAsync(SaveToList, this.Session.Account.CompanyId, (short)BaseConfig<CT>.Current.TreeViewFlagsTermsWeb);
            }
            catch (Exception ex)
            {
                AddLog($"SetDataList: {ex.Message}", Module1.SERT("뇯뇘뇘뇅뇘", 903917994), true);
            }
            async Task fillCategories()
            {
                // Cached combo items in the session are reused. The selected value follows
                // TargetLimit: _RL10 selects the Category item, _RL20 selects MaxPrice, and
                // anything else passes -4.
                if (Session.LstComboItem is List<ComboBoxItem> arr && arr.Count > 0)
                {
                    Category.SetDataSource(arr,
                        Session.TargetLimit == (int)RecordLimit._RL10 ? (int)ComboboxValueItem.Category :
                        Session.TargetLimit == (int)RecordLimit._RL20 ? (int)ComboboxValueItem.MaxPrice : -4);
                }
                else
                {
                    // With no cache, each root term of category WebListItem, sorted by title,
                    // becomes an item holding title, code and id. The list is cached in the
                    // session, so the next call takes the first branch.
                    var lst = await Serenity.Data.EntityExtensions.ToListAsync((from e in this.Ctx.Set<Term>() where e.Category == DS.WebListItem && e.ParentId == null select e).OrderBy((Term d) => d.Title));
                    arr = new List<ComboBoxItem>();
                    foreach (var item in lst)
                        arr.Add(new ComboBoxItem
                        {
                            IsChecked = item.CheckedCtrl,
                            ValueList = new List<string> { item.Title, item.TermCode, item.TermId.ToString() }
                        });
                    Session.LstComboItem = arr;

                    Category.SetDataSource(Session.LstComboItem, 0, "", "", true);
                }
            }
        }

        /// <summary>
        /// All setup is deferred into the callback handed to LoadSession, so Session exists before
        /// it is used. SetDataList is not awaited, and a run starts by itself when the last opening
        /// is less than a minute old.
        /// </summary>
        public async void Start()
        {
            Action cbStart = () =>
            {
                SetupBrowser();
                Browser?.InitBrowser();
                SetDataList();
                if (IsLastSessionNotCompleted) BtnStart_Click(this, EventArgs.Empty);
                if (Session.LastOpenings.AddMinutes(1) >= DateTime.Now)
                {
                    Session.ProsesBar = BaseConfig<CT>.Current.ReadyMessage;
                    StartScrape();
                }
            };
            await LoadSession(cbStart, "");
        }

        /// <summary>
        /// IsProcessing is cleared first, so a StartScrape that is still waiting gives up. The
        /// null-conditional calls let Stop run before the browser exists, and DisposeAsync is not
        /// awaited.
        /// </summary>
        public void Stop()
        {
            Session.IsProcessing = false;
            Log?.Stop();
            Result?.Stop();
            Driver?.DisposeAsync();
            Browser?.DisposeBrowser();
        }

        /// <summary>
        /// Resets only the form's counter, not Session.CountNewMessage.
        /// </summary>
        public void ResetCount()
        {
            this.CountNewMessage = 0;
        }

        #endregion
    }
}
