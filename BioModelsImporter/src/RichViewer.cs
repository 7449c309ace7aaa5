/*
 * Shows HTML or plain text in a control chosen by platform: a WebBrowser when SBW reports running
 * on .NET, otherwise a RichTextBox that shows the string as raw text. GetControl must be called
 * first, since it creates the control lazily; until then both display methods match neither branch
 * and do nothing. On .NET, links clicked inside the page open in the system's default handler
 * rather than in the embedded browser.
 */
using System;
using System.Windows.Forms;

namespace BioModelsImporter
{
    public class RichViewer
    {
        /// <summary>
        /// Set once by GetControl and reused on every later call; while it is null, DisplayHtml and
        /// DisplayText have no effect.
        /// </summary>
        Control _control;
        public void DisplayHtml(string html)
        {
            if (_control is WebBrowser)
                ((WebBrowser)_control).DocumentText = html;
            else if (_control is RichTextBox)//mono
                ((RichTextBox)_control).Text = html;
        }
        public void DisplayText(string text)
        {
                if (_control is WebBrowser)
                    ((WebBrowser)_control).DocumentText = text;
                else if (_control is RichTextBox)//mono
                    ((RichTextBox)_control).Text = text;
        }
        /// <summary>
        /// Builds the control only on the first call and hands back that same instance afterwards,
        /// so the caller can add it to a form once.
        /// </summary>
        public Control GetControl()
        {
            if(_control== null)
            {
                if (SBW.HighLevel.IsRunningOnNet)
                {
                    var w = new WebBrowser();
                    w.AllowWebBrowserDrop = false;
                    w.Dock = DockStyle.Fill;
                    w.Location = new System.Drawing.Point(259, 54);
                    w.MinimumSize = new System.Drawing.Size(20, 20);
                    w.Name = "webBrowser1";
                    w.ScriptErrorsSuppressed = true;
                    w.Size = new System.Drawing.Size(185, 324);
                    w.TabIndex = 3;
                    w.WebBrowserShortcutsEnabled = false;
                    w.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);
                    _control = w;
                }
                else
                {
                    //mono
                    RichTextBox tb = new RichTextBox();
                    tb.BorderStyle = BorderStyle.None;
                    tb.Dock = System.Windows.Forms.DockStyle.Fill;
                    tb.Location = new System.Drawing.Point(259, 54);
                    tb.Name = "richTextBox1";
                    tb.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
                    tb.Size = new System.Drawing.Size(185, 324);
                    tb.TabIndex = 2;
                    tb.Text = "";
                    _control = tb;
                }
            }
            return _control;
        }
        /// <summary>
        /// Setting DocumentText loads about:blank, whose AbsolutePath is "blank", so that
        /// navigation is let through. Every other navigation is cancelled. Absolute http, https or
        /// mailto targets are first passed to Process.Start to open outside the viewer, and any
        /// failure to start them is ignored.
        /// </summary>
        private void webBrowser1_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.AbsolutePath != "blank")
            {
                if (e.Url.IsAbsoluteUri &&
                    (e.Url.Scheme == Uri.UriSchemeHttp ||
                     e.Url.Scheme == Uri.UriSchemeHttps ||
                     e.Url.Scheme == Uri.UriSchemeMailto))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
                    }
                    catch (Exception)
                    {
                    }
                }
                e.Cancel = true;
            }
        }
    }
}
