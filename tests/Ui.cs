using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using IE_Connector;
using IE_Connector.Lib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IE_Connector.Tests
{
    /// <summary>
    /// Runs the tests' forms on one STA thread, as the program runs them on its main thread, and
    /// feeds the Internet Explorer stand-in with pages written to a temporary folder.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> s_work = new BlockingCollection<Action>();

        static Ui()
        {
            // Config reads ./Config/IE_Connector.xml, as the program does from its own folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Thread thread = new Thread(() => { foreach (Action work in s_work.GetConsumingEnumerable()) work(); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action test)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                s_work.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                error.Throw();
        }

        /// <summary>Runs a test on the pages with these titles, closing them afterwards.</summary>
        public static void Run(Action<Pages> test, params string[] titles)
        {
            Run(() => { using (Pages pages = new Pages(titles)) test(pages); });
        }

        /// <summary>Pumps the message loop until the condition holds; fails after ten seconds.</summary>
        public static void Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps the message loop for a while, for changes that must not come.</summary>
        public static void Settle()
        {
            Stopwatch watch = Stopwatch.StartNew();
            Until(() => watch.ElapsedMilliseconds > 500);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string[] Titles(IE_Selector selector)
        {
            return Find<ComboBox>(selector, "combIEList").Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// Starts an IE Selector, chooses the window by title and clicks Connect; returns the opened
        /// IE Analysis and the chosen window's proxy.
        /// </summary>
        public static IE_Analysis Connect(string title, out IE_Proxy proxy)
        {
            IE_Selector selector = new IE_Selector();
            selector.Show();
            ComboBox list = Find<ComboBox>(selector, "combIEList");
            list.SelectedIndex = Array.IndexOf(Titles(selector), title);
            proxy = (IE_Proxy)list.SelectedItem;
            Find<Button>(selector, "btnConnect").PerformClick();
            IE_Analysis analysis = Application.OpenForms.OfType<IE_Analysis>().Last();
            Until(() => analysis.IsHandleCreated);
            return analysis;
        }

        public static T Worker<T>(IE_Analysis analysis) where T : ConnectedWorker
        {
            return Find<TabControl>(analysis, "tabCtlMain").TabPages.Cast<TabPage>()
                .Select(p => p.Controls[0]).OfType<T>().Single();
        }

    }

    /// <summary>A temporary folder of pages, each an open IE window of the stand-in.</summary>
    sealed class Pages : IDisposable
    {
        public const string Body =
            "<div id=\"header\" style=\"background-color: #ffd700\"><h1>Head</h1></div>" +
            "<ul id=\"list\"><li name=\"order\">One</li><li name=\"order\">Two <b>2</b></li></ul>";

        readonly string m_folder = Path.Combine(Path.GetTempPath(), "iec-" + Guid.NewGuid().ToString("N"));

        public Pages(params string[] titles)
        {
            Directory.CreateDirectory(m_folder);
            Environment.SetEnvironmentVariable("IE_PAGES", m_folder);
            foreach (string title in titles)
                Write(title, title);
        }

        public void Write(string file, string title, string body = Body)
        {
            File.WriteAllText(Path.Combine(m_folder, file + ".html"),
                "<html><head><title>" + title + "</title></head><body>" + body + "</body></html>");
        }

        public void Delete(string file)
        {
            File.Delete(Path.Combine(m_folder, file + ".html"));
        }

        /// <summary>Closes every page, so their windows quit, and lets the forms follow.</summary>
        public void Dispose()
        {
            Directory.Delete(m_folder, true);
            Ui.Until(() => !Application.OpenForms.OfType<IE_Analysis>().Any()
                && Application.OpenForms.OfType<IE_Selector>().All(s => Ui.Titles(s).Length == 0));
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }
    }
}
