/*
 * Switches the form between a running state and an idle state. _ResumeSession locks the option
 * controls, shows progress, turns the main button into Stop, starts both save timers and calls
 * GetDetail, but only when the session's last process was the processor. _BrowserStop undoes this,
 * stops the timers, stamps LastUpdate and saves the session. _Initialize hands any configured URL
 * filters to the browser. Both paths share the session flags IsProcessing and IsStopScroll.
 */
using AngleSharp;
using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmPrivoVo : FrmWithCallBack
    {
        #region Private : Form Control and Method

        private void _ResumeSession()
        {
            // Hidden whether or not a run is resumed.
            BtnContinue.Visible = false;

            if (Session.LastProcess == AppSession.PROCESSOR)
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = CT.Current.Stop;
                BtnProses.Enabled = true;

                // These timers run only while processing, and _BrowserStop disables them again.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                // Called last, so the flags and controls are already in the running state.
                GetDetail();

            };
        }
        private void HideWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void _Initialize()
        {

            // When FilterUrls is null or empty, no filter is set up.
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                var _filters = Session.Cfg.FilterUrls.Split("".L());
                Browser.InitFilterUrl(_filters, CoreWebView2WebResourceContext.All);
            };

        }



        private void _BrowserStop()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = CT.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Shown only when at least one result is held.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            Session.LastUpdate = DateTime.Now;
            this.SaveSession(false);


        }
        private void _MyProgressValueSet()
        {
            // Each call advances the bar by one step.
            Progres.Value += 1;
        }

        #endregion
    }

}
