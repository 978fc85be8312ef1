/*
 * xUnit tests that drive the plug-in through Host on the shared UI thread: loading, saving and
 * reloading a session, resuming or dropping an unfinished run, scraping a local Site, adding
 * lists, saving leads, filling categories and exporting. Each test works over a new temporary data
 * folder unless it reuses one on purpose. A dialog that an action will open is answered in advance
 * with Ui.Answer, before the call that shows it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;
using Term = Serenity.CarlistModels.Term;

namespace Obsalin.Tests
{
    public class JobTests
    {
        [Fact]
        public void Load_BuildsWorkFormInsideTemplate_AndNamesAccount() => Ui.Run(async () =>
        {
            // Not started: the work form is already placed inside the template form that
            // PluginForm returns.
            using var host = new Host();
            Assert.Same(host.Plugin.PluginForm(), host.Form.Parent);
            string name = host.Plugin.Name();
            // Only the account's Code prefix, its Id suffix and something between them are
            // checked.
            Assert.StartsWith("T", name);
            Assert.EndsWith("7", name);
            Assert.True(name.Length > 2);
        });

        [Fact]
        public void Start_LoadsTheSavedSessionBack() => Ui.Run(async () =>
        {
            // Both hosts share this folder, so the second one reads what the first saved.
            string folder = Host.NewFolder();
            using (var first = new Host(folder))
            {
                await first.Start();
                first.Session.TargetLimit = 7;
                first.Session.Results.Add(new Lead { Id = "a", Name = "Saved" });
                // Leaving the block disposes the first host, which stops the plug-in because a
                // session exists.
                first.Form.SaveSession();
            }
            using var second = new Host(folder);
            await second.Start();
            Assert.Equal(7, second.Session.TargetLimit);
            Assert.Equal("Saved", second.Get<AxScrape>("Result").Datas.Single().Name);
            // The reloaded session holds the second plug-in's own Account object, not a
            // deserialized copy.
            Assert.Same(second.Plugin.Account, second.Session.Account);
        });

        /// <summary>
        /// Saves a session marked as still processing, in the detail phase, before Start, so Start
        /// finds an unfinished run. With a null url the target's url is just "/ad/0".
        /// </summary>
        private static Host UnfinishedRun(string url = null)
        {
            var host = url == null ? new Host() : new Host(url: url);
            var saved = new AppSession("x", "y", new AppSettings()) { IsProcessing = true, LastProcess = AppSession.PROCESSOR };
            saved.Results.Add(new Lead { Id = "r", Name = "Kept" });
            saved.Logs.Add(new Log { Message = "old" });
            saved.Targets.Add(new LeadTarget { Id = "t", Url = url + "/ad/0" });
            // Saved under the form's ToolCode so the plug-in finds it as its own.
            saved.SaveSession(host.Form.ToolCode);
            return host;
        }

        [Fact]
        public void Resume_YesKeepsTheRun_NoClearsIt() => Ui.Run(async () =>
        {
            using (var host = UnfinishedRun())
            {
                // Registered before Start because the resume question is a modal Dialog shown
                // during Start; OK is its Yes.
                Ui.Answer<Dialog>(DialogResult.OK);
                await host.Start();
                Assert.True(host.Get<Button>("BtnContinue").Visible);
                Assert.Equal("Kept", host.Get<AxScrape>("Result").Datas.Single().Name);
                Assert.Contains(host.Get<AxLog>("Log").Datas, l => l.Message == "old");
            }
            using (var host = UnfinishedRun())
            {
                // Cancel is No: the run is cleared, so Results and Targets are empty and Continue
                // stays hidden.
                Ui.Answer<Dialog>(DialogResult.Cancel);
                await host.Start();
                Assert.False(host.Get<Button>("BtnContinue").Visible);
                Assert.Empty(host.Session.Results);
                Assert.Empty(host.Session.Targets);
            }
        }, 120);

        [Fact]
        public void Continue_GoesOnWithTheDetailPhase() => Ui.Run(async () =>
        {
            using var site = Site.WithAds("+1001");
            using var host = UnfinishedRun(site.Url);
            Ui.Answer<Dialog>(DialogResult.OK);
            await host.Start();
            // Set after Start because the session, with its settings, is loaded during Start.
            host.Session.Cfg.IntervalDetailMin = host.Session.Cfg.IntervalDetailMax = 0;
            host.Click("BtnContinue");
            await Ui.Until(() => !host.Session.IsProcessing, 60);
            Assert.Contains(host.Get<AxScrape>("Result").Datas, l => l.Phone == "+1001");
            // Continue goes straight to the saved targets; the first listing page is never
            // requested.
            Assert.DoesNotContain("/results", site.Asked);
        }, 120);

        [Fact]
        public void Scrape_StartButtonCollectsOneLeadEachSeller() => Ui.Run(async () =>
        {
            using var site = Site.WithAds("+111", "+222", "+333");
            using var host = new Host(url: site.Url);
            await host.Start();
            host.NoWaits();
            host.Click("BtnProses");
            // Waits for the detail phase to finish, not merely for any pause in processing.
            await Ui.Until(() => host.Session.LastProcess == AppSession.PROCESSOR && !host.Session.IsProcessing, 60);
            Assert.Equal("Town 0", host.Session.Results[0].Address);
            Assert.Contains(host.Get<AxLog>("Log").Datas, l => l.Message.Contains("+333"));
            Assert.Equal(3, App.Ctx.Set<Lead>().Count());
            // A second run over the same site.
            host.Click("BtnProses");
            await Ui.Until(() => !host.Session.IsProcessing, 60);
            // Each ad page is fetched once in each run, and the result grid still holds three
            // leads in order, with no duplicates.
            Assert.Equal(2, site.Asked.Count(p => p == "/ad/2"));
            Assert.Equal(new[] { "+111", "+222", "+333" }, host.Get<AxScrape>("Result").Datas.Select(l => l.Phone));
        }, 150);

        private static async Task<TreeView> StartWithLists(Host host)
        {
            await host.Start();
            // The lists tree fills after the form is shown, so its nodes are awaited separately.
            await Ui.Until(() => host.Get<TreeView>("SaveToList").Nodes.Count > 0);
            return host.Get<TreeView>("SaveToList");
        }

        [Fact]
        public void Lists_AddNewList_DuplicateAddsNothing() => Ui.Run(async () =>
        {
            using var host = new Host();
            var tree = await StartWithLists(host);
            // The same name is entered twice; the second pass must add nothing.
            for (int i = 0; i < 2; i++)
            {
                tree.SelectedNode = tree.Nodes[0];
                Ui.Answer<FrmList>(DialogResult.OK, f => f.TxtItemList.Text = "Hot leads");
                host.Click("BtnAddList");
                // A fixed wait, since after the second pass there is no change to poll for.
                await Task.Delay(1500);
                if (i == 0) Assert.Equal("Hot leads", tree.SelectedNode.Text);
            }
            var lists = App.Ctx.Set<Term>().Where(t => t.Title == "Hot leads").ToList();
            Assert.Single(lists);
            // Stored as a child of the node selected first, one level down.
            Assert.Equal(4, lists[0].ParentId);
            Assert.Equal(1, lists[0].Level);
            // The new list is written to Database.json on disk, not just held in memory.
            Assert.Contains("Hot leads", File.ReadAllText(App.PathData + "Database.json"));
        });

        [Fact]
        public void Save_StoresLeadsOnce_AndTellsTheMenu() => Ui.Run(async () =>
        {
            using var host = new Host();
            var tree = await StartWithLists(host);
            tree.SelectedNode = tree.Nodes[0];
            host.Get<AxScrape>("Result").Datas.AddRange(new[] { new Lead { Id = "1", Phone = "+1" }, new Lead { Id = "2", Phone = "+2" } });
            // Called twice with the same leads; each lead is stored once, and the menu receives a
            // single message with the username and a count of 2.
            host.Call("SaveToMyObsaLin");
            host.Call("SaveToMyObsaLin");
            // Reads the file itself, whose JSON keys each set by name, rather than going through
            // App.Ctx.
            var stored = JsonConvert.DeserializeObject<Dictionary<string, List<Lead>>>(File.ReadAllText(App.PathData + "Database.json"))["Lead"];
            Assert.Equal(new[] { "1", "2" }, stored.Select(l => l.Id));
            Assert.All(stored, l => Assert.Equal(4, l.ListId));
            Assert.Equal("3 tester 2", host.Menu.Messages.Single());
            Assert.Equal(2, host.Form.CountNewMessage);
        });

        [Fact]
        public void Categories_FillFromTheDatabase_AndGiveTheirId() => Ui.Run(async () =>
        {
            using var host = new Host();
            await host.Start();
            await Ui.Until(() => host.Get<ComboBox>("Category").Items.Count == 3);
            Assert.Equal("motorcycles", host.Call("GetCategoryId", "Motorcycles"));
            Assert.Equal("", host.Call("GetCategoryId", "Boats"));
        });

        [Fact]
        public void Export_WritesTheResultsRows() => Ui.Run(async () =>
        {
            using var host = new Host();
            await host.Start();
            var result = host.Get<AxScrape>("Result");
            result.Datas.AddRange(new[] { new Lead { Name = "A", Phone = "+1" }, new Lead { Name = "B", Phone = "+2" } });
            // Made visible because PerformClick ignores a hidden button.
            host.Get<Button>("BtnExportToExcel").Visible = true;
            host.Click("BtnExportToExcel");
            // Exactly one workbook should be in the session's results folder.
            string file = Directory.GetFiles(result.Session.PathSessionResults, "*.xlsx").Single();
            // MiniExcel maps the first row as headers onto Lead's properties.
            var rows = MiniExcelLibs.MiniExcel.Query<Lead>(file).ToList();
            Assert.Equal(new[] { "+1", "+2" }, rows.Select(r => r.Phone));
            // The backup item shows its export dialog on the form's own thread.
            bool onFormThread = false;
            Ui.Answer<FormImportExport>(DialogResult.OK, f => onFormThread = !f.InvokeRequired);
            host.Get<ToolStripMenuItem>("MnClearCache").PerformClick();
            // The backup is written after the answered dialog closes, so its file is awaited.
            await Ui.Until(() => File.Exists(Path.Combine(result.Session.PathSessionResults, "Backup.xlsx")));
            Assert.True(onFormThread);
        });
    }
}
