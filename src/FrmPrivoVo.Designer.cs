using Sunny.UI;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmPrivoVo
    {
        private Sunny.UI.UILabel LblWaiting;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            MainContainer = new UISplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2 };
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabProcess = new TabPage { Text = "Process" };
            TabResult = new TabPage { Text = "Result" };
            TabLogs = new TabPage { Text = "Logs" };
            Tab1.TabPages.AddRange(new[] { TabProcess, TabResult, TabLogs });
            MainContainer.Panel2.Controls.Add(Tab1);
            Result = new AxScrape { Dock = DockStyle.Fill };
            TabResult.Controls.Add(Result);
            Log = new AxLog { Dock = DockStyle.Fill };
            TabLogs.Controls.Add(Log);

            LblCategory = Add(new UILabel { Text = "Category" }, 10, 15, 110);
            Category = Add(new UIComboBox(), 125, 12, 300);
            LblSaveToList = Add(new UILabel { Text = "Save to list" }, 10, 50, 110);
            SaveToList = Add(new UIComboTreeView { Height = 110 }, 125, 47, 230);
            BtnAddList = Add(new UISymbolButton { Text = "Add" }, 360, 47, 65);
            BtnRefreshList = Add(new UISymbolButton { Text = "Refresh" }, 360, 80, 65);
            LblLimitResults = Add(new UILabel { Text = "Limit" }, 10, 173, 110);
            LimitResults = Add(new UITextBox(), 125, 170, 80);
            LblOptions = Add(new UILabel { Text = "Options" }, 10, 208, 110);
            IsDebug = Add(new UICheckBox { Text = "Debug" }, 125, 205, 90);
            IsLoadImages = Add(new UICheckBox { Text = "Load images" }, 220, 205, 150);
            BtnProses = Add(new UIButton { Text = "Start", Height = 32 }, 125, 245, 140);
            BtnContinue = Add(new UIButton { Text = "Continue", Height = 32, Visible = false }, 275, 245, 140);
            Progres = Add(new UIProcessBar { Visible = false }, 125, 285, 300);
            Waiting = Add(new UIProgressIndicator { Visible = false }, 125, 315, 300);
            LblWaiting = Add(new UILabel(), 125, 340, 300);
            LblData = Add(new UILabel { Text = "Data" }, 10, 378, 110);
            BtnExportToExcel = Add(new UIButton { Text = "Export to Excel", Visible = false }, 125, 375, 140);
            BtnActions = Add(new UIButton { Text = "Actions" }, 275, 375, 150);
            BtnOtherOptions = Add(new UIButton { Text = "Other options" }, 125, 410, 140);

            MnActions = new UIContextMenuStrip(components);
            MnClearCache = new ToolStripMenuItem("Backup results and clear browsing data");
            MnOptions = new ToolStripMenuItem("Options");
            MnActions.Items.AddRange(new ToolStripItem[] { MnClearCache, MnOptions });
            TimerWaiting = new Timer(components);

            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += BtnContinue_Click;
            BtnAddList.Click += BtnAddList_Click;
            BtnRefreshList.Click += BtnRefreshList_Click;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            BtnActions.Click += BtnActions_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            MnClearCache.Click += MnClearCache_Click;
            MnClearCache.Click += ResetConnection;
            MnOptions.Click += MnOptions_Click;
            Category.SelectedIndexChanged += Category_SelectedIndexChanged;
            LimitResults.KeyDown += LimitResults_KeyDown;
            LimitResults.TextChanged += LimitResults_TextChanged;
            IsDebug.CheckedChanged += IsDebug_CheckedChanged;
            IsLoadImages.CheckedChanged += IsLoadImages_CheckedChanged;
            TimerWaiting.Tick += TimerWaiting_Tick;
            Result.OpenUrl += OnResultOpenUrl;
            Load += FrmPrivoVo_Load;

            Text = ToolName;
            ClientSize = new Size(1180, 720);
            Controls.Add(MainContainer);
            MainContainer.SplitterDistance = 700;
        }

        private T Add<T>(T control, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = width;
            TabProcess.Controls.Add(control);
            return control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
