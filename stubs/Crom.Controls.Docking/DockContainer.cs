// Stand-in for the Crom.Controls.Docking library, which no package registry serves. It was
// written from the program's calls only and offers just the members the program uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    /// <summary>
    /// Control that hosts forms docked at its sides, each in a panel with a caption strip and a
    /// splitter. The controls the caller adds itself (docked Fill, for instance) take the space
    /// that the docked forms leave.
    /// </summary>
    public class DockContainer : Control
    {
        private const int TAB_THICKNESS = 22;
        private const int CAPTION_HEIGHT = 20;
        private const int MIN_EXTENT = 60;

        /// <summary>
        /// Hosted forms, the outermost first.
        /// </summary>
        private readonly List<DockableFormInfo> infos = new List<DockableFormInfo>();

        /// <summary>
        /// Controls this container made itself. Any other child added is the caller's content.
        /// </summary>
        private readonly HashSet<Control> parts = new HashSet<Control>();

        /// <summary>
        /// Watches the mouse while an auto-hidden form is slid out.
        /// </summary>
        private readonly Timer slideTimer;

        /// <summary>
        /// The auto-hidden form shown over the content now, or null.
        /// </summary>
        private DockableFormInfo slidOut;

        /// <summary>
        /// Timer ticks the mouse has spent away from the slid-out form.
        /// </summary>
        private int ticksOutside;

        /// <summary>
        /// Raised when the user closes a docked form with its caption's close button. The form
        /// stays docked when a handler sets Cancel; otherwise it is hidden.
        /// </summary>
        public event EventHandler<DockableFormClosingEventArgs> FormClosing;

        /// <summary>
        /// Constructor
        /// </summary>
        public DockContainer()
        {
            this.slideTimer = new Timer();
            this.slideTimer.Interval = 250;
            this.slideTimer.Tick += new EventHandler(this.slideTimer_Tick);
        }

        /// <summary>
        /// Takes a form in, not yet shown: it becomes a child without border of a panel of this
        /// container. DockForm shows it. Adding the same form again returns its first info.
        /// </summary>
        public DockableFormInfo Add(Form form, zAllowedDock allowedDock, Guid identifier)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }
            foreach (DockableFormInfo known in this.infos)
            {
                if (known.DockableForm == form)
                {
                    return known;
                }
            }

            DockableFormInfo info = new DockableFormInfo(form, allowedDock, identifier);
            info.PanelSize = new Size(Math.Max(form.Width, MIN_EXTENT),
                Math.Max(form.Height, MIN_EXTENT));

            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                // A close asked of the form itself goes the way of the caption's close button,
                // so the form is hidden, never disposed, by it.
                if (e.CloseReason == CloseReason.UserClosing && info.IsDocked)
                {
                    e.Cancel = true;
                    this.CloseForm(info);
                }
            };

            info.CaptionLabel = new Label();
            info.CaptionLabel.Dock = DockStyle.Fill;
            info.CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            info.CaptionLabel.AutoEllipsis = true;
            info.PinButton = new CaptionButton(false);
            info.PinButton.Click += delegate
            {
                this.SetAutoHide(info, !info.IsAutoHide);
            };
            CaptionButton closeButton = new CaptionButton(true);
            closeButton.Click += delegate
            {
                this.CloseForm(info);
            };
            Panel caption = new Panel();
            caption.Dock = DockStyle.Top;
            caption.Height = CAPTION_HEIGHT;
            caption.BackColor = SystemColors.ActiveCaption;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            caption.Controls.Add(info.CaptionLabel);
            caption.Controls.Add(info.PinButton);
            caption.Controls.Add(closeButton);

            info.HostPanel = new Panel();
            info.HostPanel.Visible = false;
            info.HostPanel.BackColor = SystemColors.Control;
            info.HostPanel.Controls.Add(form);
            info.HostPanel.Controls.Add(caption);
            info.HostPanel.SizeChanged += delegate
            {
                this.RememberExtent(info);
            };

            info.HostSplitter = new Splitter();
            info.HostSplitter.Visible = false;
            info.HostSplitter.MinSize = MIN_EXTENT;
            info.HostSplitter.MinExtra = MIN_EXTENT;

            info.Tab = new AutoHideTab();
            info.Tab.Visible = false;
            // Every release of the left button counts, so quick clicks never make a double click
            // that would be lost.
            info.Tab.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.ToggleSlideOut(info);
                }
            };

            form.TextChanged += delegate
            {
                this.ShowText(info);
            };
            this.ShowText(info);

            this.infos.Add(info);
            this.parts.Add(info.HostPanel);
            this.parts.Add(info.HostSplitter);
            this.parts.Add(info.Tab);
            this.SuspendLayout();
            this.Controls.Add(info.HostPanel);
            this.Controls.Add(info.HostSplitter);
            this.Controls.Add(info.Tab);
            this.ArrangeZOrder();
            this.ResumeLayout();
            return info;
        }

        /// <summary>
        /// Shows the form docked at the given side of the container. Outer puts it at the edge,
        /// outside the forms docked before; Inner (or None) next to the content.
        /// </summary>
        public void DockForm(DockableFormInfo info, DockStyle dock, zDockMode mode)
        {
            this.CheckInfo(info);
            if ((info.AllowedDock & AllowedFor(dock)) == 0)
            {
                throw new ArgumentException("The form may not be docked " + dock + ".", "dock");
            }
            if (this.slidOut == info)
            {
                this.SlideIn();
            }

            this.infos.Remove(info);
            if (mode == zDockMode.Outer)
            {
                this.infos.Insert(0, info);
            }
            else
            {
                this.infos.Add(info);
            }
            info.Dock = dock;
            info.DockMode = mode;
            info.IsDocked = true;

            this.SuspendLayout();
            info.HostPanel.Dock = dock;
            this.ApplyExtent(info);
            info.HostSplitter.Dock = dock == DockStyle.Fill ? DockStyle.None : dock;
            info.Tab.Dock = dock == DockStyle.Fill ? DockStyle.None : dock;
            if (dock == DockStyle.Left || dock == DockStyle.Right)
            {
                info.Tab.Width = TAB_THICKNESS;
            }
            else
            {
                info.Tab.Height = TAB_THICKNESS;
            }
            info.DockableForm.Show();
            this.ShowState(info);
            this.ArrangeZOrder();
            this.ResumeLayout();
        }

        /// <summary>
        /// True hides the docked form out of the way: a narrow tab with its text stays at its
        /// side, and a click on the tab slides the form out over the content until the mouse
        /// leaves it. False pins it again at its full size.
        /// </summary>
        public void SetAutoHide(DockableFormInfo info, bool autoHide)
        {
            this.CheckInfo(info);
            if (this.slidOut == info)
            {
                this.SlideIn();
            }
            info.IsAutoHide = autoHide;
            info.PinButton.Lying = autoHide;
            this.SuspendLayout();
            this.ShowState(info);
            this.ArrangeZOrder();
            this.ResumeLayout();
        }

        /// <summary>
        /// Raises FormClosing.
        /// </summary>
        protected virtual void OnFormClosing(DockableFormClosingEventArgs e)
        {
            EventHandler<DockableFormClosingEventArgs> handler = this.FormClosing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Keeps the docked panels behind the caller's controls, so that they are docked first
        /// and a Fill control added later fills what is left.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!this.parts.Contains(e.Control))
            {
                this.ArrangeZOrder();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.slideTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Forms docks children from the back of the z-order to the front. The outermost
        /// form's tab, panel and splitter go to the very back, the next form's in front of them,
        /// and the caller's controls stay in front of all. A slid-out panel is on top.
        /// </summary>
        private void ArrangeZOrder()
        {
            this.SuspendLayout();
            for (int i = this.infos.Count - 1; i >= 0; --i)
            {
                DockableFormInfo info = this.infos[i];
                if (info.Dock == DockStyle.Fill)
                {
                    continue;
                }
                info.HostSplitter.SendToBack();
                info.HostPanel.SendToBack();
                info.Tab.SendToBack();
            }
            foreach (DockableFormInfo info in this.infos)
            {
                if (info.Dock == DockStyle.Fill)
                {
                    info.HostPanel.BringToFront();
                }
            }
            if (this.slidOut != null)
            {
                this.slidOut.HostPanel.BringToFront();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Shows the panel and splitter of a pinned form, or the tab of an auto-hidden one, or
        /// nothing of a closed one.
        /// </summary>
        private void ShowState(DockableFormInfo info)
        {
            bool sided = info.Dock != DockStyle.Fill && info.Dock != DockStyle.None;
            bool hidden = info.IsAutoHide && sided;
            info.HostPanel.Visible = info.IsDocked && !hidden;
            info.HostSplitter.Visible = info.IsDocked && !hidden && sided;
            info.Tab.Visible = info.IsDocked && hidden;
        }

        /// <summary>
        /// Hides a docked form after asking the FormClosing handlers.
        /// </summary>
        private void CloseForm(DockableFormInfo info)
        {
            DockableFormClosingEventArgs e = new DockableFormClosingEventArgs(info);
            this.OnFormClosing(e);
            if (e.Cancel)
            {
                return;
            }
            if (this.slidOut == info)
            {
                this.SlideIn();
            }
            info.IsDocked = false;
            info.DockableForm.Hide();
            this.ShowState(info);
        }

        /// <summary>
        /// Click on an auto-hide tab: slides its form out, or back in when it is out already.
        /// </summary>
        private void ToggleSlideOut(DockableFormInfo info)
        {
            bool wasOut = this.slidOut == info;
            if (this.slidOut != null)
            {
                this.SlideIn();
            }
            if (wasOut || !info.IsAutoHide || !info.IsDocked)
            {
                return;
            }

            // The panel leaves the docking and lies over the content, against its tab.
            Rectangle tab = info.Tab.Bounds;
            Size client = this.ClientSize;
            bool upright = info.Dock == DockStyle.Left || info.Dock == DockStyle.Right;
            int room = (upright ? client.Width : client.Height) - TAB_THICKNESS;
            int wanted = upright ? info.PanelSize.Width : info.PanelSize.Height;
            int extent = Math.Max(Math.Min(wanted, room), 0);
            Rectangle bounds;
            switch (info.Dock)
            {
                case DockStyle.Left:
                    bounds = new Rectangle(tab.Right, tab.Top, extent, tab.Height);
                    break;
                case DockStyle.Top:
                    bounds = new Rectangle(tab.Left, tab.Bottom, tab.Width, extent);
                    break;
                case DockStyle.Bottom:
                    bounds = new Rectangle(tab.Left, tab.Top - extent, tab.Width, extent);
                    break;
                default:
                    bounds = new Rectangle(tab.Left - extent, tab.Top, extent, tab.Height);
                    break;
            }
            this.slidOut = info;
            info.HostPanel.Dock = DockStyle.None;
            // Bounds are set once the panel shows: Mono's X11 backend may put back the panel's
            // last shown position when a hidden panel becomes visible.
            info.HostPanel.Visible = true;
            info.HostPanel.Bounds = bounds;
            info.HostPanel.BringToFront();
            this.ticksOutside = 0;
            this.slideTimer.Start();
        }

        /// <summary>
        /// Puts the slid-out panel back into the docking, hidden.
        /// </summary>
        private void SlideIn()
        {
            DockableFormInfo info = this.slidOut;
            this.slideTimer.Stop();
            if (info == null)
            {
                return;
            }
            this.slidOut = null;
            this.SuspendLayout();
            info.HostPanel.Visible = false;
            info.HostPanel.Dock = info.Dock;
            this.ApplyExtent(info);
            this.ShowState(info);
            this.ArrangeZOrder();
            this.ResumeLayout();
        }

        /// <summary>
        /// Slides the form back in once the mouse has been away from it and its tab for a while.
        /// A pressed button keeps it out, so a drag that strays does not lose it.
        /// </summary>
        private void slideTimer_Tick(object sender, EventArgs e)
        {
            DockableFormInfo info = this.slidOut;
            if (info == null)
            {
                this.slideTimer.Stop();
                return;
            }
            Point mouse = Control.MousePosition;
            bool inside = Control.MouseButtons != MouseButtons.None ||
                info.HostPanel.RectangleToScreen(info.HostPanel.ClientRectangle).Contains(mouse) ||
                info.Tab.RectangleToScreen(info.Tab.ClientRectangle).Contains(mouse);
            this.ticksOutside = inside ? 0 : this.ticksOutside + 1;
            if (this.ticksOutside >= 3)
            {
                this.SlideIn();
            }
        }

        /// <summary>
        /// Notes the panel's size after a splitter drag, while it is docked at a side.
        /// </summary>
        private void RememberExtent(DockableFormInfo info)
        {
            Panel panel = info.HostPanel;
            if (!panel.Visible || panel.Dock != info.Dock)
            {
                return;
            }
            if (info.Dock == DockStyle.Left || info.Dock == DockStyle.Right)
            {
                info.PanelSize = new Size(Math.Max(panel.Width, MIN_EXTENT), info.PanelSize.Height);
            }
            else if (info.Dock == DockStyle.Top || info.Dock == DockStyle.Bottom)
            {
                info.PanelSize = new Size(info.PanelSize.Width, Math.Max(panel.Height, MIN_EXTENT));
            }
        }

        /// <summary>
        /// Gives the panel its remembered width (left or right) or height (top or bottom).
        /// </summary>
        private void ApplyExtent(DockableFormInfo info)
        {
            if (info.Dock == DockStyle.Left || info.Dock == DockStyle.Right)
            {
                info.HostPanel.Width = info.PanelSize.Width;
            }
            else if (info.Dock == DockStyle.Top || info.Dock == DockStyle.Bottom)
            {
                info.HostPanel.Height = info.PanelSize.Height;
            }
        }

        /// <summary>
        /// Puts the form's text on its caption strip and its tab.
        /// </summary>
        private void ShowText(DockableFormInfo info)
        {
            info.CaptionLabel.Text = info.DockableForm.Text;
            info.Tab.Text = info.DockableForm.Text;
        }

        private void CheckInfo(DockableFormInfo info)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            if (!this.infos.Contains(info))
            {
                throw new ArgumentException("The form was not added to this container.", "info");
            }
        }

        private static zAllowedDock AllowedFor(DockStyle dock)
        {
            switch (dock)
            {
                case DockStyle.Left:
                    return zAllowedDock.Left;
                case DockStyle.Top:
                    return zAllowedDock.Top;
                case DockStyle.Bottom:
                    return zAllowedDock.Bottom;
                case DockStyle.Right:
                    return zAllowedDock.Right;
                case DockStyle.Fill:
                    return zAllowedDock.Fill;
                default:
                    return zAllowedDock.None;
            }
        }
    }
}
