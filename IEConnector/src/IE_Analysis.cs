/*
 * Hosts one tab per plugin worker for a single attached Internet Explorer window. The caller sets
 * IE_Proxy and then calls InitAnalysis. That method asks PluginManager for each configured plugin
 * and its ConnectedWorker, gives the worker the proxy and docks it in its own tab. Workers are
 * found again only as the sole control of a tab page, which is how selection and closing reach
 * them. The window closes itself when the IE window quits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IE_Connector.Lib;
using IE_Connector.Plugin;


namespace IE_Connector
{
    public class IE_Analysis : Form
    {
        IE_Proxy m_ieProxy;
        internal IE_Proxy IE_Proxy
        {
            get { return m_ieProxy; }
            set { m_ieProxy = value; }
        }

        PluginManager m_pManager;

        private IContainer components = null;
        private TabControl tabCtlMain;

        public IE_Analysis()
        {
            InitializeComponent();

            m_pManager = new PluginManager();
        }

        internal void InitAnalysis()
        {
            // IE ........
            m_ieProxy.OnIEQuit += new EventHandler(m_ieProxy_OnIEQuit);

            // Config ........
            List<PluginInfo> pluginList = Config.Plugins;
            // With no plugin list the window shows no tabs, but the quit handler is already
            // attached.
            if (pluginList == null)
                return;

            TabPage defaultTabPage = null;

            foreach (PluginInfo pi in pluginList)
            {
                PlugableObject pObj = m_pManager.AcquirePlugin(pi, null);
                // A plugin that cannot be loaded, or that yields no worker, is skipped without a
                // tab, so the remaining plugins still appear.
                if (pObj == null)
                    continue;

                ConnectedWorker worker = pObj.AcquireWorker();
                if (worker == null)
                    continue;

                // App. Worker.....
                worker.AttachIE(m_ieProxy);

                TabPage workerTabPage = new TabPage(worker.WorkerId);
                tabCtlMain.Controls.Add(workerTabPage);
                
                workerTabPage.Controls.Add(worker);
                worker.Dock = DockStyle.Fill;

                if (defaultTabPage == null)
                    defaultTabPage = workerTabPage;
            }

            // Default Tab Page;
            if (defaultTabPage != null)
                SelectTabPage(defaultTabPage);
        }

        private void SelectTabPage(TabPage tPage)
        {
            if (tPage.Controls.Count != 1)
                return;

            ConnectedWorker worker = tPage.Controls[0] as ConnectedWorker;
            if (worker == null)
                return;

            worker.WorkerSelected();
        }

        private void tabCtlMain_Selected(object sender, TabControlEventArgs e)
        {
            SelectTabPage(e.TabPage);
        }

        private void m_ieProxy_OnIEQuit(object sender, System.EventArgs e)
        {
            this.Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Save Setting ..
            foreach (TabPage tPage in tabCtlMain.Controls)
            {
                if (tPage.Controls.Count == 1)
                {
                    ConnectedWorker worker = tPage.Controls[0] as ConnectedWorker;
                    if (worker != null)
                        worker.OnFormClosing();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Closed by hand before IE quits: the proxy must not keep this window alive.
            if (disposing && m_ieProxy != null)
                m_ieProxy.OnIEQuit -= new EventHandler(m_ieProxy_OnIEQuit);

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tabCtlMain = new System.Windows.Forms.TabControl();
            SuspendLayout();
            // 
            // tabCtlMain
            // 
            tabCtlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tabCtlMain.Location = new System.Drawing.Point(0, 0);
            tabCtlMain.Name = "tabCtlMain";
            tabCtlMain.SelectedIndex = 0;
            tabCtlMain.Size = new System.Drawing.Size(632, 446);
            tabCtlMain.TabIndex = 0;
            tabCtlMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabCtlMain_Selected);
            // 
            // IE_Analysis
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(632, 446);
            Controls.Add(tabCtlMain);
            MinimumSize = new System.Drawing.Size(640, 480);
            Name = "IE_Analysis";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "IE Analysis";
            ResumeLayout(false);

        }
    }

}
