/*
 * These xUnit tests drive the plug-in through a Host against a local Site that serves ads, and run
 * on the UI thread via Ui.Run. The scrape tests check four behaviours: dropping phoneless sellers,
 * keeping the target limit, skipping blocked URLs and stopping on a second button press. Run
 * starts the host without waits, applies a setup callback and starts the listing. It then lets an
 * optional callback act during the run and waits for processing to end. The options tests fill the
 * settings form and check validation, the stored password, the JSON round trip, reset and the
 * phone-prefix preview.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class RuleTests
    {
        /// <summary>Starts the plug-in on the site with no waits, runs the listing, and waits for the end.</summary>
        private static async Task<Host> Run(Site site, Action<Host> setUp, Func<Host, Task> during = null)
        {
            var host = new Host(url: site.Url);
            await host.Start();
            host.NoWaits();
            // setUp runs after Start and NoWaits but before the listing call, so the configuration
            // it changes is in place when the run begins.
            setUp(host);
            // The listing task is held rather than awaited here, so the during callback can act
            // while the run is still going.
            var run = (Task)host.Call("ResetCarlistData", site.Url + "/results");
            if (during != null) await during(host);
            await run;
            // Awaiting the task is not taken as the end of the run; the test also waits until the
            // session clears IsProcessing.
            await Ui.Until(() => !host.Session.IsProcessing);
            return host;
        }

        /// <summary>
        /// Phones come back in the order of the Result rows.
        /// </summary>
        private static string[] Phones(Host host) => host.Get<AxScrape>("Result").Datas.Select(l => l.Phone).ToArray();

        [Fact]
        public void Scrape_SaveOnlyHasPhone_DropsTheSellerWithout() => Ui.Run(async () =>
        {
            using var site = Site.WithAds("+1", null, "+3");
            // The phoneless second ad is left out of the results but still counted in ListIds,
            // hence three ids and only two phones.
            using var host = await Run(site, h => h.Session.Cfg.IsSaveOnlyHasPhone = true);
            Assert.Equal(new[] { "+1", "+3" }, Phones(host));
            Assert.Equal(3, host.Session.ListIds.Count);
        });

        [Fact]
        public void Scrape_KeepsTheLimit_AndStopsPaging() => Ui.Run(async () =>
        {
            using var site = Site.WithAds("+1", "+2", "+3", "+4", "+5");
            // With five ads and a limit of three, only the first three are kept, Page reads 2 and
            // the second listing page is never requested.
            using var host = await Run(site, h => h.Session.TargetLimit = 3);
            Assert.Equal(new[] { "+1", "+2", "+3" }, Phones(host));
            Assert.Equal(2, host.Session.Page);
            Assert.DoesNotContain("/results/2", site.Asked);
        });

        [Fact]
        public void Scrape_BlockedUrlIsNotFetched() => Ui.Run(async () =>
        {
            using var site = Site.WithAds("+1", "+2");
            using var host = await Run(site, h =>
            {
                // Only the second newline-separated pattern matches an ad; _Initialize runs after
                // the patterns are set and before the run.
                h.Session.Cfg.FilterUrls = "*/nothing\n*/ad/1";
                h.Call("_Initialize");
            });
            Assert.DoesNotContain("/ad/1", site.Asked);
            Assert.Equal(new[] { "+1" }, Phones(host));
        });

        [Fact]
        public void Scrape_SecondPressStopsTheRun() => Ui.Run(async () =>
        {
            using var site = Site.WithAds("+1", "+2", "+3", "+4");
            // A detail interval of one on both bounds makes the run pause between ads, giving the
            // callback time to press after the first id.
            using var host = await Run(site, h => h.Session.Cfg.IntervalDetailMin = h.Session.Cfg.IntervalDetailMax = 1, async h =>
            {
                await Ui.Until(() => h.Session.ListIds.Count == 1);
                Assert.True(h.Get<Control>("Waiting").Visible);
                h.Click("BtnProses");
                // IsProcessing must already be false right after the click.
                Assert.False(h.Session.IsProcessing);
            });
            await Task.Delay(2500);
            // Fewer than four ids shows the run ended before visiting every ad.
            Assert.True(host.Session.ListIds.Count < 4);
            Assert.Equal(CT.Current.Start, host.Get<Button>("BtnProses").Text);
            Assert.True(host.Get<Control>("Category").Enabled);
            Assert.Contains(host.Get<AxLog>("Log").Datas, l => l.Message == CT.Current.StopByUser);
            // Presses in the start pause: stop, start again, stop; no run fetches the listing.
            int listings = site.Asked.Count(p => p == "/results");
            host.Click("BtnProses");
            host.Click("BtnProses");
            await Task.Delay(10000);
            host.Click("BtnProses");
            await Task.Delay(12000);
            Assert.Equal(listings, site.Asked.Count(p => p == "/results"));
            host.Click("BtnProses");
            await Task.Delay(10000);
            Assert.Equal(listings, site.Asked.Count(p => p == "/results"));
            Assert.Equal(CT.Current.Start, host.Get<Button>("BtnProses").Text);
        }, 90);

        private static Form Settings(AppSession session)
        {
            var form = new FrmPrivoVoSetting(session);
            form.Show();
            return form;
        }

        /// <summary>
        /// Reads a named field from the form through Host.Field.
        /// </summary>
        private static T C<T>(Form form, string name) => Host.Field<T>(form, name);

        [Fact]
        public void Options_StoreEveryField_PasswordEncrypted_AndComeBack() => Ui.Run(async () =>
        {
            App.PathData = Host.NewFolder();
            var session = new AppSession("PV", "PrivoVo", new AppSettings());
            using (var form = Settings(session))
            {
                C<TextBox>(form, "Username").Text = "me";
                C<TextBox>(form, "Password").Text = "secret";
                C<TextBox>(form, "IntervalListMin").Text = "3";
                C<TextBox>(form, "FilterUrls").Text = "*/ads/*";
                C<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                // A non-numeric maximum makes OK fail: DialogResult stays None and nothing reaches
                // Cfg, shown by Username still being empty.
                C<TextBox>(form, "IntervalListMax").Text = "x";
                C<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Equal("", session.Cfg.Username);
                C<TextBox>(form, "IntervalListMax").Text = "5";
                C<Button>(form, "btnOK").PerformClick();
            }
            // The stored password differs from the typed text, yet the reopened form shows
            // "secret" again.
            Assert.NotEqual("secret", session.Cfg.Password);
            session.SaveSession("PV");
            // The session is reloaded from the JSON file that SaveSession wrote, so every field
            // must survive serialisation.
            var loaded = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(AppSession.SessionFile("PV")));
            using (var form = Settings(loaded))
            {
                Assert.Equal("secret", C<TextBox>(form, "Password").Text);
                Assert.Equal("me", C<TextBox>(form, "Username").Text);
                Assert.Equal("3", C<TextBox>(form, "IntervalListMin").Text);
                Assert.Equal("*/ads/*", C<TextBox>(form, "FilterUrls").Text);
                Assert.True(C<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
                // BtnReset returns the fields to the defaults of a new AppSettings.
                C<Button>(form, "BtnReset").PerformClick();
                Assert.Equal(new AppSettings().IntervalListMin.ToString(), C<TextBox>(form, "IntervalListMin").Text);
            }
        });

        [Fact]
        public void Options_PreviewPhonePrefixes() => Ui.Run(async () =>
        {
            using var form = Settings(new AppSession("PV", "PrivoVo", new AppSettings()));
            C<ComboBox>(form, "PhoneFormat").SelectedIndex = 0;
            C<TextBox>(form, "FilterPhoneInitial").Text = "81, 82";
            string preview = C<Label>(form, "FilterPhoneInitialInfo").Text;
            // With format 0 each prefix gets its own line, led by a space and 0, then the prefix
            // and seven asterisks.
            Assert.StartsWith(" 0 81*******\n 0 82*******", preview);
            // The entered text is normalised, dropping the space after the comma.
            Assert.Equal("81,82", C<TextBox>(form, "FilterPhoneInitial").Text);
        });
    }
}
