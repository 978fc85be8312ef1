using AngleSharp.Dom;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Term = Serenity.CarlistModels.Term;

namespace Obsalin
{
    public partial class FrmPrivoVo : FrmWithCallBack
    {
        /// <summary>
        /// Loads this tool's saved session (or a new one) and runs the callback on the form's thread.
        /// </summary>
        private Task LoadSession(Action callback, string name)
        {
            string file = AppSession.SessionFile(ToolCode + name);
            Session = File.Exists(file) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file)) : null;
            Session ??= new AppSession(ToolCode, ToolName, new AppSettings());
            Session.Account = Account;
            IsLastSessionNotCompleted = Session.IsProcessing;
            if (!IsLastSessionNotCompleted)
            {
                Result.Datas = Session.Results;
                Log.Datas = Session.Logs;
            }
            Invoke(() =>
            {
                LimitResults.Text = Session.TargetLimit.ToString();
                IsDebug.Checked = Session.IsDebug;
                IsLoadImages.Checked = Session.IsLoadImage;
                callback();
            });
            return Task.CompletedTask;
        }

        /// <summary>Reads the site address from the host program's config.</summary>
        private void LoadSetting()
        {
            UrlUtama = ConfigurationManager.AppSettings["UrlUtama"] ?? UrlUtama;
        }

        private async Task SetLocalDataList()
        {
            var lst = await Serenity.Data.EntityExtensions.ToListAsync(Ctx.Set<Term>().Where(t => t.Category == DS.WebListItem && t.ParentId == null).OrderBy(t => t.Title));
            Session.LstComboItem = lst.Select(t => new ComboBoxItem
            {
                IsChecked = t.CheckedCtrl,
                ValueList = new List<string> { t.Title, t.TermCode, t.TermId.ToString() }
            }).ToList();
        }

        private string GetCategoryId(string name)
        {
            return Session.LstComboItem?.FirstOrDefault(i => i.ValueList[0] == name)?.ValueList[1] ?? "";
        }

        private Task SaveListForm()
        {
            Session.Category = Category.Text;
            if (int.TryParse(LimitResults.Text, out int limit)) Session.TargetLimit = limit;
            if (SaveToList.SelectedNode is UnionTreeNode node) Session.ListId = node.nodeId;
            return Task.CompletedTask;
        }

        /// <summary>Reloads the lists when asked (reload 1), then selects the list.</summary>
        private async void SelectItem(int reload, int termId)
        {
            if (reload == 1)
                await CarlistApp.Tools.PopulateTreeViewAsync(SaveToList, Account.CompanyId, (short)BaseConfig<CT>.Current.TreeViewFlagsTermsWeb);
            SelectItem(termId);
        }

        private void SelectItem(int termId)
        {
            IEnumerable<TreeNode> all(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            var node = all(SaveToList.Nodes).OfType<UnionTreeNode>().FirstOrDefault(n => n.nodeId == termId);
            if (node != null) SaveToList.SelectedNode = node;
        }

        private void UpdateCounter()
        {
            FrmMenu?.ShowMessage(3, Account.Username, CountNewMessage.ToString());
        }

        private Task ApplyAfterDataChange()
        {
            FrmPrivoVo_Load(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        /// <summary>Writes the results, one tab-separated line each, under a header line.</summary>
        private Task ExecuteDiary(string file)
        {
            var lines = new[] { "Name\tPhone\tAddress\tUrl" }
                .Concat(Result.Datas.Select(l => string.Join("\t", l.Name, l.Phone, l.Address, l.Url)));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Collects the listing's ad links into the targets, page after page, up to the limit, then
        /// visits them.
        /// </summary>
        private async Task ResetCarlistData(string url)
        {
            Session.IsProcessing = true;
            Session.Targets = new List<LeadTarget>();
            Session.ListIds = new List<string>();
            Session.Page = 1;
            while (Session.IsProcessing && url != null && Session.Targets.Count < Session.TargetLimit)
            {
                AddLog($"Page {Session.Page}: {url}", "Proses");
                if (!await Browser.NavigateAndWaitAsync(url, 30000)) break;
                await WaitInterval(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                var doc = Parser.ParseDocument(Browser.Html);
                var page = new Uri(url);
                foreach (var link in doc.QuerySelectorAll("a[href*='/ad/']").Select(a => new Uri(page, a.GetAttribute("href")).ToString()).Distinct())
                    if (Session.Targets.Count < Session.TargetLimit && Session.Targets.All(t => t.Id != link))
                        Session.Targets.Add(new LeadTarget { Id = link, Url = link });
                url = doc.QuerySelector("a[rel=next]")?.GetAttribute("href") is string next ? new Uri(page, next).ToString() : null;
                if (url == null || Session.Targets.Count >= Session.TargetLimit) break;
                Session.Page++;
                await WaitInterval(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
            }
            AddLog($"{Session.Targets.Count} targets", "Proses");
            Session.LastProcess = AppSession.PROCESSOR;
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
            GetDetail();
        }

        /// <summary>Visits each target not done yet and turns its seller profile into a lead.</summary>
        private async void GetDetail()
        {
            Progres.Maximum = Math.Max(1, Session.Targets.Count);
            Progres.Value = Math.Min(Progres.Maximum, Session.ListIds.Count);
            Progres.Visible = true;
            foreach (var target in Session.Targets.Where(t => !Session.ListIds.Contains(t.Id)).ToList())
            {
                if (!Session.IsProcessing) break;
                if (await Browser.NavigateAndWaitAsync(target.Url, 30000)
                    && Parser.ParseDocument(Browser.Html).QuerySelector("script[type='application/json']") is IElement script
                    && JsonConvert.DeserializeObject<AutoguideCoBwUser>(script.TextContent)?.data is AutoguideCoBwUserData user)
                {
                    if (Session.Cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(user.phone))
                        AddLog($"{user.name}: no phone", "Proses");
                    else
                    {
                        var a = user.showroom_address;
                        var lead = new Lead
                        {
                            Id = target.Id,
                            Name = user.name,
                            Phone = user.phone,
                            Address = a == null ? "" : string.Join(", ", new[] { a.addressLine1, a.addressLine2, a.locality, a.city, a.state, a.Pincode }.Where(p => !string.IsNullOrEmpty(p))),
                            Url = target.Url,
                            CreatedDate = DateTime.Now
                        };
                        if (Result.Datas.All(l => l.Id != lead.Id)) Result.Datas.Add(lead);
                        Result.AdaPerubahan = true;
                        AddLog($"{lead.Name} {lead.Phone}", "Lead");
                    }
                }
                Session.ListIds.Add(target.Id);
                _MyProgressValueSet();
                await WaitInterval(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
            }
            SaveToMyObsaLin();
            _BrowserStop();
        }

        private async Task WaitInterval(int min, int max)
        {
            int seconds = new Random().Next(Math.Min(min, max), Math.Max(min, max) + 1);
            if (seconds <= 0) return;
            StartWaiting(seconds);
            await Task.Delay(seconds * 1000);
            HideWaiting();
        }

        /// <summary>Stores the results not stored yet under the chosen list; returns them.</summary>
        private async Task<List<Lead>> SaveChanges()
        {
            int? listId = (SaveToList.SelectedNode as UnionTreeNode)?.nodeId;
            var lstAdd = Result.Datas.Where(l => !Session.ListIdsStr.Contains(l.Id)).ToList();
            foreach (var lead in lstAdd)
            {
                lead.ListId = listId;
                Ctx.Set<Lead>().Add(lead);
                Session.ListIdsStr.Add(lead.Id);
            }
            if (lstAdd.Count > 0) await SessionSaveChangesAsync();
            return lstAdd;
        }
    }
}
