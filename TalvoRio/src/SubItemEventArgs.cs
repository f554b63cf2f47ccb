/*
 * Event data carrying a ListViewItem and the index of one of its subitems, both fixed at
 * construction and exposed read-only.
 */
using System;
using System.Windows.Forms;

namespace TalvoRio
{
  [Serializable()]
  public class SubItemEventArgs : EventArgs
  {
    private ListViewItem _item;
    private int _subItemIndex = -1;

    public SubItemEventArgs(ListViewItem item,int subItem)
    {
      _subItemIndex = subItem;
      _item = item;
    }

    public int SubItem { get { return _subItemIndex; } }
    public ListViewItem Item { get { return _item; } }
  }
}
