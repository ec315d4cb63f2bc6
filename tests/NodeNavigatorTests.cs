/*
 * Checks the NodeNavigator tab. It shows a tree of the page's elements that fills one level ahead
 * as nodes expand and is rebuilt when the page loads again. Other tests cover the highlight and
 * the property grid for the selected node, the filter boxes that rebuild the tree from matching
 * elements, and the WrappedPD descriptor that puts a property under a chosen category.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IE_Connector.Lib;
using IE_Connector.Log;
using IE_Connector.Plugin.NodeNavigator;
using mshtml;
using Xunit;

namespace IE_Connector.Tests
{
    public class NodeNavigatorTests
    {
        /// <summary>Connects to a page and selects the NodeNavigator tab, which builds the tree.</summary>
        static NodeNavigator Connect(out IE_Proxy proxy)
        {
            IE_Analysis analysis = Ui.Connect("Orders", out proxy);
            Ui.Find<TabControl>(analysis, "tabCtlMain").SelectedIndex = 1;
            return Ui.Worker<NodeNavigator>(analysis);
        }

        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void Tree_shows_the_page_from_its_root_and_follows_page_loads()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                DOMTreeView tree = Ui.Find<DOMTreeView>(Connect(out proxy), "tvNodeView");
                // The tree appears only after the tab is selected, so the test pumps messages
                // until its single root, the HTML element, is there.
                Ui.Until(() => tree.Nodes.Count == 1);
                TreeNode root = tree.Nodes[0];
                Assert.Equal("HTML", root.Text);
                Assert.Equal(new[] { "HEAD", "BODY" }, Texts(root.Nodes));
                root.Expand();
                TreeNode list = root.Nodes[1].Nodes[1];
                // BODY's children exist once HTML is expanded, but the UL's own children are only
                // added when BODY is expanded.
                Assert.Empty(list.Nodes);
                root.Nodes[1].Expand();
                Assert.Equal(new[] { "LI", "LI" }, Texts(list.Nodes));

                pages.Write("Orders", "Orders", "<p>new</p>");
                Ui.Until(() => tree.Nodes.Count == 1 && tree.Nodes[0] != root);
                tree.Nodes[0].Expand();
                // Under the new body, only the P remains.
                Assert.Equal(new[] { "P" }, Texts(tree.Nodes[0].Nodes[1].Nodes));
            }, "Orders");
        }

        [Fact]
        public void Inspect_highlights_the_element_and_shows_its_properties()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                NodeNavigator navigator = Connect(out proxy);
                DOMTreeView tree = Ui.Find<DOMTreeView>(navigator, "tvNodeView");
                PropertyGrid grid = Ui.Find<PropertyGrid>(navigator, "proGrid");
                Ui.Until(() => tree.Nodes.Count == 1);
                tree.Nodes[0].Expand();
                TreeNode body = tree.Nodes[0].Nodes[1];
                IHTMLElement header = proxy.HtmlDoc3.getElementById("header");
                IHTMLElement list = proxy.HtmlDoc3.getElementById("list");

                tree.SelectedNode = body.Nodes[1];
                // Selecting a node paints its element's background #708090.
                Assert.Equal("#708090", list.style.backgroundColor);
                tree.SelectedNode = body.Nodes[0];
                Assert.Equal("#708090", header.style.backgroundColor);
                // Moving the selection restores the previous element's style. The list had no
                // inline background, so it reads null again.
                Assert.Null(list.style.backgroundColor);

                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(grid.SelectedObject);
                // The grid shows the element through descriptors that all sit in the common
                // category. tagName is read-only, while id can be set and the change reaches the
                // page.
                Assert.All(properties.Cast<PropertyDescriptor>(), p => Assert.Equal("common", p.Category));
                Assert.Equal("DIV", properties["tagName"].GetValue(grid.SelectedObject));
                Assert.True(properties["tagName"].IsReadOnly);
                properties["id"].SetValue(grid.SelectedObject, "banner");
                Assert.Equal("banner", header.id);

                string logDir = Path.Combine(Path.GetTempPath(), "iec-log-" + System.Guid.NewGuid().ToString("N"));
                // The Logger runs only around ResetValue, so its fresh folder holds the single
                // file the reset writes its line to.
                Logger.Init(logDir);
                properties["id"].ResetValue(grid.SelectedObject);
                Logger.Finish();
                Assert.Contains("ResetValue:", File.ReadAllText(Directory.GetFiles(logDir).Single()));
                Directory.Delete(logDir, true);
            }, "Orders");
        }

        [Fact]
        public void Filter_rebuilds_the_tree_from_matching_elements_only()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                NodeNavigator navigator = Connect(out proxy);
                DOMTreeView tree = Ui.Find<DOMTreeView>(navigator, "tvNodeView");

                Ui.Find<TextBox>(navigator, "txtId").Text = "list";
                // The tree changes after the text does, so the test waits for it.
                Ui.Until(() => Texts(tree.Nodes).SequenceEqual(new[] { "UL" }));
                Ui.Find<TextBox>(navigator, "txtName").Text = "order";
                // txtId still holds "list" here, yet the result is the two LI elements. The box
                // changed last decides the tree, not all boxes together.
                Ui.Until(() => Texts(tree.Nodes).SequenceEqual(new[] { "LI", "LI" }));
                Ui.Find<TextBox>(navigator, "txtTagName").Text = "h1";
                Ui.Until(() => Texts(tree.Nodes).SequenceEqual(new[] { "H1" }));

                // No match and blank text leave the tree as it is.
                Ui.Find<TextBox>(navigator, "txtTagName").Text = "table";
                Ui.Find<TextBox>(navigator, "txtId").Text = " ";
                // Settle pumps messages for half a second, so an unwanted rebuild would have time
                // to show.
                Ui.Settle();
                Assert.Equal(new[] { "H1" }, Texts(tree.Nodes));
            }, "Orders");
        }

        [Fact]
        public void Splitter_keeps_the_filter_boxes_narrower_than_the_left_pane()
        {
            Ui.Run(pages =>
            {
                IE_Proxy proxy;
                NodeNavigator navigator = Connect(out proxy);
                Ui.Find<SplitContainer>(navigator, "splitContainer").SplitterDistance = 300;
                foreach (string box in new[] { "txtTagName", "txtName", "txtId" })
                    Assert.Equal(290, Ui.Find<TextBox>(navigator, box).Width);
            }, "Orders");
        }

        [Fact]
        public void WrappedPD_shows_a_property_under_the_chosen_category()
        {
            Label label = new Label { Text = "before" };
            PropertyDescriptor text = TypeDescriptor.GetProperties(label)["Text"];

            // WrappedPD forwards value access and property type to the descriptor it wraps and
            // only replaces the category. An empty category falls back to the default one.
            WrappedPD wrapped = new WrappedPD(text, "page");
            Assert.Equal("page", wrapped.Category);
            Assert.Equal(CategoryAttribute.Default.Category, new WrappedPD(text, string.Empty).Category);
            Assert.Equal("before", wrapped.GetValue(label));
            wrapped.SetValue(label, "after");
            Assert.Equal("after", label.Text);
            Assert.Equal(typeof(string), wrapped.PropertyType);
        }
    }
}
