/*
 * A user control that fills itself with the palMain panel and ties that panel's visibility to the
 * page in an attached IE window. AttachIE stores the proxy and subscribes to the window's onload
 * and onunload events. On load the panel is shown and then the IE_Doc_Load hook runs; on unload
 * the IE_Doc_UnLoad hook runs and then the panel is hidden. Derived workers override these hooks
 * and WorkerSelected, and can listen to FormClosing, which the host raises through OnFormClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mshtml;


namespace IE_Connector.Lib
{
    public class ConnectedWorker : UserControl
    {
        //单纯的通过public的Property给派生类会暴露IE_Proxy的所有成员和方法给外部共有代码
        // 这可能不是编写动态dll的初衷。
        protected IE_Proxy ieProxy { get { return m_ieProxy; } }

        /// <summary>
        /// Returns an empty string unless a derived worker overrides it.
        /// </summary>
        public virtual string WorkerId { get { return string.Empty; } }


        private Font m_msgFont;
        private StringFormat m_msgFormat;
        private IE_Proxy m_ieProxy;

        private IContainer components;
        protected Panel palMain;

        protected event EventHandler FormClosing;

        public ConnectedWorker()
        {
            InitializeComponent();

            // InitWorker reads this.Font, so it runs after the designer setup.
            InitWorker();
        }

        private void InitWorker()
        {
            // Keeps the control's font family but fixes the size at 15 points, bold.
            m_msgFont = new Font(this.Font.FontFamily, 15.0F, FontStyle.Bold);
            m_msgFormat = new System.Drawing.StringFormat();
            m_msgFormat.Alignment = System.Drawing.StringAlignment.Center;
            m_msgFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // NoClip lets the message draw past ClientRectangle when it doesn't fit.
            m_msgFormat.FormatFlags = StringFormatFlags.NoClip;
        }
 
        /// <summary>
        /// The window must implement HTMLWindowEvents2_Event. If it doesn't, the cast yields null
        /// and the subscription throws. Each call adds another pair of handlers.
        /// </summary>
        public void AttachIE(IE_Proxy proxy)
        {
            m_ieProxy = proxy;

            HTMLWindowEvents2_Event winEvents = proxy.HtmlWin2 as HTMLWindowEvents2_Event;
            winEvents.onload += new HTMLWindowEvents2_onloadEventHandler(ie_onload);
            winEvents.onunload += new HTMLWindowEvents2_onunloadEventHandler(ie_onunload);
        }

        /// <summary>
        /// The host calls this to pass its closing to derived workers. With no subscribers nothing
        /// happens.
        /// </summary>
        public void OnFormClosing()
        {
            if (FormClosing != null)
                FormClosing(this, EventArgs.Empty);
        }

        public virtual void WorkerSelected()
        {

        }

        protected virtual void IE_Doc_Load()
        {
 
        }

        protected virtual void IE_Doc_UnLoad()
        {
 
        }

        private void ie_onload(IHTMLEventObj pEvtObj)
        {
            // The panel is shown before the hook runs, so derived code sees it visible.
            palMain.Show();
            IE_Doc_Load();
        }

        private void ie_onunload(IHTMLEventObj pEvtObj)
        {
            // This reverses the load order: the hook runs while the panel is still visible.
            IE_Doc_UnLoad();
            palMain.Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // palMain is docked to fill the control, so this text is seen only while the panel is
            // hidden.
            e.Graphics.DrawString("Waiting for the IE document loaded ......", m_msgFont,
                                    Brushes.Black, this.ClientRectangle, m_msgFormat);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Both objects are created in the constructor, so they are non-null here.
                m_msgFont.Dispose();
                m_msgFormat.Dispose();

                // The IE window outlives this worker, so its page events must let go of it.
                if (m_ieProxy != null)
                {
                    HTMLWindowEvents2_Event winEvents = m_ieProxy.HtmlWin2 as HTMLWindowEvents2_Event;
                    // Removing a freshly built delegate works because removal matches on target
                    // and method, not on the instance.
                    winEvents.onload -= new HTMLWindowEvents2_onloadEventHandler(ie_onload);
                    winEvents.onunload -= new HTMLWindowEvents2_onunloadEventHandler(ie_onunload);
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.palMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMain.Location = new System.Drawing.Point(0, 0);
            this.palMain.Name = "palMain";
            this.palMain.Size = new System.Drawing.Size(640, 480);
            this.palMain.TabIndex = 0;
            // 
            // ConnectedWorker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.palMain);
            this.Name = "ConnectedWorker";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }
    }
}
