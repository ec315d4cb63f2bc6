/*
 * Stand-in for Internet Explorer (SHDocVw): not the browser, only what IE Connector calls of it.
 * Every *.html file in the folder named by the environment variable IE_PAGES is one open IE
 * window. A window polls its file: when the file changes its page unloads, is read again into the
 * same document and loads; when the file is deleted the window quits. Events are posted to the
 * synchronization context of the thread that first enumerated the window (the UI thread).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using mshtml;

namespace SHDocVw
{
    public delegate void DWebBrowserEvents2_OnQuitEventHandler();

    public class ShellWindows : IEnumerable
    {
        static readonly Dictionary<string, InternetExplorer> s_windows = new Dictionary<string, InternetExplorer>();

        public IEnumerator GetEnumerator()
        {
            List<InternetExplorer> windows = new List<InternetExplorer>();
            string folder = Environment.GetEnvironmentVariable("IE_PAGES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return windows.GetEnumerator();

            lock (s_windows)
            {
                foreach (string file in Directory.GetFiles(folder, "*.html"))
                {
                    string path = Path.GetFullPath(file);
                    InternetExplorer ie;
                    if (!s_windows.TryGetValue(path, out ie) || ie.HasQuit)
                        s_windows[path] = ie = new InternetExplorer(path);
                    windows.Add(ie);
                }
            }
            return windows.GetEnumerator();
        }
    }

    public class InternetExplorer
    {
        const int PollMilliseconds = 200;

        readonly string m_path;
        readonly HTMLDocument m_document;
        readonly SynchronizationContext m_context;
        readonly Timer m_timer;
        string m_text;

        public event DWebBrowserEvents2_OnQuitEventHandler OnQuit;

        internal InternetExplorer(string path)
        {
            m_path = path;
            m_text = File.ReadAllText(path);
            m_document = new HTMLDocument(m_text);
            m_context = SynchronizationContext.Current ?? new SynchronizationContext();
            m_timer = new Timer(Poll, null, PollMilliseconds, PollMilliseconds);
        }

        public string FullName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Internet Explorer", "iexplore.exe"); }
        }

        public object Document { get { return m_document; } }

        internal bool HasQuit { get; private set; }

        void Poll(object state)
        {
            string text;
            try
            {
                if (!File.Exists(m_path))
                {
                    m_timer.Dispose();
                    HasQuit = true;
                    m_context.Post(_ => { if (OnQuit != null) OnQuit(); }, null);
                    return;
                }
                text = File.ReadAllText(m_path);
            }
            catch (IOException)
            {
                return;
            }
            if (text == m_text)
                return;

            m_text = text;
            m_context.Post(_ => m_document.Reload(text), null);
        }
    }
}
