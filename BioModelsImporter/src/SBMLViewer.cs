/*
 * Renders an SBML document by running it through an XSLT stylesheet from the application resources
 * and showing the resulting HTML. If the transform throws, it shows an HTML-encoded listing of the
 * raw markup instead. GetControl creates the display control lazily: a WebBrowser on .NET,
 * otherwise a multiline monospaced TextBox that shows the HTML string as plain text. Display calls
 * made before GetControl find no control and do nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.IO;
using System.Xml;
using System.Web;

namespace BioModelsImporter
{
    public class SBMLViewer
    {
        Control _control;
        public void DisplayHtml(string html)
        {
            if (_control is WebBrowser)
                ((WebBrowser)_control).DocumentText = html;
            else if (_control is TextBox)//mono
                ((TextBox)_control).Text = html;
        }
        /// <summary>
        /// Compiles the stylesheet and applies it to the source, returning whatever was written to
        /// the StringWriter. When trusted is set, the stylesheet loads with TrustedXslt settings,
        /// which enable the document() function and embedded script, plus an XmlUrlResolver for
        /// external references. Otherwise the default settings leave both off. Exceptions from
        /// loading or transforming propagate to the caller.
        /// </summary>
        internal static string StyleSheetTransform(string stylesheet, string source,bool trusted)
        {
            XsltSettings settings = XsltSettings.TrustedXslt;
            XslCompiledTransform transform = new XslCompiledTransform();
            XmlReader stylesheetReader = new XmlTextReader(new MemoryStream(Encoding.Default.GetBytes(stylesheet)));
            if (trusted)
                transform.Load(stylesheetReader, settings, new XmlUrlResolver());
            else
                transform.Load(stylesheetReader);

            MemoryStream StreamSource = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(source));
            
            StringBuilder output = new StringBuilder();
            StringWriter outputStream = new StringWriter(output); 
            XmlReader XmlIN = XmlReader.Create(StreamSource);
            // Passes no argument list, so the stylesheet runs with its own parameter defaults.
            transform.Transform(XmlIN, null, outputStream);

            return output.ToString();
        }
        public void DisplayXML(string p)
        {
            try
            {
                // Takes the untrusted load path, so the resource stylesheet runs without script or
                // document() access.
                DisplayHtml(StyleSheetTransform(Properties.Resources.Transform, p, false));
            }
            catch (Exception )
            {
                // On any failure the raw markup is HTML-encoded before embedding, so its tags
                // show as text and are not interpreted as HTML in the page.
                DisplayHtml("<html><link href=\"http://styles.example/_styles.css\" rel=\"stylesheet\" type=\"text/css\" /><body><h2>Could not render the SBML completely, so here the encoded version</h2><pre>" + HttpUtility.HtmlEncode(p) + "</pre></body></html>");
            }
        }
        public void DisplayText(string text)
        {
            if (_control is WebBrowser)
                ((WebBrowser)_control).DocumentText = text;
            else if (_control is TextBox)//mono
                ((TextBox)_control).Text = text;
        }
        public Control GetControl()
        {
            if (_control == null)
            {
                if (SBW.HighLevel.IsRunningOnNet)
                {
                    var w = new WebBrowser();
                    w.AllowWebBrowserDrop = false;
                    w.Dock = DockStyle.Fill;
                    w.Location = new System.Drawing.Point(0, 0);
                    w.MinimumSize = new System.Drawing.Size(20, 20);
                    w.Name = "webSBML";
                    w.Size = new System.Drawing.Size(685, 338);
                    w.TabIndex = 0;
                    _control = w;
                }
                else
                {
                    var w = new System.Windows.Forms.TextBox();
                    w.Dock = DockStyle.Fill;
                    w.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    w.Location = new System.Drawing.Point(0, 0);
                    // A MaxLength of 0 removes the TextBox's own character limit, so long SBML
                    // documents are not cut off.
                    w.MaxLength = 0;
                    w.Multiline = true;
                    w.Name = "txtSBML";
                    w.Size = new System.Drawing.Size(685, 338);
                    w.TabIndex = 0;
                    w.ScrollBars = ScrollBars.Both;
                    _control = w;
                }
            }
            return _control;
        }
    }
}
