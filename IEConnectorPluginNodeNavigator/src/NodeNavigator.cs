/*
 * A worker page that links the filter boxes, the DOM tree and the property grid. The first
 * WorkerSelected builds the tree from the document's root element. After that, the tag name, name
 * and id boxes rebuild it from whatever matches. Input that is empty or only spaces, or that
 * matches nothing, leaves the tree unchanged. Selecting a tree node shows its element in the grid
 * through ClientCTD, and closing the form restores the highlighted element's color.
 */
using System;
using System.Windows.Forms;
using mshtml;

namespace IE_Connector.Plugin.NodeNavigator
{
    public partial class NodeNavigator: IE_Connector.Lib.ConnectedWorker
    {
        /// <summary>
        /// Set after the first load, so later selections of this worker do not rebuild the tree.
        /// </summary>
        private bool m_bLoaded = false;

        public NodeNavigator()
        {
            this.InitializeComponent();
            this.tvNodeView.SelectElement += new SelectElementHandler(tvNodeView_SelectElement);
            this.FormClosing += new EventHandler(NodeNavigator_FormClosing);
        }

        void NodeNavigator_FormClosing(object sender, EventArgs e)
        {
            this.tvNodeView.OnFormClosing();
        }

        private void tvNodeView_SelectElement(IHTMLElement ele)
        {
            // A new wrapper per selection, so the grid always lists the new element's current
            // properties.
            this.proGrid.SelectedObject = new ClientCTD(ele);
            this.proGrid.Refresh();
        }

        public override void WorkerSelected()
        {
            if (m_bLoaded)
                return;
            IE_Doc_Load();
            m_bLoaded = true;
        }

        protected override void IE_Doc_Load()
        {
            // ieProxy comes from the base class; the root element becomes the single top node.
            this.tvNodeView.GenerateTree(ieProxy.HtmlDoc3.documentElement);
        }

        protected override void IE_Doc_UnLoad()
        {
        }

        public override string WorkerId
        {
            get { return "NodeNavigator"; }
        }

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps each box 10 pixels narrower than the left pane: a split at 200 gives a width
            // of 190.
            this.txtTagName.Width = e.SplitX - 10;
            this.txtName.Width = e.SplitX - 10;
            this.txtId.Width = e.SplitX - 10;
        }

        private void txtTagName_TextChanged(object sender, EventArgs e)
        {
            if (!string.Empty.Equals(this.txtTagName.Text.Trim()))
            {
                // The trimmed text only decides whether to search; the untrimmed text is what gets
                // queried.
                IHTMLElementCollection eles = ieProxy.HtmlDoc3.getElementsByTagName(this.txtTagName.Text);
                if (eles.length > 0)
                {
                    this.tvNodeView.GenerateTree(eles);
                }
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (!string.Empty.Equals(this.txtName.Text.Trim()))
            {
                IHTMLElementCollection eles = ieProxy.HtmlDoc3.getElementsByName(this.txtName.Text);
                if (eles.length > 0)
                {
                    this.tvNodeView.GenerateTree(eles);
                }
            }
        }

        private void txtId_TextChanged(object sender, EventArgs e)
        {
            if (!string.Empty.Equals(this.txtId.Text.Trim()))
            {
                // A single match is shown as one root through the single-element overload.
                IHTMLElement ele = ieProxy.HtmlDoc3.getElementById(this.txtId.Text);
                if (ele != null)
                {
                    this.tvNodeView.GenerateTree(ele);
                }
            }

        }
    }
}
