// Stand-in for the host application's forms (not served here): the work form's base, the template
// window that shows it, and the plain dialogs the plug-in opens.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MiniExcel = MiniExcelLibs.MiniExcel;
using Obsalin.Utilities;
using Serenity.CarlistModels;

namespace Obsalin
{
    public class FrmWithCallBack : Form
    {
        public DataContext Ctx => App.Ctx;

        public Task SessionSaveChangesAsync() => Ctx.SaveChangesAsync();

        /// <summary>Runs the action on the form's thread (at once when no handle exists yet).</summary>
        public void Invoke(Action action)
        {
            if (InvokeRequired) base.Invoke(action);
            else action();
        }

        /// <summary>Adds a line to the form's Logs grid.</summary>
        public void AddLog(string message, string type = "Info", bool isShow = false)
        {
            Invoke(() =>
            {
                var log = All(this).OfType<AxLog>().FirstOrDefault();
                if (log == null) return;
                log.Datas.Add(new Log { Time = DateTime.Now, Type = type, Message = message });
                log.AdaPerubahan = true;
            });
        }

        public bool ShowAskDialog(string title, string message)
        {
            using var dialog = new Dialog(title, message, "Yes", "No");
            return dialog.ShowDialog(this) == DialogResult.OK;
        }

        private static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, dynamic frmMenu, Form plugin)
        {
            Text = $"{account.Company} - {plugin.Text}";
            Size = new Size(1200, 760);
            plugin.TopLevel = false;
            plugin.FormBorderStyle = FormBorderStyle.None;
            plugin.Dock = DockStyle.Fill;
            Controls.Add(plugin);
            plugin.Show();
        }
    }

    /// <summary>A message with OK/Cancel buttons; the base of the host's small dialogs.</summary>
    public class Dialog : Form
    {
        protected readonly FlowLayoutPanel Body = new() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };

        public Dialog(string title, string message, string ok = "OK", string cancel = "Cancel")
        {
            Text = title;
            Size = new Size(460, 300);
            StartPosition = FormStartPosition.CenterParent;
            var okButton = new Button { Text = ok, DialogResult = DialogResult.OK };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.Add(new Button { Text = cancel, DialogResult = DialogResult.Cancel });
            bar.Controls.Add(okButton);
            Body.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(420, 0) });
            Controls.Add(Body);
            Controls.Add(bar);
            AcceptButton = okButton;
        }
    }

    public class FrmList : Dialog
    {
        public readonly TextBox TxtItemList = new() { Width = 400 };
        private readonly ListBox lists = new() { Width = 400, Height = 120 };
        public string Category { get; set; }
        public object TargetId => (lists.SelectedItem as ComboBoxItem)?.ValueList[1] is string id ? int.Parse(id) : null;

        public FrmList(bool allowNew) : base("List", "Type a new list's name, or pick a list:")
        {
            TxtItemList.Visible = allowNew;
            Body.Controls.Add(TxtItemList);
            Body.Controls.Add(lists);
            foreach (var term in App.Ctx.Set<Term>().Where(t => t.Category == DS.WebList).OrderBy(t => t.Title))
                lists.Items.Add(new ComboBoxItem { ValueList = new List<string> { term.Title, term.TermId.ToString() } });
            Load += (s, e) => Text = Category;
        }
    }

    public class FormReboot : Dialog
    {
        public FormReboot(bool canCancel, string toolCode, string body, string title) : base(title, body)
        {
            ControlBox = canCancel;
        }
    }

    public class FormImportExport : Dialog
    {
        private readonly TextBox text = new() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Width = 520, Height = 240, WordWrap = false };
        private readonly CheckBox stop = new() { Text = "Stop the tool after the export", AutoSize = true };
        public string[] ReserveList { get; set; } = new string[0];
        public string[] StatusList { get; set; } = new string[0];
        public bool IsStop => stop.Checked;

        public FormImportExport() : base("Export", "")
        {
            Size = new Size(580, 420);
            Body.Controls.Add(text);
            Body.Controls.Add(stop);
        }

        /// <summary>Shows the tab-separated text over the program's first window.</summary>
        public DialogResult ShowDialog(string content, bool canExport)
        {
            var main = Application.OpenForms.Cast<Form>().FirstOrDefault();
            Body.Controls[0].Text = $"Reserve: {string.Join(", ", ReserveList)}   Status: {string.Join(", ", StatusList)}";
            text.Text = content;
            ((Button)AcceptButton).Enabled = canExport;
            return ShowDialog(main);
        }

        public Task ExportFileXlsx(string file)
        {
            var rows = text.Lines.Where(l => l.Length > 0)
                .Select(l => l.Split('\t').Select((v, i) => (v, i)).ToDictionary(c => "C" + c.i, c => (object)c.v));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            MiniExcel.SaveAs(file, rows, printHeader: false, overwriteFile: true);
            return Task.CompletedTask;
        }
    }
}
