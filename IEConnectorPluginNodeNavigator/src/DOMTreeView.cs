/*
 * A TreeView that shows HTML elements by tag name and highlights the selected element on the page.
 * GenerateTree starts a thread that only posts the rebuild back to the UI thread with BeginInvoke.
 * A call counter turns any earlier rebuild still queued into a no-op. Children load lazily: roots
 * get one level at build time, and expanding a node loads its children's children so their expand
 * glyphs appear. Selecting a node raises SelectElement, restores the previous element's saved
 * background, then paints the new one; OnFormClosing performs the final restore.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using mshtml;
using System.Threading;

namespace IE_Connector.Plugin.NodeNavigator
{
    public delegate void SelectElementHandler(IHTMLElement ele);

    public class DOMTreeView: TreeView
    {
        /// <summary>
        /// Written into the element's inline style.backgroundColor while its node is selected.
        /// </summary>
        private const string Selected_Color="#708090";

        public event SelectElementHandler SelectElement;

        /// <summary>
        /// The element currently painted and its prior inline background value; a null color means
        /// it is restored as an empty string.
        /// </summary>
        private IHTMLElement m_eleSaved = null;
        private Object m_objSavedColor = null;
        // Counts GenerateTree calls; a posted rebuild runs only if no later call has been made.
        private int m_iTreeCall = 0;

        private System.ComponentModel.IContainer components = null;

        public DOMTreeView()
        {
            InitializeComponent();
        }

        private delegate void AddNode(IHTMLElement rootEle);
        public void GenerateTree(IHTMLElement treeEle)
        {
            // Example: two calls in quick succession capture 1 and 2; when the first posted
            // rebuild runs, m_iTreeCall is 2, so it returns early.
            int iCall = ++m_iTreeCall;
            AddNode addMethod = (ele) =>
            {
                // The threads may post out of order, so only the latest call rebuilds the tree.
                if (iCall != m_iTreeCall)
                    return;
                this.Nodes.Clear();
                DOMTreeNode node = new DOMTreeNode(ele);
                this.Nodes.Add(node);
                // Only one level below the root is loaded now; deeper levels wait for
                // OnBeforeExpand.
                node.AddChildren();
            };
            Object []param=new Object[]{treeEle};
            // The thread only queues the rebuild; the tree itself is changed on the UI thread that
            // owns the control.
            Thread thread = new Thread(new ThreadStart(() => {
                this.BeginInvoke(addMethod,param);
            }));
            thread.Start();
        }

        private delegate void AddNodes(IHTMLElementCollection rootEle);
        public void GenerateTree(IHTMLElementCollection treeEles)
        {
            int iCall = ++m_iTreeCall;
            AddNodes addMethod = (eles) =>
            {
                if (iCall != m_iTreeCall)
                    return;
                this.Nodes.Clear();
                // Each matched element becomes its own root node, so one element may appear both
                // as a root and inside another root's subtree.
                foreach (IHTMLElement ele in eles)
                {
                    DOMTreeNode node = new DOMTreeNode(ele);
                    this.Nodes.Add(node);
                    node.AddChildren();
                }
            };
            Object[] param = new Object[] { treeEles };
            Thread thread = new Thread(new ThreadStart(() =>
            {
                this.BeginInvoke(addMethod,param);
            }));
            thread.Start();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            DOMTreeNode node = e.Node as DOMTreeNode;
            if (node == null)
                return;

            // Loading the grandchildren here gives the children expand glyphs before the user
            // reaches them.
            node.AddSubChildren();
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            DOMTreeNode node = e.Node as DOMTreeNode;
            if (node == null)
                return;

            // Subscribers are notified before the highlight moves.
            if (SelectElement != null)
                SelectElement(node.AttachedElement);

            if (m_eleSaved != null)
            {
                // Restores the previous element before the new one is recorded, so only one
                // element stays painted at a time.
                if (m_objSavedColor == null)
                    m_eleSaved.style.backgroundColor = string.Empty;
                else
                    m_eleSaved.style.backgroundColor = m_objSavedColor;
            }
            if (node.AttachedElement != null)
            {
                m_eleSaved = node.AttachedElement;
                // The original value is saved before painting, so deselecting brings it back.
                m_objSavedColor = node.AttachedElement.style.backgroundColor;
                node.AttachedElement.style.backgroundColor = Selected_Color;
            }
        }

        /// <summary>
        /// Called when the form closes, so the page is not left with the highlight color.
        /// </summary>
        internal void OnFormClosing()
        {
            if (m_eleSaved != null)
            {
                if (m_objSavedColor == null)
                    m_eleSaved.style.backgroundColor = string.Empty;
                else
                    m_eleSaved.style.backgroundColor = m_objSavedColor;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// A tree node tied to one HTML element, labelled with its tag name.
    /// </summary>
    public class DOMTreeNode : TreeNode
    {
        /// <summary>
        /// Set only once children have been added; an element with no children stays false and is
        /// queried again on each expand.
        /// </summary>
        private bool m_bHasChildren = false;
        private IHTMLElement m_NodeElement;

        public DOMTreeNode(IHTMLElement element)
        {
            m_NodeElement = element;
            Text = m_NodeElement.tagName;
        }

        /// <summary>
        /// Returns the NodeElement of a Tree Node object.
        /// </summary>
        public IHTMLElement AttachedElement
        {
            get { return m_NodeElement; }
        }

        /// <summary>
        /// Adds the child nodes of the selected tree element.
        /// </summary>
        public void AddChildren()
        {
            if (m_bHasChildren)
                return;

            if (m_NodeElement == null)
                return;

            // The children collection is cast loosely; anything that is not an element collection
            // is treated as having no children.
            IHTMLElementCollection eles = m_NodeElement.children as IHTMLElementCollection;
            if (eles == null)
                return;
            
            if (eles.length == 0)
                return;
            foreach (IHTMLElement ele in eles)
            {
                DOMTreeNode enode = new DOMTreeNode(ele);
                this.Nodes.Add(enode);
            }
            m_bHasChildren = true;
        }

        public void AddSubChildren()
        {
            // Each child's AddChildren returns at once if it already loaded, so repeated expands
            // add no duplicates.
            foreach (DOMTreeNode node in this.Nodes)
            {
                node.AddChildren();
            }
        }

    }
}
