/*
 * Declares three event delegate signatures, each taking the sender object and a matching
 * event-arguments type.
 */
using System.Windows.Forms;

namespace TalvoRio
{
    public delegate void CoordinateSystemChangedEventHandler(object sender, CoordinateSystemArgs e);
    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);
}
