/*
 * Orders menu items alphabetically by their Text, using String.CompareTo, which compares with the
 * current culture's rules rather than ordinally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melridex.Main.Desktop.Common
{
    internal sealed class ToolStripMenuItemComparer : IComparer<ToolStripMenuItem>
    {
        #region IComparer<ToolStripMenuItem> Members

        public int Compare(ToolStripMenuItem x, ToolStripMenuItem y)
        {
            return x.Text.CompareTo(y.Text);
        }

        #endregion
    }
}
