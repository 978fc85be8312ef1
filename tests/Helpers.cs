/*
 * Test support for the plug-in that runs every test body on one STA thread with a WinForms message
 * loop, serves fake ad pages over loopback HTTP, and loads the plug-in over a data folder of its
 * own. Ui.Run posts a body to that thread and blocks the test thread until it ends; Until and
 * Answer keep the loop pumping while they poll or wait for a dialog. Site answers one request per
 * connection from its Pages dictionary and records each path. Host reaches the work form's fields
 * and methods by reflection. Tests run one at a time because App's data folder and the UI thread
 * are shared statics.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>One UI thread with a message loop that every test body runs on.</summary>
    public static class Ui
    {
        /// <summary>
        /// Created by the static initializer, so the first use of Ui starts the thread and every
        /// later test reuses the same loop.
        /// </summary>
        private static readonly SynchronizationContext Context = Start();

        private static SynchronizationContext Start()
        {
            SynchronizationContext context = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                // The context is made on the new thread, so anything posted to it runs inside that
                // thread's Application.Run loop.
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                // Signalled only after the context is set, so Start cannot return a null context.
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            // WinForms forms and dialogs expect a single-threaded apartment, and the apartment
            // must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        }

        public static void Run(Func<Task> body, int seconds = 90)
        {
            var done = new TaskCompletionSource<bool>();
            // Because the context is current on the UI thread, each await in the body resumes
            // there. Any exception is moved into done, so Wait rethrows it on the test thread
            // wrapped in an AggregateException.
            Context.Post(async _ =>
            {
                try { await body(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            }, null);
            // Only the test thread blocks; the UI thread keeps pumping. On a timeout the body is
            // left running.
            if (!done.Task.Wait(seconds * 1000)) throw new TimeoutException();
        }

        public static async Task Until(Func<bool> condition, int seconds = 30)
        {
            // The condition is tested before the first delay, so one already true returns at once;
            // otherwise it is rechecked about every 100 ms until the limit passes. Awaiting the
            // delay lets the loop keep handling messages.
            for (var end = DateTime.Now.AddSeconds(seconds); !condition(); await Task.Delay(100))
                if (DateTime.Now > end) throw new TimeoutException();
        }

        /// <summary>Answers the next dialog of type T that opens, after filling it in.</summary>
        public static void Answer<T>(DialogResult result, Action<T> fill = null) where T : Form
        {
            // A WinForms timer ticks on the thread that made it, so Answer must be called from a
            // Ui.Run body. A modal ShowDialog runs its own message loop, so the tick still fires
            // while the code under test waits on the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true };
            timer.Tick += (s, e) =>
            {
                // Only visible forms count. OfType also matches subclasses, so Answer<Dialog> can
                // catch a FrmList or FormImportExport as well. The timer stays armed until a match
                // appears.
                if (Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible) is not T form) return;
                timer.Dispose();
                fill?.Invoke(form);
                // Setting DialogResult on a modal form closes it, and ShowDialog returns this
                // value.
                form.DialogResult = result;
            };
        }
    }

    /// <summary>Pages served on 127.0.0.1 for one test; remembers each path asked for.</summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; Url reads it back.
        /// </summary>
        private readonly TcpListener listener = new(IPAddress.Loopback, 0);
        public readonly Dictionary<string, string> Pages = new();
        public readonly ConcurrentQueue<string> Asked = new();
        public readonly string Url;

        public Site()
        {
            listener.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                // Dispose stops the listener, which makes a waiting AcceptTcpClient throw and ends
                // the loop.
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                // A client that drops the connection early only ends that request; the server
                // keeps accepting.
                try { using (client) Answer(client.GetStream()); }
                catch (IOException) { }
            }
        }

        private void Answer(NetworkStream stream)
        {
            var reader = new StreamReader(stream);
            string line = reader.ReadLine();
            if (line == null) return;
            // "GET /ad/1?x=2 HTTP/1.1" gives "/ad/1", so pages are keyed without the query.
            string path = line.Split(' ')[1].Split('?')[0];
            // Reads the headers until the blank line; any request body is ignored.
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            // Each path is queued even when it is answered with 404.
            Asked.Enqueue(path);
            bool found = Pages.TryGetValue(path, out var page);
            byte[] body = Encoding.UTF8.GetBytes(page ?? "not found");
            // Content-Length is the UTF-8 byte count. Connection: close matches the
            // one-request-per-connection handling.
            byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: text/html\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        /// <summary>A listing of the ads (two a page) and one page for each ad; a null phone is left out.</summary>
        public static Site WithAds(params string[] phones)
        {
            var site = new Site();
            for (int i = 0; i < phones.Length; i++)
            {
                // A null phone leaves the phone key out of the JSON entirely instead of sending an
                // empty value.
                string phone = phones[i] == null ? "" : $",\"phone\":\"{phones[i]}\"";
                site.Pages[$"/ad/{i}"] = $"<html><body><script type=\"application/json\">{{\"data\":{{\"id\":{i},\"name\":\"Seller {i}\"{phone},\"showroom_address\":{{\"city\":\"Town {i}\"}}}}}}</script></body></html>";
            }
            // Two ads to a page. With three phones, /results links /ad/0 and /ad/1 plus a next
            // link to /results/1; /results/1 links /ad/2 and has no next link, since 4 < 3 is
            // false. With no phones, no listing page exists and /results gives 404.
            for (int p = 0; p * 2 < phones.Length; p++)
            {
                string links = string.Concat(Enumerable.Range(p * 2, Math.Min(2, phones.Length - p * 2)).Select(i => $"<a href=\"/ad/{i}\">ad</a>"));
                string next = (p + 1) * 2 < phones.Length ? $"<a rel=\"next\" href=\"/results/{p + 1}\">next</a>" : "";
                site.Pages[p == 0 ? "/results" : $"/results/{p}"] = $"<html><body>{links}{next}</body></html>";
            }
            return site;
        }

        public void Dispose() => listener.Stop();
    }

    public class Menu
    {
        public readonly List<string> Messages = new();
        /// <summary>
        /// Stored as "kind username text" joined by spaces, so a test can compare one string.
        /// </summary>
        public void ShowMessage(int kind, string username, string text) => Messages.Add($"{kind} {username} {text}");
    }

    /// <summary>A plug-in loaded as the host loads it, over a data folder of its own.</summary>
    public sealed class Host : IDisposable
    {
        public readonly Menu Menu = new();
        public readonly AppPlugin Plugin;
        public FrmPrivoVo Form => Plugin.FrmPlugin;

        public Host(string folder = null, string url = "http://127.0.0.1:9")
        {
            // Set before the plug-in is created: the setter drops the cached DataContext, so the
            // plug-in opens this folder's Database.json. Passing the same folder to a second Host
            // reopens the same data.
            App.PathData = folder ?? NewFolder();
            Plugin = new AppPlugin(new Account { Code = "T", Id = 7, CompanyId = 1, UserId = 1, Username = "tester" }, Menu);
            Form.UrlUtama = url;
        }

        public static string NewFolder() => Path.Combine(Path.GetTempPath(), "privovo-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public async Task Start()
        {
            await Plugin.Start();
            Plugin.PluginForm().Show();
            // Start returns only once the form has a handle, its Browser field is set and the
            // Category box has items.
            await Ui.Until(() => Get<object>("Browser") != null && Form.IsHandleCreated && Get<ComboBox>("Category").Items.Count > 0);
        }

        public AppSession Session => Get<AppSession>("Session");

        public void NoWaits()
        {
            var cfg = Session.Cfg;
            // All six interval bounds are set to zero, so the list, next-page and detail phases do
            // not wait.
            cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
        }

        public T Get<T>(string name) => Field<T>(Form, name);

        /// <summary>
        /// Walks the base types because GetField does not return private fields declared on a base
        /// class. Throws MissingFieldException when no type in the chain has the field.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
                if (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public) is FieldInfo field)
                    return (T)field.GetValue(owner);
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Chooses the first method whose name and parameter count match, so overloads that take
        /// the same number of arguments are told apart only by the order GetMethods returns them.
        /// </summary>
        public object Call(string name, params object[] args) =>
            typeof(FrmPrivoVo).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(Form, args);

        /// <summary>
        /// PerformClick does nothing unless the button can be selected, that is, it is visible and
        /// enabled.
        /// </summary>
        public void Click(string button) => Get<Button>(button).PerformClick();

        public void Dispose()
        {
            // A session exists only after Start, so a Host that was never started is not stopped.
            if (Session != null) Plugin.Stop();
            Plugin.PluginForm().Dispose();
        }
    }
}
