/*
 * Checks what the CodeTester worker does to a connected page. It puts one style element and one
 * script element into HEAD, identified by fixed ids, and its two Attach buttons copy the text of
 * its boxes into them. Each test connects to the Orders page, where CodeTester is the first tab.
 */
using System.Linq;
using System.Windows.Forms;
using IE_Connector.Lib;
using IE_Connector.Plugin.CodeTester;
using mshtml;
using Xunit;

namespace IE_Connector.Tests
{
    public class CodeTesterTests
    {
        static CodeTester Connect(out IE_Proxy proxy)
        {
            // CodeTester is found among the analysis form's tabs. As the first worker, it was
            // already told it is selected when the form opened.
            return Ui.Worker<CodeTester>(Ui.Connect("Orders", out proxy));
        }

        static IHTMLDOMNode Head(IE_Proxy proxy)
        {
            return proxy.HtmlDoc3.getElementsByTagName("head").Cast<IHTMLDOMNode>().Single();
        }

        [Fact]
        public void Inject_adds_style_and_script_to_HEAD_once()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                CodeTester tester = Connect(out proxy);
                // Selected again: the two elements are already the last children and are taken back.
                tester.WorkerSelected();

                string[] ids = Head(proxy).childNodes.OfType<IHTMLElement>().Select(e => e.id).ToArray();
                // The TITLE element has no id, so its id reads as an empty string. Only the two
                // injected elements follow it, which shows no second copy was added.
                Assert.Equal(new[] { "", "__IE_Tester_style__", "__IE_Tester_script__" }, ids);
                Assert.Equal(new[] { "TITLE", "STYLE", "SCRIPT" }, Head(proxy).childNodes.Cast<IHTMLDOMNode>().Select(n => n.nodeName));
            }, "Orders");
        }

        [Fact]
        public void Css_Attach_sets_the_injected_style_sheet()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                CodeTester tester = Connect(out proxy);
                Ui.Find<RichTextBox>(tester, "richTxtCss").Text = "li { color: red; }";
                Ui.Find<Button>(tester, "btnAttachCss").PerformClick();

                IHTMLStyleElement style = (IHTMLStyleElement)proxy.HtmlDoc3.getElementById("__IE_Tester_style__");
                Assert.Equal("li { color: red; }", style.styleSheet.cssText);
            }, "Orders");
        }

        [Fact]
        public void Script_Attach_sets_the_injected_script()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                CodeTester tester = Connect(out proxy);
                Ui.Find<RichTextBox>(tester, "richTxtScript").Text = "var n = 1 < 2;";
                Ui.Find<Button>(tester, "btnAttachScript").PerformClick();

                IHTMLScriptElement script = (IHTMLScriptElement)proxy.HtmlDoc3.getElementById("__IE_Tester_script__");
                // The less-than sign must come back as written, not escaped as an entity.
                Assert.Equal("var n = 1 < 2;", script.text);
            }, "Orders");
        }
    }
}
