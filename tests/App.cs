// Runs the program's Main window on its own UI thread for the tests, with the data files beside the runner,
// and a local HTTP server for the downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DataGet3;
using DevExpress.XtraTreeList;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class App
    {
        public static Main Main;
        // One UI thread runs every Main of the run, as the program has one for its whole life.
        private static readonly Control Ui = StartUiThread();
        public static readonly string Dir = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Climbs four levels from the runner's folder to src, where the shipped DataGet.xml lives;
        /// only Open reads it.
        /// </summary>
        private static readonly string Shipped = Path.Combine(Dir, "..", "..", "..", "..", "src");

        /// <summary>Fresh data files (shipped settings with the given changes, the given list lines), then a start.</summary>
        public static void Open(Dictionary<string, string> settings = null, string[] lft = null, string[] his = null, string[] dli = null, params string[] args)
        {
            // Closing first lets the previous Main save before the data files are overwritten, so
            // its save cannot replace the fresh files written below.
            Close();
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Shipped, "DataGet.xml"));
            foreach (KeyValuePair<string, string> setting in settings ?? new Dictionary<string, string>())
            {
                // Each key must name an element in the shipped XML; the first element with that
                // tag is changed, and an unknown key gives a null node, so InnerText throws.
                doc.GetElementsByTagName(setting.Key)[0].InnerText = setting.Value;
            }
            doc.Save(Path.Combine(Dir, "DataGet.xml"));
            // A null argument writes an empty file, so no list lines from an earlier test remain.
            File.WriteAllLines(Path.Combine(Dir, "DataGet.lft"), lft ?? new string[0]);
            File.WriteAllLines(Path.Combine(Dir, "DataGet.his"), his ?? new string[0]);
            File.WriteAllLines(Path.Combine(Dir, "DataGet.dli"), dli ?? new string[0]);
            Start(args);
        }

        /// <summary>
        /// The control is created on a new STA thread, which is what Windows Forms and the
        /// clipboard need, so its handle is bound to that thread and Invoke on it runs code there.
        /// The wait on ready keeps anyone from calling Invoke before the handle exists.
        /// Application.Run with no form keeps the message loop alive for the whole run, and
        /// IsBackground lets the test process exit without stopping it.
        /// </summary>
        private static Control StartUiThread()
        {
            Control ui = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return ui;
        }

        /// <summary>
        /// Main is built on the UI thread because a window must be created on the thread that runs
        /// its message loop.
        /// </summary>
        public static void Start(params string[] args)
        {
            Do(() =>
            {
                Main = new Main(args);
                Main.Show();
            });
        }

        /// <summary>Closes the program's windows, Main (which saves) first; none is left for the finalizers.</summary>
        public static void Close()
        {
            Do(() =>
            {
                // OpenForms is copied with ToArray because closing a form removes it from that
                // collection during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    form.Close();
                }
            });
        }

        /// <summary>
        /// Control.Invoke blocks until the function has run on the UI thread and rethrows any
        /// exception it raised; the object it returns is cast back to T.
        /// </summary>
        public static T Do<T>(Func<T> f)
        {
            return (T)Ui.Invoke(f);
        }

        public static void Do(Action a)
        {
            Ui.Invoke(a);
        }

        /// <summary>
        /// Polls the condition on the UI thread every 100 ms. Once the deadline has passed, it
        /// prints one line with the pending links, the downloaded links, CurrentSimDownL and the
        /// pending rows' icon indices, and then the assertion fails the test.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Do(condition))
            {
                if (DateTime.Now > end)
                {
                    Console.WriteLine(string.Join(",", Links(Main.treeList1)) + " / " + string.Join(",", Links(Main.treeList2)) + " / " + Main.CurrentSimDownL + " / " + string.Join(",", Enumerable.Range(0, Main.treeList1.Nodes.Count).Select(i => Main.treeList1.Nodes[i].ImageIndex)));
                }
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }

        /// <summary>Clicks the visible toolbar button with this caption (a count in brackets may follow) on the form.</summary>
        public static void Click(Form form, string caption)
        {
            // Searches every tool strip depth-first. A caption matches exactly or followed by "
            // (", so "Törölt" also finds "Törölt (1)". Available skips hidden buttons, and First
            // throws when nothing matches.
            Do(() => Strips(form).SelectMany(s => s.Items.OfType<ToolStripButton>()).First(b => (b.Text == caption || b.Text.StartsWith(caption + " (")) && b.Available).PerformClick());
        }

        /// <summary>The same, for a button that opens a modal dialog: the click is left to the UI thread.</summary>
        public static void ClickLater(Form form, string caption)
        {
            // BeginInvoke queues the click and returns at once. An Invoke would block until the
            // modal dialog closed, but this way the test thread can find the dialog with Form and
            // operate it.
            Ui.BeginInvoke(new MethodInvoker(() => Click(form, caption)));
        }

        public static IEnumerable<ToolStrip> Strips(Control control)
        {
            // Recurses through child controls but stops at a ToolStrip, so strips nested inside a
            // ToolStrip are not searched.
            return control.Controls.Cast<Control>().SelectMany(c => c is ToolStrip ? new[] { (ToolStrip)c } : Strips(c));
        }

        public static Form Form(string name)
        {
            // Waits up to the 30-second default of WaitFor for the window to open, then fetches it
            // on the UI thread.
            WaitFor(() => Application.OpenForms[name] != null);
            return Do(() => Application.OpenForms[name]);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested children as well; when no control has the name, indexing [0] throws.
            return Do(() => (T)form.Controls.Find(name, true)[0]);
        }

        public static void Select(TreeList list, params int[] indices)
        {
            Do(() =>
            {
                // Clearing first makes the selection exactly the given rows.
                list.SelectedIndices.Clear();
                foreach (int i in indices)
                {
                    list.Items[i].Selected = true;
                }
            });
        }

        public static string Value(TreeList list, int node, string field)
        {
            // A cell holding null comes back as an empty string through Convert.ToString.
            return Do(() => Convert.ToString(list.Nodes[node].GetValue(list.Columns[field])));
        }

        public static string[] Links(TreeList list)
        {
            return Do(() => Enumerable.Range(0, list.Nodes.Count).Select(i => Convert.ToString(list.Nodes[i].GetValue(list.Columns["Link"]))).ToArray());
        }

        public static string NewFolder()
        {
            // A GUID name gives each test its own folder. The trailing "/" lets callers append
            // file names directly.
            string folder = Path.Combine(Path.GetTempPath(), "dgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder + "/";
        }

        public static string Pending(string link, string folder, string note = " ")
        {
            // Builds one pending-list line with a fixed date; the default note is a single space.
            return link + "|0| | |2026-01-01 10:00:00|" + note + "|" + folder;
        }
    }

    /// <summary>
    /// Serves Data at any path with Range support; "/missing..." answers 404, and "/cut..." breaks off its
    /// first transfer halfway. Delay (ms) is slept after each 16 KB chunk.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Counts the answers per path; this count decides which transfer of a "/cut" path is
        /// broken off.
        /// </summary>
        private readonly Dictionary<string, int> answered = new Dictionary<string, int>();
        /// <summary>
        /// Each entry is the path, a space, and the Range header, with nothing after the space when
        /// the header is absent. Answers run on pool threads, so readers and writers lock this
        /// list.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        public readonly byte[] Data;
        public readonly string Url;
        public int Delay;

        public TestServer(int size)
        {
            this.Data = new byte[size];
            // Seeding with the size makes Data the same bytes every time for a given size.
            new Random(size).NextBytes(this.Data);
            // Binding port 0 makes the system pick a free port; the probe is stopped again so
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            this.Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            this.listener.Prefixes.Add(this.Url);
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// GetContext blocks until a request arrives. After Dispose closes the listener it throws,
        /// and the loop ends there.
        /// </summary>
        private void Serve()
        {
            while (this.listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = this.listener.GetContext();
                    // Each request is answered on a pool thread, so a slow transfer does not hold
                    // up the next request.
                    ThreadPool.QueueUserWorkItem(_ => this.Answer(context));
                }
                catch
                {
                    return;
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string range = context.Request.Headers["Range"];
            lock (this.Requests)
            {
                this.Requests.Add(path + " " + range);
            }
            HttpListenerResponse response = context.Response;
            try
            {
                if (path.StartsWith("/missing"))
                {
                    // A 404 is returned before the answer is counted, so "/missing" paths never
                    // reach the cut logic.
                    response.StatusCode = 404;
                    response.Close();
                    return;
                }
                long start = 0, end = this.Data.Length - 1;
                if (range != null)
                {
                    // Substring(6) drops "bytes=". For example, "bytes=200000-1499999" gives start
                    // 200000 and end 1499999, while "bytes=5-" leaves end at the last byte.
                    string[] bounds = range.Substring(6).Split('-');
                    start = long.Parse(bounds[0]);
                    end = bounds[1].Length > 0 ? long.Parse(bounds[1]) : end;
                    response.StatusCode = 206;
                    response.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + this.Data.Length);
                }
                response.AddHeader("Accept-Ranges", "bytes");
                response.ContentType = "application/octet-stream";
                // The length counts both ends: a full answer for 300000 bytes is 0..299999, which
                // is 300000 bytes.
                response.ContentLength64 = end - start + 1;
                bool breakOff;
                lock (this.answered)
                {
                    // The first answer only tells the link's address; the second is the first transfer.
                    this.answered[path] = this.answered.ContainsKey(path) ? this.answered[path] + 1 : 1;
                    // Only the second answer for a "/cut" path breaks off, so the retry that
                    // follows it gets the whole range.
                    breakOff = path.StartsWith("/cut") && this.answered[path] == 2;
                }
                for (long at = start; at <= end; at += 16384)
                {
                    // For a full 300000-byte answer, half is 299999/2 = 149999. The first chunk
                    // offset past that is 163840 (10 × 16384), so the client gets 163840 bytes
                    // before the abort.
                    if (breakOff && at - start > (end - start) / 2)
                    {
                        response.Abort();
                        return;
                    }
                    response.OutputStream.Write(this.Data, (int)at, (int)Math.Min(16384, end - at + 1));
                    // A 300000-byte answer is 19 chunks, so a Delay of 100 makes it last about 1.9
                    // s.
                    Thread.Sleep(this.Delay);
                }
                response.Close();
            }
            catch
            {
                // Any failure, including the client dropping the connection mid-write, ends in an
                // abort rather than a normal close.
                response.Abort();
            }
        }

        public void Dispose()
        {
            // Closing the listener makes GetContext throw, which stops the Serve thread.
            this.listener.Close();
        }
    }
}
