/*
 * Event handlers for the form's run controls and settings. Starting a run either resumes an
 * unfinished session, restoring its logs and results, or resets the session to a fresh state. Both
 * paths then enable the periodic settings-save timer and initialize the browser driver. The
 * options dialog saves the session on OK and rebuilds the browser only when the filter URLs
 * changed.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Obsalin;

public partial class FrmPrivoVo : FrmWithCallBack
{
    private async void BtnStart_Click(object sender, System.EventArgs e)
    {
        this.AddLog(BaseConfig.Current.ReadyToStart);
        // The handler does nothing past logging unless an unfinished session is flagged, and
        // clearing the flag means the prompt appears only once.
        if (IsLastSessionNotCompleted)
        {
            BtnProses.Enabled = false;
            BtnActions.Enabled = false;
            IsLastSessionNotCompleted = false;
            // Answering yes resumes and returns early, keeping the existing page, scroll and
            // target state.
            if (this.ShowAskDialog($"{ToolName}", $"{BaseConfig.Current.SessionNotCompleted.Replace("{0}", ToolName)}".Trim()))
            {
                BtnContinue.Visible = true;
                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;
                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;
                FrmMenu.ShowMessage(3, Account.Username, Result.Datas.Count.ToString());
                timerSaveSetting.Enabled = true;
                await Browser.InitDriver("");
                return;
            }
            else
            {
                BtnContinue.Visible = false;
                // Declining resets paging and scrolling to 1, and the fresh lists are shared by
                // Session and the Log and Result views.
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = false;
                Session.IsStopScroll = false;
                Session.Targets = new List<LeadTarget>();
                Session.Logs = new List<Log>();
                Session.Results = new List<Lead>();
                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;
                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;
                Session.LastUpdate = DateTime.UtcNow;
                timerSaveSetting.Enabled = true;
                await Browser.InitDriver("");
            }
        }
    }
    private async void MnOptions_Click(object sender, System.EventArgs e)
    {
        string oldFilterUrls = Session.Cfg.FilterUrls;
        var frm = new FrmPrivoVoSetting(Session);
        frm.Render();
        frm.ShowDialog();
        if (frm.IsOK)
        {
            SaveSession(true);
            var newFilterUrls = Session.Cfg.FilterUrls;
            // The browser is torn down and recreated only when the filter URLs differ; other
            // setting changes keep it running.
            if (oldFilterUrls != newFilterUrls)
            {
                Driver?.DisposeAsync();
                Browser?.DisposeBrowser();
                SetupBrowser();
                await Browser.InitBrowser();
            }
        }
        frm.Dispose();
    }
    private async void BtnReloadList_Click(object sender, System.EventArgs e)
    {
        await SetDataList(true);
    }
    void StartWaiting(int inSecond)
    {
        // Invoke runs the UI changes on the form's thread, and the interval is in milliseconds, so
        // 5 seconds gives 5000.
        this.Invoke(() =>
        {
            Waiting.Visible = true;
            TimerWaiting.Interval = inSecond * 1000;
            TimerWaiting.Start();
        });
    }
}
