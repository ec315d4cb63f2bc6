/*
 * Shows the Internet Explorer windows as IE_Proxy items in a drop-down list and, on Connect, opens
 * an IE_Analysis window for the chosen one. The list is bound through DataSource as a
 * List<IE_Proxy>. The handlers below edit that same list and rebind it, so the shown entries
 * follow page loads and closed windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SHDocVw;
using mshtml;

using IE_Connector.Lib;

namespace IE_Connector
{
    public partial class IE_Selector : Form
    {
        const string IE_APP = "iexplore";

        private IContainer components = null;
        private ComboBox combIEList;
        private Button btnRefresh;
        private Button btnConnect;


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
            combIEList = new System.Windows.Forms.ComboBox();
            btnRefresh = new System.Windows.Forms.Button();
            btnConnect = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // combIEList
            // 
            combIEList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            combIEList.FormattingEnabled = true;
            combIEList.Location = new System.Drawing.Point(12, 9);
            combIEList.Name = "combIEList";
            combIEList.Size = new System.Drawing.Size(519, 20);
            combIEList.TabIndex = 0;
            // 
            // btnRefresh
            // 
            btnRefresh.Location = new System.Drawing.Point(537, 8);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(75, 23);
            btnRefresh.TabIndex = 1;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnConnect
            // 
            btnConnect.Location = new System.Drawing.Point(237, 35);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new System.Drawing.Size(148, 23);
            btnConnect.TabIndex = 2;
            btnConnect.Text = "Connect";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // IE_Selector
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(622, 64);
            Controls.Add(btnConnect);
            Controls.Add(btnRefresh);
            Controls.Add(combIEList);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IE_Selector";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "IE Selector";
            ResumeLayout(false);

        }

        /// <summary>
        /// Fills the list at once so the selector opens with entries; the Refresh button repeats
        /// the same call.
        /// </summary>
        public IE_Selector()
        {
            InitializeComponent();

            RefreshIE();
        }

        private void RefreshIE()
        {
            List<IE_Proxy> proxies = new List<IE_Proxy>();

            foreach (InternetExplorer ie in new ShellWindows())
            {
                if (!Path.GetFileNameWithoutExtension(ie.FullName).ToLower().Equals(IE_APP))
                    continue;

                IE_Proxy proxy = new IE_Proxy(ie);
                proxy.OnIEQuit += new EventHandler(proxy_OnIEQuit);
                ((HTMLWindowEvents2_Event)proxy.HtmlWin2).onload += new HTMLWindowEvents2_onloadEventHandler(ie_doc_onload);

                proxies.Add(proxy);
            }

            combIEList.DataSource = proxies;
        }

        private void ie_doc_onload(IHTMLEventObj pEvtObj)
        {
            List<IE_Proxy> proxies = combIEList.DataSource as List<IE_Proxy>;

            // Assigning the same list again would leave the box unchanged, so clearing it first
            // forces the control to re-read the text of every item.
            combIEList.DataSource = null;
            combIEList.DataSource = proxies;
        }

        private void proxy_OnIEQuit(object sender, System.EventArgs e)
        {
            if (combIEList.DataSource == null)
                return;

            List<IE_Proxy> proxies = combIEList.DataSource as List<IE_Proxy>;

            IE_Proxy proxy = sender as IE_Proxy;
            if (proxies.Contains(proxy))
            {
                // The list is edited in place and then rebound the same way, so the closed window
                // drops out of the choices.
                proxies.Remove(proxy);

                combIEList.DataSource = null;
                combIEList.DataSource = proxies;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshIE();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            IE_Proxy ieProxy = combIEList.SelectedItem as IE_Proxy;
            if (ieProxy == null)
            {
                MessageBox.Show("Select IE Window First !!!");
                return;
            }

            IE_Analysis analysis = new IE_Analysis();
            analysis.Text = ieProxy.HtmlDoc2.title;
            // The proxy must be set before InitAnalysis, which subscribes to its quit event and
            // hands it to every plugin worker.
            analysis.IE_Proxy = ieProxy;
            analysis.InitAnalysis();

            analysis.Show();
        }


    }
}
