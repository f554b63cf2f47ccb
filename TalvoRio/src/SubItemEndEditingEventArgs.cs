using System;
using System.Windows.Forms;

namespace TalvoRio
{
    /// <summary>
    /// Raised when the in-place editor of a list view cell is closed and its text written back.
    /// </summary>
    [Serializable()]
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        /// <summary>
        /// Constructor setting the edited item and the index of the edited sub-item.
        /// </summary>
        /// <param name="item">The edited row</param>
        /// <param name="subItem">The index of the edited column</param>
        public SubItemEndEditingEventArgs(ListViewItem item, int subItem)
            : base(item, subItem)
        {
        }
    }
}
