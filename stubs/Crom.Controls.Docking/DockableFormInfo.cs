// Stand-in for the Crom.Controls.Docking library, which no package registry serves. It was
// written from the program's calls only and offers just the members the program uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    /// <summary>
    /// Sides of a DockContainer that a hosted form may be docked to. The values are flags, so
    /// several sides can be allowed at once. Right is 8.
    /// </summary>
    [Flags]
    public enum zAllowedDock
    {
        None = 0,
        Left = 1,
        Top = 2,
        Bottom = 4,
        Right = 8,
        Fill = 16,
        All = Left | Top | Bottom | Right | Fill
    }

    /// <summary>
    /// Where a docked form goes among the forms already docked. Outer puts it at the edge of the
    /// container, Inner next to the content in the middle.
    /// </summary>
    public enum zDockMode
    {
        None = 0,
        Outer = 1,
        Inner = 2
    }

    /// <summary>
    /// One form hosted by a DockContainer: the form, its identifier, where it may go and where it
    /// is. DockContainer.Add creates it; the other DockContainer methods take it.
    /// </summary>
    public class DockableFormInfo
    {
        /// <summary>
        /// Panel that holds the caption strip and the form while the form is docked.
        /// </summary>
        internal Panel HostPanel;

        /// <summary>
        /// Splitter beside the host panel. Dragging it resizes the panel.
        /// </summary>
        internal Splitter HostSplitter;

        /// <summary>
        /// Narrow strip shown instead of the panel while the form is auto-hidden.
        /// </summary>
        internal AutoHideTab Tab;

        /// <summary>
        /// Caption strip label showing the form's text.
        /// </summary>
        internal Label CaptionLabel;

        /// <summary>
        /// Caption strip button that switches auto-hide.
        /// </summary>
        internal CaptionButton PinButton;

        /// <summary>
        /// Size of the panel while it is shown: the width counts when it is docked left or right,
        /// the height when top or bottom. It starts as the form's size and follows the splitter.
        /// </summary>
        internal Size PanelSize;

        internal DockableFormInfo(Form form, zAllowedDock allowedDock, Guid id)
        {
            this.DockableForm = form;
            this.AllowedDock = allowedDock;
            this.Id = id;
            this.Dock = DockStyle.None;
            this.DockMode = zDockMode.None;
        }

        /// <summary>
        /// The hosted form.
        /// </summary>
        public Form DockableForm { get; private set; }

        /// <summary>
        /// Identifier given to DockContainer.Add.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Sides the form may be docked to.
        /// </summary>
        public zAllowedDock AllowedDock { get; private set; }

        /// <summary>
        /// Side the form is docked to, or None before the first DockForm.
        /// </summary>
        public DockStyle Dock { get; internal set; }

        /// <summary>
        /// Mode given to the last DockForm.
        /// </summary>
        public zDockMode DockMode { get; internal set; }

        /// <summary>
        /// True while the form is docked and not closed.
        /// </summary>
        public bool IsDocked { get; internal set; }

        /// <summary>
        /// True while the form is auto-hidden: only a tab shows at its side.
        /// </summary>
        public bool IsAutoHide { get; internal set; }
    }

    /// <summary>
    /// Data of DockContainer.FormClosing. Setting Cancel keeps the form docked.
    /// </summary>
    public class DockableFormClosingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Builds the arguments for the given hosted form. Cancel starts false.
        /// </summary>
        public DockableFormClosingEventArgs(DockableFormInfo formInfo)
        {
            this.FormInfo = formInfo;
        }

        /// <summary>
        /// The hosted form being closed.
        /// </summary>
        public DockableFormInfo FormInfo { get; private set; }

        /// <summary>
        /// The form being closed.
        /// </summary>
        public Form Form
        {
            get
            {
                return this.FormInfo.DockableForm;
            }
        }
    }
}
