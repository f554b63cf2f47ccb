/*
 * Builds a fixed dialog in code: AddLabel stacks three labels at tops 12, 36 and 60, and one OK
 * button is both accept and cancel button, so Enter or Escape closes it with DialogResult.OK. The
 * version comes from the executing assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TalvoRio
{
    /// <summary>
    /// Shows the program name, its version and what it does.
    /// </summary>
    public class AboutBox : Form
    {
        #region Fields
        private Label labelProductName;
        private Label labelVersion;
        private Label labelDescription;
        private Button buttonOK;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the about box for the running assembly.
        /// </summary>
        public AboutBox()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Controls
        /// <summary>
        /// Returns the label already added to the form, so the caller can still restyle it, as with
        /// the bold product name.
        /// </summary>
        private Label AddLabel(string text, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(12, top);
            this.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.labelProductName = this.AddLabel("TalvoRio", 12);
            this.labelProductName.Font = new Font(this.Font, FontStyle.Bold);
            this.labelVersion = this.AddLabel("Version " +
                Assembly.GetExecutingAssembly().GetName().Version.ToString(), 36);
            this.labelDescription = this.AddLabel(
                "Lays georeferenced image tiles over a chart.", 60);

            this.buttonOK = new Button();
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(217, 92);
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.Controls.Add(this.buttonOK);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(304, 127);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About TalvoRio";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
