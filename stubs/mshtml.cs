/*
 * Stand-in for Internet Explorer (mshtml): thin views over a page parsed by HtmlAgilityPack, with
 * only the members IE Connector calls. Nothing is rendered and no script runs. Tag and node names
 * are upper-case, as IE gives them, and the same parsed node always gives the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace mshtml
{
    public interface IHTMLEventObj { }
    public interface IHTMLDocument4 { }
    public interface IHTMLDocument5 { }
    public interface IHTMLWindow3 { }
    public interface IHTMLWindow4 { }

    public delegate void HTMLWindowEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);
    public delegate void HTMLWindowEvents2_onunloadEventHandler(IHTMLEventObj pEvtObj);

    public interface HTMLWindowEvents2_Event
    {
        event HTMLWindowEvents2_onloadEventHandler onload;
        event HTMLWindowEvents2_onunloadEventHandler onunload;
    }

    public interface IHTMLWindow2 { }

    public interface IHTMLDocument2
    {
        string title { get; }
        IHTMLElement createElement(string eTag);
        IHTMLWindow2 parentWindow { get; }
    }

    public interface IHTMLDocument3
    {
        IHTMLElement documentElement { get; }
        IHTMLElementCollection getElementsByTagName(string v);
        IHTMLElementCollection getElementsByName(string v);
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLDOMNode
    {
        string nodeName { get; }
        IEnumerable childNodes { get; }
        IHTMLDOMNode lastChild { get; }
        IHTMLDOMNode previousSibling { get; }
        IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
    }

    public interface IHTMLElement
    {
        string tagName { get; }
        string id { get; set; }
        object children { get; }
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        IHTMLStyle style { get; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
    }

    public interface IHTMLStyle
    {
        object backgroundColor { get; set; }
    }

    public interface IHTMLStyleSheet
    {
        string cssText { get; set; }
    }

    public interface IHTMLStyleElement
    {
        IHTMLStyleSheet styleSheet { get; }
    }

    public interface IHTMLScriptElement
    {
        string text { get; set; }
    }

    public class HTMLWindow : IHTMLWindow2, IHTMLWindow3, IHTMLWindow4, HTMLWindowEvents2_Event
    {
        public event HTMLWindowEvents2_onloadEventHandler onload;
        public event HTMLWindowEvents2_onunloadEventHandler onunload;

        /// <summary>
        /// Handlers get null as the event object in this stub, whereas IE passes them an event
        /// object.
        /// </summary>
        internal void RaiseUnload() { if (onunload != null) onunload(null); }
        internal void RaiseLoad() { if (onload != null) onload(null); }
    }

    public class HTMLDocument : IHTMLDocument2, IHTMLDocument3, IHTMLDocument4, IHTMLDocument5
    {
        readonly HTMLWindow m_window = new HTMLWindow();
        readonly Dictionary<HtmlNode, HTMLDOMNode> m_nodes = new Dictionary<HtmlNode, HTMLDOMNode>();
        HtmlDocument m_page;

        public HTMLDocument(string html)
        {
            Parse(html);
        }

        void Parse(string html)
        {
            m_nodes.Clear();
            m_page = new HtmlDocument();
            m_page.LoadHtml(html);
        }

        /// <summary>The page was changed: unload, read it again into this document, load.</summary>
        public void Reload(string html)
        {
            // The new text is parsed into this same document and window, so references taken
            // before the reload keep working; in IE a newly loaded page comes with a new document
            // object.
            m_window.RaiseUnload();
            Parse(html);
            m_window.RaiseLoad();
        }

        internal HTMLDOMNode Wrap(HtmlNode node)
        {
            if (node == null)
                return null;
            HTMLDOMNode wrapper;
            if (!m_nodes.TryGetValue(node, out wrapper))
            {
                if (node.NodeType != HtmlNodeType.Element)
                    wrapper = new HTMLDOMNode(this, node);
                else if (node.Name == "style")
                    wrapper = new HTMLStyleElement(this, node);
                else if (node.Name == "script")
                    wrapper = new HTMLScriptElement(this, node);
                else
                    wrapper = new HTMLElement(this, node);
                m_nodes[node] = wrapper;
            }
            return wrapper;
        }

        IEnumerable<HtmlNode> Elements
        {
            get { return m_page.DocumentNode.Descendants().Where(n => n.NodeType == HtmlNodeType.Element); }
        }

        /// <summary>The elements among the nodes, as a collection.</summary>
        internal HTMLElementCollection Collect(IEnumerable<HtmlNode> nodes)
        {
            return new HTMLElementCollection(nodes.Where(n => n.NodeType == HtmlNodeType.Element)
                .Select(n => (IHTMLElement)Wrap(n)).ToList());
        }

        public string title
        {
            get
            {
                HtmlNode node = Elements.FirstOrDefault(n => n.Name == "title");
                return node == null ? string.Empty : HtmlEntity.DeEntitize(node.InnerText).Trim();
            }
        }

        public IHTMLWindow2 parentWindow { get { return m_window; } }

        public IHTMLElement createElement(string eTag)
        {
            return (IHTMLElement)Wrap(m_page.CreateElement(eTag.ToLowerInvariant()));
        }

        public IHTMLElement documentElement
        {
            get { return (IHTMLElement)Wrap(m_page.DocumentNode.ChildNodes.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element)); }
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            // The collection is a copy taken at the call, whereas the collection IE returns from
            // getElementsByTagName is live.
            return Collect(Elements.Where(n => string.Equals(n.Name, v, StringComparison.OrdinalIgnoreCase)));
        }

        public IHTMLElementCollection getElementsByName(string v)
        {
            return Collect(Elements.Where(n => n.GetAttributeValue("name", null) == v));
        }

        public IHTMLElement getElementById(string v)
        {
            return (IHTMLElement)Wrap(Elements.FirstOrDefault(n => n.Id == v));
        }
    }

    public class HTMLElementCollection : IHTMLElementCollection
    {
        readonly List<IHTMLElement> m_elements;

        internal HTMLElementCollection(List<IHTMLElement> elements) { m_elements = elements; }

        public int length { get { return m_elements.Count; } }

        public IEnumerator GetEnumerator() { return m_elements.GetEnumerator(); }
    }

    /// <summary>A text or comment node; elements derive from it.</summary>
    public class HTMLDOMNode : IHTMLDOMNode
    {
        internal readonly HTMLDocument m_doc;
        internal readonly HtmlNode m_node;

        internal HTMLDOMNode(HTMLDocument doc, HtmlNode node)
        {
            m_doc = doc;
            m_node = node;
        }

        public string nodeName
        {
            get
            {
                switch (m_node.NodeType)
                {
                    case HtmlNodeType.Element: return m_node.Name.ToUpperInvariant();
                    case HtmlNodeType.Comment: return "#comment";
                    default: return "#text";
                }
            }
        }

        /// <summary>
        /// The list is a copy taken when the property is read and does not follow later changes,
        /// unlike IE, whose childNodes collection is live.
        /// </summary>
        public IEnumerable childNodes { get { return m_node.ChildNodes.Select(m_doc.Wrap).ToList(); } }

        public IHTMLDOMNode lastChild { get { return m_doc.Wrap(m_node.LastChild); } }

        public IHTMLDOMNode previousSibling { get { return m_doc.Wrap(m_node.PreviousSibling); } }

        public IHTMLDOMNode appendChild(IHTMLDOMNode newChild)
        {
            m_node.AppendChild(((HTMLDOMNode)newChild).m_node);
            return newChild;
        }
    }

    public class HTMLElement : HTMLDOMNode, IHTMLElement
    {
        internal HTMLElement(HTMLDocument doc, HtmlNode node) : base(doc, node) { }

        public string tagName { get { return nodeName; } }

        public string id
        {
            get { return m_node.Id; }
            set { m_node.Id = value; }
        }

        public object children { get { return m_doc.Collect(m_node.ChildNodes); } }

        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
        {
            // lFlags is ignored here, and the attribute is always set under the name as given,
            // whereas IE uses lFlags to choose how the attribute name is matched.
            m_node.SetAttributeValue(strAttributeName, Convert.ToString(AttributeValue));
        }

        public IHTMLStyle style { get { return new HTMLStyle(m_node); } }

        /// <summary>The text content of a style or script element.</summary>
        internal string Content
        {
            get { return m_node.InnerHtml; }
            set
            {
                m_node.RemoveAllChildren();
                m_node.AppendChild(m_node.OwnerDocument.CreateTextNode(value));
            }
        }
    }

    public class HTMLStyleElement : HTMLElement, IHTMLStyleElement, IHTMLStyleSheet
    {
        internal HTMLStyleElement(HTMLDocument doc, HtmlNode node) : base(doc, node) { }

        public IHTMLStyleSheet styleSheet { get { return this; } }

        string IHTMLStyleSheet.cssText
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    public class HTMLScriptElement : HTMLElement, IHTMLScriptElement
    {
        internal HTMLScriptElement(HTMLDocument doc, HtmlNode node) : base(doc, node) { }

        public string text
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    /// <summary>The inline style attribute of an element, one declaration at a time.</summary>
    public class HTMLStyle : IHTMLStyle
    {
        readonly HtmlNode m_node;

        internal HTMLStyle(HtmlNode node) { m_node = node; }

        public object backgroundColor
        {
            get { return Get("background-color"); }
            set { Set("background-color", Convert.ToString(value)); }
        }

        List<KeyValuePair<string, string>> Declarations()
        {
            return m_node.GetAttributeValue("style", string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(d => d.Contains(":"))
                .Select(d => new KeyValuePair<string, string>(d.Substring(0, d.IndexOf(':')).Trim().ToLowerInvariant(), d.Substring(d.IndexOf(':') + 1).Trim()))
                .ToList();
        }

        string Get(string name)
        {
            return Declarations().Where(d => d.Key == name).Select(d => d.Value).LastOrDefault();
        }

        void Set(string name, string value)
        {
            List<KeyValuePair<string, string>> declarations = Declarations();
            declarations.RemoveAll(d => d.Key == name);
            if (!string.IsNullOrEmpty(value))
                declarations.Add(new KeyValuePair<string, string>(name, value));
            if (declarations.Count == 0)
                m_node.Attributes.Remove("style");
            else
                m_node.SetAttributeValue("style", string.Join("; ", declarations.Select(d => d.Key + ": " + d.Value)));
        }
    }
}
