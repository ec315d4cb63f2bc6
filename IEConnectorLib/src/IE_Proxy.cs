/*
 * Wraps an InternetExplorer instance and exposes the document and window interfaces of its page.
 * It also forwards the browser's OnQuit as OnIEQuit. All interface fields are read once in the
 * constructor and never refreshed. MarshalByRefObject lets the proxy cross app domains by
 * reference.
 */
using System;
using SHDocVw;
using mshtml;

namespace IE_Connector.Lib
{
    public class IE_Proxy : MarshalByRefObject
    {
        public string Title { get; set; }

        public InternetExplorer IE { get { return m_ie; } }

        public IHTMLDocument2 HtmlDoc2 { get { return m_htmlDoc2; } }

        public IHTMLDocument3 HtmlDoc3 { get { return m_htmlDoc3; } }

        public IHTMLDocument4 HtmlDoc4 { get { return m_htmlDoc4; } }

        public IHTMLDocument5 HtmlDoc5 { get { return m_htmlDoc5; } }

        public IHTMLWindow2 HtmlWin2 { get { return m_htmlWin2; } }

        public IHTMLWindow3 HtmlWin3 { get { return m_htmlWin3; } }

        public IHTMLWindow4 HtmlWin4 { get { return m_htmlWin4; } }


        public event EventHandler OnIEQuit;

        private InternetExplorer m_ie;

        private IHTMLDocument2 m_htmlDoc2;
        private IHTMLDocument3 m_htmlDoc3;
        private IHTMLDocument4 m_htmlDoc4;
        private IHTMLDocument5 m_htmlDoc5;

        private IHTMLWindow2 m_htmlWin2;
        private IHTMLWindow3 m_htmlWin3;
        private IHTMLWindow4 m_htmlWin4;


        /// <summary>
        /// The document must implement IHTMLDocument2. Otherwise m_htmlDoc2 is null and reading
        /// parentWindow throws. The other casts just leave null fields.
        /// </summary>
        public IE_Proxy(InternetExplorer ie)
        {
            m_ie = ie;

            m_htmlDoc2 = ie.Document as IHTMLDocument2;
            m_htmlDoc3 = ie.Document as IHTMLDocument3;
            m_htmlDoc4 = ie.Document as IHTMLDocument4;
            m_htmlDoc5 = ie.Document as IHTMLDocument5;

            m_htmlWin2 = m_htmlDoc2.parentWindow;
            m_htmlWin3 = m_htmlWin2 as IHTMLWindow3;
            m_htmlWin4 = m_htmlWin2 as IHTMLWindow4;

            m_ie.OnQuit += new DWebBrowserEvents2_OnQuitEventHandler(m_ie_OnQuit);
        }

        /// <summary>
        /// This adapts the parameterless COM quit event to the EventHandler pattern. It raises
        /// nothing when there are no subscribers.
        /// </summary>
        private void m_ie_OnQuit()
        {
            if (OnIEQuit != null)
                OnIEQuit(this, EventArgs.Empty);
        }


        /// <summary>
        /// This reads the live document title, not the Title property, and returns an empty string
        /// when the title is null.
        /// </summary>
        public override string ToString()
        {
            if (HtmlDoc2.title != null)
                return HtmlDoc2.title;
            else
                return string.Empty;
        }


    }
}
