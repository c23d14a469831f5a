/*
 * Shows a caption docked on the left with a thin sunken line along the bottom edge, and exposes
 * the caption text through Title.
 */
using System.Windows.Forms;

namespace Melridex.Main.Desktop.Controls
{
    public partial class SeparatorLabel : UserControl
    {
        public SeparatorLabel()
        {
            InitializeComponent();
        }

        #region PROPERTIES

        /// <summary>
        /// Reads and writes the caption label directly, so a new value is shown at once.
        /// </summary>
        public string Title
        {
            get
            {
                return lbl.Text;
            }
            set
            {
                lbl.Text = value;
            }
        }
        #endregion
    }
}
