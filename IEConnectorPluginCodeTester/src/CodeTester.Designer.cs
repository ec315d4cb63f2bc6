namespace IE_Connector.Plugin.CodeTester
{
    partial class CodeTester
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.richTxtScript = new System.Windows.Forms.RichTextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnAttachScript = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAttachCss = new System.Windows.Forms.Button();
            this.richTxtCss = new System.Windows.Forms.RichTextBox();
            this.palMain.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.groupBox3);
            this.palMain.Controls.Add(this.groupBox2);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel9);
            this.groupBox3.Controls.Add(this.panel8);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 175);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(640, 305);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Javascript Attach";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.richTxtScript);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 15);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(634, 259);
            this.panel9.TabIndex = 5;
            // 
            // richTxtScript
            // 
            this.richTxtScript.AcceptsTab = true;
            this.richTxtScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTxtScript.Location = new System.Drawing.Point(0, 0);
            this.richTxtScript.Name = "richTxtScript";
            this.richTxtScript.Size = new System.Drawing.Size(634, 259);
            this.richTxtScript.TabIndex = 3;
            this.richTxtScript.Text = "alert(document.body.outerHTML);";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnAttachScript);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(3, 274);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(634, 28);
            this.panel8.TabIndex = 4;
            // 
            // btnAttachScript
            // 
            this.btnAttachScript.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAttachScript.Location = new System.Drawing.Point(0, 5);
            this.btnAttachScript.Name = "btnAttachScript";
            this.btnAttachScript.Size = new System.Drawing.Size(634, 23);
            this.btnAttachScript.TabIndex = 4;
            this.btnAttachScript.Text = "Attach";
            this.btnAttachScript.UseVisualStyleBackColor = true;
            this.btnAttachScript.Click += new System.EventHandler(this.btnAttachScript_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnAttachCss);
            this.groupBox2.Controls.Add(this.richTxtCss);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(640, 175);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Css Attach";
            // 
            // btnAttachCss
            // 
            this.btnAttachCss.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAttachCss.Location = new System.Drawing.Point(3, 149);
            this.btnAttachCss.Name = "btnAttachCss";
            this.btnAttachCss.Size = new System.Drawing.Size(634, 23);
            this.btnAttachCss.TabIndex = 3;
            this.btnAttachCss.Text = "Attach";
            this.btnAttachCss.UseVisualStyleBackColor = true;
            this.btnAttachCss.Click += new System.EventHandler(this.btnAttachCss_Click);
            // 
            // richTxtCss
            // 
            this.richTxtCss.AcceptsTab = true;
            this.richTxtCss.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTxtCss.Location = new System.Drawing.Point(3, 15);
            this.richTxtCss.Name = "richTxtCss";
            this.richTxtCss.Size = new System.Drawing.Size(634, 130);
            this.richTxtCss.TabIndex = 2;
            this.richTxtCss.Text = "body\n{\n    background-color:red;\n}";
            // 
            // CodeTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CodeTester";
            this.palMain.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.RichTextBox richTxtScript;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnAttachScript;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnAttachCss;
        private System.Windows.Forms.RichTextBox richTxtCss;
    }
}
