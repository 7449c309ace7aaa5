// Stand-in for the DevExpress XtraEditors progress bar (a commercial control library that cannot
// be had): a plain Windows Forms progress bar showing Position (0..100). The look settings the
// designer makes on Properties are kept but change nothing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new Repository.RepositoryItemProgressBar();
        }

        public Repository.RepositoryItemProgressBar Properties { get; private set; }

        public int Position
        {
            get { return Value; }
            set { Value = System.Math.Max(Minimum, System.Math.Min(Maximum, value)); }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : ISupportInitialize
    {
        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();
        public Utils.AppearanceObject AppearanceFocused { get; } = new Utils.AppearanceObject();
        public Utils.AppearanceObject AppearanceReadOnly { get; } = new Utils.AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public Controls.BorderStyles BorderStyle { get; set; }
        public Controls.ProgressViewStyle ProgressViewStyle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public bool ShowTitle { get; set; }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub; in DevExpress the pair brackets the
        /// property settings the designer makes, and those settings take effect at EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { HotFlat }

    public enum ProgressViewStyle { Solid }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color ForeColor2 { get; set; }
    }
}
