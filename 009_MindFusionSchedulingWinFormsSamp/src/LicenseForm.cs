/*
 * Shows a fixed license notice in a dialog. The constructor builds the controls, then loads a
 * hard-coded HTML page into the browser control through DocumentText, so nothing is fetched from
 * disk or the network. Dispose releases the component container before handing off to the base
 * form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MindFusion.Scheduling.WinForms.Samples.CS.ICalendarFormat
{
    public class LicenseForm : Form
    {
        /// <summary>
        /// Container for non-control components; it is released in Dispose only when it is not
        /// null.
        /// </summary>
        private IContainer components;
        private WebBrowser webBrowser1;
        /// <summary>
        /// Displays the license page; InitializeComponent turns off navigation, the context menu
        /// and script error dialogs, so the text stays static and read-only.
        /// </summary>
        private WebBrowser browser;
        
        public LicenseForm()
        {
            // Must run before DocumentText is set, because it is what creates browser; reversing
            // the two lines would dereference a null field.
            this.InitializeComponent();
            // The HTML uses <br /> tags to keep the notice's line breaks, and &lt; and &gt; so the
            // angle brackets show as text instead of being parsed as a tag.
            this.browser.DocumentText =
                "<html><body bgcolor='#ffffee' style='" +
                    "font-family: Courier New; font-size: 10pt; " +
                    "margin: 4pt; cursor: default;'>" +
                "The DDay.iCal library, its documentation, and its source code" +
                "<br />are Copyright © 2007 Jordan Blake &lt;jordan.blake@mail.example&gt;." +
                "<br />All rights reserved." +
                "<br /><br />" +
                "Redistribution and use in source and binary forms, with or" +
                "<br />without modification, are permitted provided that the following" +
                "<br />conditions are met:" +
                "<br /><ul>" +
                "<li>Redistributions of source code must retain the above" +
                "<br />copyright notice, this list of conditions and the" +
                "<br />following disclaimer.</li>" +
                "<li>Redistributions in binary form must reproduce the above" +
                "<br />copyright notice, this list of conditions and the" +
                "<br />following disclaimer in the documentation and/or other" +
                "<br />materials provided with the distribution.</li>" +
                "<li>Neither the name \"DDay.iCal\" nor the names of" +
                "<br />its contributors may be used to endorse or promote" +
                "<br />products derived from this software without specific" +
                "<br />prior written permission.</li>" +
                "</ul>" +
                "THIS SOFTWARE IS PROVIDED BY THE COPYRIGHT HOLDERS AND" +
                "<br />CONTRIBUTORS \"AS IS\" AND ANY EXPRESS OR IMPLIED WARRANTIES," +
                "<br />INCLUDING, BUT NOT LIMITED TO, THE IMPLIED WARRANTIES OF" +
                "<br />MERCHANTABILITY AND FITNESS FOR A PARTICULAR PURPOSE ARE" +
                "<br />DISCLAIMED. IN NO EVENT SHALL THE COPYRIGHT OWNER OR" +
                "<br />CONTRIBUTORS BE LIABLE FOR ANY DIRECT, INDIRECT, INCIDENTAL," +
                "<br />SPECIAL, EXEMPLARY, OR CONSEQUENTIAL DAMAGES (INCLUDING, BUT" +
                "<br />NOT LIMITED TO, PROCUREMENT OF SUBSTITUTE GOODS OR SERVICES;" +
                "<br />LOSS OF USE, DATA, OR PROFITS; OR BUSINESS INTERRUPTION)" +
                "<br />HOWEVER CAUSED AND ON ANY THEORY OF LIABILITY, WHETHER IN" +
                "<br />CONTRACT, STRICT LIABILITY, OR TORT (INCLUDING NEGLIGENCE OR" +
                "<br />OTHERWISE) ARISING IN ANY WAY OUT OF THE USE OF THIS SOFTWARE," +
                "<br />EVEN IF ADVISED OF THE POSSIBILITY OF SUCH DAMAGE." +
                "<br />" +
                "</body></html>";
        }

        /// <summary>
        /// The disposing flag is true for an explicit Dispose call and false during finalization;
        /// only the explicit path touches other managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs in both cases so the base form still releases its controls and window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both browsers fill the client area, and browser is added first, so it sits on top in
        /// z-order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseForm));
            this.webBrowser1 = new WebBrowser();
            this.browser = new WebBrowser();
            this.SuspendLayout();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(552, 453);
            this.webBrowser1.TabIndex = 0;
            this.browser.AllowNavigation = false;
            this.browser.Dock = DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new Point(0, 0);
            this.browser.MinimumSize = new Size(20, 20);
            this.browser.Name = "browser";
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.Size = new Size(552, 453);
            this.browser.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(552, 453);
            this.Controls.Add(this.browser);
            this.Controls.Add(this.webBrowser1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "LicenseForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DDay.iCal License";
            this.ResumeLayout(false);
        }
    }
}
