/*
 * Shows a small progress window with a message label, a progress bar and a disabled Cancel button.
 * The parameterized constructor sets the title, message, range and step, then centers and shows
 * itself, and each Step call advances the bar and repaints it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoRio
{
    public class ProgressDialog : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region
        private IContainer components;
        private ProgressBar progressBar;
        private Button cancel;

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.text = new System.Windows.Forms.Label();
            this.cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 32);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(385, 23);
            this.progressBar.TabIndex = 0;
            // 
            // text
            // 
            this.text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text.Location = new System.Drawing.Point(13, 9);
            this.text.Name = "text";
            this.text.Size = new System.Drawing.Size(384, 20);
            this.text.TabIndex = 1;
            this.text.Text = "label1";
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Enabled = false;
            this.cancel.Location = new System.Drawing.Point(160, 61);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 2;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(404, 93);
            this.ControlBox = false;
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.text);
            this.Controls.Add(this.progressBar);
            this.Name = "ProgressDialog";
            this.Text = "Progress Dialog";
            this.ResumeLayout(false);

        }

        #endregion

        public ProgressDialog()
        {
            InitializeComponent();
        }

        public ProgressDialog(string title, string text, int min, int max, int step = 1)
        {
            InitializeComponent();
            this.Text = title;
            this.text.Text = text;
            progressBar.Minimum = min;
            progressBar.Maximum = max;
            progressBar.Step = step;
            progressBar.Value = min;

            StartPosition = FormStartPosition.CenterScreen;
            // Show is modeless, so the constructor returns at once and the caller keeps working;
            // Refresh paints the dialog before that work begins.
            this.Show();
            this.Refresh();
        }

        public void Step()
        {
            // PerformStep adds Step to Value and stops at Maximum: with min 0, max 10 and step 3,
            // the values are 3, 6, 9, then 10.
            progressBar.PerformStep();
            this.Refresh();
        }

        public Label text;
    }
}
