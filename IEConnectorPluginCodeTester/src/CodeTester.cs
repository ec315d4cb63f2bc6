/*
 * Lets a user inject the CSS and JavaScript typed into two rich text boxes into the page loaded in
 * the connected browser. When the document loads, or the worker is selected, IE_Doc_Load finds the
 * HEAD element. It then reuses a style/script pair added earlier, or appends a new one. The style
 * sheet and script handles are kept in fields. The two Attach handlers overwrite those handles'
 * cssText and text, and do nothing while a handle is still null.
 */
using System;
using System.Windows.Forms;
using mshtml;
using IE_Connector.Lib;

namespace IE_Connector.Plugin.CodeTester
{
    public partial class CodeTester : ConnectedWorker
    {
        #region State
        IHTMLStyleSheet m_hStyleSheet = null;
        IHTMLScriptElement m_hScript = null;
        #endregion

        #region Initalization
        public CodeTester()
        {
            InitializeComponent();
        }

        public override void WorkerSelected()
        {
            IE_Doc_Load();
        }

        protected override void IE_Doc_Load()
        {
            IHTMLDOMNode htmlRoot = ieProxy.HtmlDoc3.documentElement as IHTMLDOMNode;

            IHTMLDOMNode hHead = null;
            foreach( IHTMLDOMNode elem in htmlRoot.childNodes )
            {
                if( elem.nodeName.Equals("HEAD") )
                {
                    hHead = elem;
                    break;
                }
            }

            // There is no HEAD among the root element's direct children, so both handles keep
            // whatever values they already had.
            if( hHead == null )
            {
                return;
            }

            // The reuse check relies on order: the style was appended before the script, so an
            // earlier injection leaves the style second-to-last and the script last. If any node
            // was appended after them, a fresh pair is added. If the last child is not a script,
            // the cast leaves m_hScript null.
            IHTMLElement hLastChild = hHead.lastChild as IHTMLElement;
            IHTMLElement hPrevChild = null;
            if( hHead.lastChild != null  )
            {
                hPrevChild = hHead.lastChild.previousSibling as IHTMLElement;
            }

            // if exist
            if( hPrevChild != null && "__IE_Tester_style__".Equals(hPrevChild.id) )
            {
                IHTMLStyleElement hStyle = hPrevChild as IHTMLStyleElement;
                m_hStyleSheet = hStyle.styleSheet;

                // Attach Script handler for later use
                m_hScript = hLastChild as IHTMLScriptElement;
                return;
            }

            // create Style
            IHTMLElement styleElement = ieProxy.HtmlDoc2.createElement("style");
            styleElement.setAttribute("type", "text/css", 0);
            styleElement.setAttribute("id", "__IE_Tester_style__", 0);

            IHTMLDOMNode hStyleNode = styleElement as IHTMLDOMNode;
            // The style is appended before the script so that a later load detects this pair
            // through the previous-sibling check above.
            hHead.appendChild(hStyleNode);

            IHTMLStyleElement hStyleElement = styleElement as IHTMLStyleElement;
            m_hStyleSheet = hStyleElement.styleSheet;

            // Create script for later use
            IHTMLElement scriptElement = ieProxy.HtmlDoc2.createElement("script");
            scriptElement.setAttribute("type", "text/javascript", 0);
            scriptElement.setAttribute("id", "__IE_Tester_script__", 0);

            IHTMLDOMNode hScriptNode = scriptElement as IHTMLDOMNode;
            hHead.appendChild(hScriptNode);

            // Attach Script handler for later use
            m_hScript = scriptElement as IHTMLScriptElement;
        }

        protected override void IE_Doc_UnLoad()
        {
            
        }
        #endregion

        #region Implemetation IPlugin
        public override string WorkerId
        {
            get { return "CodeTester"; }
        }
        #endregion

        private void btnAttachCss_Click(object sender, EventArgs e)
        {
            if( m_hStyleSheet != null )
            {
                // Setting cssText replaces the whole injected sheet, so each Attach discards the
                // rules set by the previous one.
                m_hStyleSheet.cssText = richTxtCss.Text;
            }
        }

        private void btnAttachScript_Click(object sender, EventArgs e)
        {
            if (m_hScript != null)
            {
                m_hScript.text = richTxtScript.Text;
            }
        }
    }
}
