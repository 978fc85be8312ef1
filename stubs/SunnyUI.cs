// Stand-in for the SunnyUI control library (Sunny.UI), which is not served here: each control is the
// plain WinForms control it is used as, with the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UISplitContainer : SplitContainer { }
    public class UITabControl : TabControl { }
    public class UILabel : Label { }
    public class UITextBox : TextBox { }
    public class UICheckBox : CheckBox { }
    public class UIProcessBar : ProgressBar { }
    public class UIProgressIndicator : ProgressBar { }
    /// <summary>
    /// Here a plain TreeView that is always shown, with HideSelection off so the selected node
    /// stays highlighted without focus; in SunnyUI this control is a drop-down box whose list is a
    /// tree.
    /// </summary>
    public class UIComboTreeView : TreeView { public UIComboTreeView() { HideSelection = false; } }

    public class UIContextMenuStrip : ContextMenuStrip
    {
        public UIContextMenuStrip() { }
        public UIContextMenuStrip(IContainer container) : base(container) { }
    }

    public enum UIMessageBoxButton { RetryCancel, AbortRetryIgnore }

    public class UIButton : Button
    {
        // The handlers act on a left mouse click only, so every click is raised as one.
        protected override void OnClick(EventArgs e) =>
            base.OnClick(e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

        public void ShowLoading() => SetLoading(false);

        public void SetLoading(bool enabled)
        {
            Enabled = enabled;
            UseWaitCursor = !enabled;
        }
    }

    public class UISymbolButton : UIButton { }

    public class UIComboBox : ComboBox
    {
        public UIComboBox() { DropDownStyle = ComboBoxStyle.DropDownList; }

        public void SetDataSource<T>(IList<T> items, int selectedIndex, string displayMember = "", string valueMember = "", bool sorted = false)
        {
            Items.Clear();
            Sorted = sorted;
            DisplayMember = displayMember;
            ValueMember = valueMember;
            foreach (var item in items) Items.Add(item);
            SelectedIndex = selectedIndex >= 0 && selectedIndex < Items.Count ? selectedIndex : -1;
        }
    }

    public class UIEditForm : Form
    {
        protected readonly UIButton btnOK = new() { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly UIButton btnCancel = new() { Text = "Cancel", DialogResult = DialogResult.Cancel };
        public bool IsOK { get; private set; }

        public UIEditForm()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(bar);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            btnOK.Click += (s, e) => IsOK = true;
        }

        public void Render() => Font = SystemFonts.MessageBoxFont;
    }

    public static class UIMessageTip
    {
        public static void ShowOk(string text) => Show(text);

        public static void ShowWarning(string text) => Show(text);

        private static void Show(string text)
        {
            var tip = new Form { Text = text, Size = new Size(300, 80), StartPosition = FormStartPosition.CenterScreen, TopMost = true };
            tip.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            var timer = new Timer { Interval = 2000, Enabled = true };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show();
        }
    }

    public static class UIControlExtensions
    {
        public static void ShowContextMenuStrip(this Control control, ContextMenuStrip menu, int x, int y) =>
            menu.Show(control, new Point(x, y));
    }
}
