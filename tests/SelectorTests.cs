/*
 * Checks the IE selector form and the analysis form it opens. The window list is filled at start
 * and on Refresh, and it follows page loads and quits. Connect opens one tab per plugin, or asks
 * for a choice when none is made. The analysis closes when its window quits, with its workers
 * putting the page back.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IE_Connector.Lib;
using IE_Connector.Plugin.CodeTester;
using mshtml;
using Xunit;

namespace IE_Connector.Tests
{
    public class SelectorTests
    {
        [Fact]
        public void Start_lists_every_IE_window_by_title()
        {
            Ui.Run(pages =>
            {
                IE_Selector selector = new IE_Selector();
                // The titles are sorted because the order of the listed windows is not fixed.
                Assert.Equal(new[] { "Orders", "Welcome" }, Ui.Titles(selector).OrderBy(t => t));
            }, "Orders", "Welcome");
        }

        [Fact]
        public void Refresh_lists_a_window_opened_since()
        {
            Ui.Run(pages =>
            {
                IE_Selector selector = new IE_Selector();
                selector.Show();
                // The page is written after the selector has listed the windows, so it can only
                // appear through the Refresh button.
                pages.Write("Welcome", "Welcome");
                Ui.Find<Button>(selector, "btnRefresh").PerformClick();
                Assert.Contains("Welcome", Ui.Titles(selector));
            }, "Orders");
        }

        [Fact]
        public void Connect_opens_a_tab_per_plugin_and_selects_the_first()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                IE_Analysis analysis = Ui.Connect("Welcome", out proxy);

                Assert.Equal("Welcome", analysis.Text);
                TabControl tabs = Ui.Find<TabControl>(analysis, "tabCtlMain");
                // There is one tab per configured plugin, in configuration order, each titled by
                // its worker's id.
                Assert.Equal(new[] { "CodeTester", "NodeNavigator" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                // The first worker was told it is selected: CodeTester has injected its style.
                Assert.NotNull(proxy.HtmlDoc3.getElementById("__IE_Tester_style__"));
            }, "Orders", "Welcome");
        }

        [Fact]
        public void Connect_with_nothing_chosen_asks_for_a_window()
        {
            Ui.Run(pages =>
            {
                IE_Selector selector = new IE_Selector();
                selector.Show();
                string said = null;
                // PerformClick does not return while the message box is open. So a timer on the
                // same thread finds the box, reads its text from its private string fields and
                // closes it.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != selector);
                    if (box == null)
                        return;
                    timer.Stop();
                    said = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))
                        .FirstOrDefault(v => v != null && v.Contains("!!!"));
                    box.Close();
                };
                timer.Start();
                Ui.Find<Button>(selector, "btnConnect").PerformClick();

                Assert.Equal("Select IE Window First !!!", said);
                // With no window chosen, no analysis form is opened.
                Assert.Empty(Application.OpenForms.OfType<IE_Analysis>());
            });
        }

        [Fact]
        public void Selector_follows_page_loads_and_quits()
        {
            Ui.Run(pages =>
            {
                IE_Selector selector = new IE_Selector();
                selector.Show();
                // The new title is picked up through the page's load event, without Refresh.
                pages.Write("Welcome", "Welcome back");
                Ui.Until(() => Ui.Titles(selector).Contains("Welcome back"));
                pages.Delete("Orders");
                // Deleting the file quits the window, which then drops out of the list.
                Ui.Until(() => !Ui.Titles(selector).Contains("Orders"));
                Assert.Equal(new[] { "Welcome back" }, Ui.Titles(selector));
            }, "Orders", "Welcome");
        }

        [Fact]
        public void Analysis_closes_when_IE_quits_and_workers_put_the_page_back()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                IE_Analysis analysis = Ui.Connect("Orders", out proxy);
                Ui.Find<TabControl>(analysis, "tabCtlMain").SelectedIndex = 1;
                TreeView tree = Ui.Find<TreeView>(analysis, "tvNodeView");
                Ui.Until(() => tree.Nodes.Count == 1);
                tree.Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];
                IHTMLElement header = proxy.HtmlDoc3.getElementById("header");
                // The header selected in the tree is painted with the highlight colour.
                Assert.Equal("#708090", header.style.backgroundColor);

                pages.Delete("Orders");
                Ui.Until(() => analysis.IsDisposed);
                // After the quit, the analysis disposes itself and the header gets back its own
                // colour from the page.
                Assert.Equal("#ffd700", header.style.backgroundColor);
            }, "Orders");
        }

        [Fact]
        public void Worker_waits_while_the_page_unloads_and_loads_it_again()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                IE_Analysis analysis = Ui.Connect("Orders", out proxy);
                Panel panel = Ui.Find<Panel>(Ui.Worker<CodeTester>(analysis), "palMain");
                // This stays null until the unload handler has run.
                bool? shownWhileUnloading = null;
                // Attached after the worker's own handler, so it sees the state that left.
                ((HTMLWindowEvents2_Event)proxy.HtmlWin2).onunload += e => shownWhileUnloading = panel.Visible;

                pages.Write("Orders", "Orders", Pages.Body + "<p>more</p>");
                // The re-read page lacks the injected style until CodeTester adds it back after
                // the load, so this waits for both the unload and that style.
                Ui.Until(() => shownWhileUnloading != null && proxy.HtmlDoc3.getElementById("__IE_Tester_style__") != null);
                // The panel was hidden while the page unloaded and is shown again once it has
                // loaded.
                Assert.False(shownWhileUnloading);
                Assert.True(panel.Visible);
            }, "Orders");
        }
    }
}
