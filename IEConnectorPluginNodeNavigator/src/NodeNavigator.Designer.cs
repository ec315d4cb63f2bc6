namespace IE_Connector.Plugin.NodeNavigator
{
    partial class NodeNavigator
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.palTreeView = new System.Windows.Forms.Panel();
            this.palFilter = new System.Windows.Forms.Panel();
            this.txtId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtTagName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.proGrid = new System.Windows.Forms.PropertyGrid();
            this.tvNodeView = new DOMTreeView();
            this.palMain.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.palTreeView.SuspendLayout();
            this.palFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.splitContainer);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.palTreeView);
            this.splitContainer.Panel1.Controls.Add(this.palFilter);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.proGrid);
            this.splitContainer.Size = new System.Drawing.Size(640, 480);
            this.splitContainer.SplitterDistance = 200;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // palTreeView
            // 
            this.palTreeView.Controls.Add(this.tvNodeView);
            this.palTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palTreeView.Location = new System.Drawing.Point(0, 125);
            this.palTreeView.Name = "palTreeView";
            this.palTreeView.Size = new System.Drawing.Size(200, 355);
            this.palTreeView.TabIndex = 1;
            // 
            // palFilter
            // 
            this.palFilter.Controls.Add(this.txtId);
            this.palFilter.Controls.Add(this.label3);
            this.palFilter.Controls.Add(this.txtName);
            this.palFilter.Controls.Add(this.txtTagName);
            this.palFilter.Controls.Add(this.label2);
            this.palFilter.Controls.Add(this.label1);
            this.palFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.palFilter.Location = new System.Drawing.Point(0, 0);
            this.palFilter.Name = "palFilter";
            this.palFilter.Size = new System.Drawing.Size(200, 125);
            this.palFilter.TabIndex = 0;
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(3, 98);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(125, 19);
            this.txtId.TabIndex = 5;
            this.txtId.TextChanged += new System.EventHandler(this.txtId_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "Element Id";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(3, 61);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(125, 19);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // txtTagName
            // 
            this.txtTagName.Location = new System.Drawing.Point(3, 24);
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.Size = new System.Drawing.Size(125, 19);
            this.txtTagName.TabIndex = 2;
            this.txtTagName.TextChanged += new System.EventHandler(this.txtTagName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "Element Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Element TagName";
            // 
            // proGrid
            // 
            this.proGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proGrid.Location = new System.Drawing.Point(0, 0);
            this.proGrid.Name = "proGrid";
            this.proGrid.Size = new System.Drawing.Size(436, 480);
            this.proGrid.TabIndex = 2;
            // 
            // tvNodeView
            // 
            this.tvNodeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNodeView.Location = new System.Drawing.Point(0, 0);
            this.tvNodeView.Name = "tvNodeView";
            this.tvNodeView.Size = new System.Drawing.Size(200, 355);
            this.tvNodeView.TabIndex = 4;
            // 
            // NodeNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NodeNavigator";
            this.palMain.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.palTreeView.ResumeLayout(false);
            this.palFilter.ResumeLayout(false);
            this.palFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PropertyGrid proGrid;
        private System.Windows.Forms.Panel palTreeView;
        private System.Windows.Forms.Panel palFilter;
        private DOMTreeView tvNodeView;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtTagName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
