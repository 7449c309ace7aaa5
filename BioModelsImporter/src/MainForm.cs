/*
 * Runs a search window over the BioModels service through the shared BioModels.Instance. A search
 * fills the model list, and the selected SimpleModel then drives both the detail and SBML views
 * and the Save button. Saving fetches the SBML again by the model's Id through GetSBML instead of
 * reusing the SBML already on display. Every service call is wrapped so that a failure only
 * changes the status label's text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OntologyStorage;

namespace BioModelsImporter
{
    /// <summary>
    /// The importer's main window: searches the BioModels repository, shows the selected model's
    /// details and SBML, and saves its SBML to a file. The model cache is saved on close.
    /// </summary>
    public class MainForm : Form
    {
        ComboBox cmbSearchType = new ComboBox();
        TextBox txtSearch = new TextBox();
        Button btnSearch = new Button();
        Button btnSave = new Button();
        ListBox lstModels = new ListBox();
        Label lblStatus = new Label();
        RichViewer details = new RichViewer();
        SBMLViewer sbmlViewer = new SBMLViewer();

        public MainForm()
        {
            Text = "BioModels Importer";
            Size = new System.Drawing.Size(900, 600);

            cmbSearchType.Name = "cmbSearchType";
            cmbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            // SelectedIndex 0 below needs SearchTypes to hold at least one entry, and the search
            // later passes the chosen entry back as a string.
            cmbSearchType.Items.AddRange(BioModels.SearchTypes);
            cmbSearchType.SelectedIndex = 0;
            cmbSearchType.Width = 120;
            txtSearch.Name = "txtSearch";
            txtSearch.Width = 300;
            btnSearch.Name = "btnSearch";
            btnSearch.Text = "Search";
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save SBML...";
            btnSave.Width = 100;
            btnSave.Click += new EventHandler(btnSave_Click);
            var toolbar = new FlowLayoutPanel();
            toolbar.Dock = DockStyle.Top;
            toolbar.Height = 32;
            toolbar.Controls.AddRange(new Control[] { cmbSearchType, txtSearch, btnSearch, btnSave });

            lstModels.Name = "lstModels";
            lstModels.Dock = DockStyle.Fill;
            lstModels.SelectedIndexChanged += new EventHandler(lstModels_SelectedIndexChanged);
            lblStatus.Name = "lblStatus";
            lblStatus.Dock = DockStyle.Bottom;

            var views = new SplitContainer();
            views.Dock = DockStyle.Fill;
            views.Orientation = Orientation.Horizontal;
            views.Panel1.Controls.Add(details.GetControl());
            views.Panel2.Controls.Add(sbmlViewer.GetControl());
            var main = new SplitContainer();
            main.Dock = DockStyle.Fill;
            main.Panel1.Controls.Add(lstModels);
            main.Panel2.Controls.Add(views);

            // The fill-docked split is added before the toolbar and the status label so that it is
            // laid out last and takes only the space those two leave.
            Controls.Add(main);
            Controls.Add(toolbar);
            Controls.Add(lblStatus);
            // Pressing Enter in the search box runs the search.
            AcceptButton = btnSearch;
            FormClosing += delegate { BioModels.Instance.Save(); };
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            // The list is cleared before the call, so a failed search leaves it empty with the
            // error in the status label.
            lstModels.Items.Clear();
            try
            {
                // Ids the service lists but cannot resolve come back as null and are skipped.
                foreach (SimpleModel model in BioModels.Instance.GetModels((string)cmbSearchType.SelectedItem, txtSearch.Text.Trim()))
                {
                    if (model != null)
                        lstModels.Items.Add(model);
                }
                // The count is taken after null entries were skipped, so it is the number of
                // models shown, not the number of ids returned.
                lblStatus.Text = lstModels.Items.Count + " model(s) found.";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "The search failed: " + ex.Message;
            }
        }

        void lstModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            SimpleModel model = lstModels.SelectedItem as SimpleModel;
            if (model == null)
                return;
            // On .NET the details are HTML with a PubMed link built from the publication id;
            // otherwise the same four fields are shown as plain text.
            if (SBW.HighLevel.IsRunningOnNet)
                details.DisplayHtml(string.Format("<html><body><h2>{0}</h2><p>Id: {1}</p><p>Publication: <a href=\"http://www.ncbi.nlm.nih.gov/pubmed/{2}\">{2}</a></p><p>Last changed: {3}</p></body></html>",
                    System.Web.HttpUtility.HtmlEncode(model.Name), model.Id, model.PublicationId, model.LastModificationDateString));
            else
                details.DisplayText(string.Format("{0}\nId: {1}\nPublication: {2}\nLast changed: {3}", model.Name, model.Id, model.PublicationId, model.LastModificationDateString));
            // The details are already on screen before this point, so if the SBML cannot be read
            // only the SBML view and the status label are affected.
            try
            {
                sbmlViewer.DisplayXML(model.SBML);
                lblStatus.Text = model.Id;
            }
            catch (Exception ex)
            {
                lblStatus.Text = "The SBML could not be fetched: " + ex.Message;
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (lstModels.SelectedItem == null)
            {
                lblStatus.Text = "Select a model first.";
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "SBML files (*.xml)|*.xml|All files (*.*)|*.*";
                // The suggested file name is the model's Id, for example an Id of X gives X.xml.
                dialog.FileName = ((SimpleModel)lstModels.SelectedItem).Id + ".xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveSBML(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the selected model's SBML to the file.
        /// </summary>
        internal void SaveSBML(string fileName)
        {
            try
            {
                // Expects a model to be selected; btnSave_Click checks this before opening the
                // dialog that leads here.
                File.WriteAllText(fileName, BioModels.Instance.GetSBML(((SimpleModel)lstModels.SelectedItem).Id));
                lblStatus.Text = "Saved " + fileName;
            }
            catch (Exception ex)
            {
                lblStatus.Text = "The SBML could not be saved: " + ex.Message;
            }
        }
    }
}
