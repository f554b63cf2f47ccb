// Stand-in for the Crom.Controls.Docking library, which no package registry serves. It was
// written from the program's calls only and offers just the members the program uses.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    /// <summary>
    /// Narrow strip standing for an auto-hidden form. It shows the form's text, turned to run
    /// along the strip when the strip is upright.
    /// </summary>
    internal class AutoHideTab : Control
    {
        public AutoHideTab()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Quick clicks each count as a click, none as a double click.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.BackColor = SystemColors.Control;
            this.ForeColor = SystemColors.ControlText;
            this.Cursor = Cursors.Hand;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle r = this.ClientRectangle;
            g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            bool upright = this.Dock == DockStyle.Left || this.Dock == DockStyle.Right;
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                GraphicsState state = g.Save();
                g.TranslateTransform(r.Width / 2f, r.Height / 2f);
                SizeF box = new SizeF(r.Width, r.Height);
                if (upright)
                {
                    g.RotateTransform(90);
                    box = new SizeF(r.Height, r.Width);
                }
                g.DrawString(this.Text, this.Font, brush,
                    new RectangleF(-box.Width / 2f, -box.Height / 2f, box.Width, box.Height), format);
                g.Restore(state);
            }
        }
    }

    /// <summary>
    /// Small flat button of the caption strip, drawn as a pin or as a cross.
    /// </summary>
    internal class CaptionButton : Control
    {
        private bool hot;
        private bool lying;

        public CaptionButton(bool isClose)
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Quick clicks each count as a click, none as a double click.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.IsClose = isClose;
            this.Width = 20;
            this.Dock = DockStyle.Right;
        }

        /// <summary>
        /// True for the close cross, false for the pin.
        /// </summary>
        public bool IsClose { get; private set; }

        /// <summary>
        /// For the pin: true draws it lying (auto-hidden), false standing (pinned).
        /// </summary>
        public bool Lying
        {
            get
            {
                return this.lying;
            }
            set
            {
                this.lying = value;
                this.Invalidate();
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.hot = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hot = false;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.hot ? ControlPaint.Light(this.BackColor) : this.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int cx = this.Width / 2;
            int cy = this.Height / 2;
            using (Pen pen = new Pen(this.ForeColor, 1.6f))
            {
                if (this.IsClose)
                {
                    g.DrawLine(pen, cx - 4, cy - 4, cx + 4, cy + 4);
                    g.DrawLine(pen, cx - 4, cy + 4, cx + 4, cy - 4);
                }
                else
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(cx, cy);
                    if (this.lying)
                    {
                        g.RotateTransform(90);
                    }
                    // Head, collar and needle of the pin, standing upright about the centre.
                    g.DrawRectangle(pen, -3, -6, 6, 6);
                    g.DrawLine(pen, -5, 0, 5, 0);
                    g.DrawLine(pen, 0, 0, 0, 6);
                    g.Restore(state);
                }
            }
        }
    }
}
