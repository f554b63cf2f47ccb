using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program's forms, settings and per-user registry are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches the main form's private parts, makes georeferenced images and answers the
    /// program's message boxes.
    /// </summary>
    internal static class TestSupport
    {
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, ANY).GetValue(target);
        }

        public static object Call(object target, string name, params object[] arguments)
        {
            return target.GetType().GetMethod(name, ANY).Invoke(target, arguments);
        }

        /// <summary>
        /// Puts the program's settings back to their defaults. Mono resets only the values already
        /// read in this process, so one is read first.
        /// </summary>
        public static void ResetSettings()
        {
            TalvoRio.Properties.Settings.Default.CoordSystem.ToString();
            TalvoRio.Properties.Settings.Default.Reset();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talvorio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes a PNG or BMP of one colour on a black background (a 2-pixel border) with its
        /// world file: upper-left corner at left/top, pixelSize metres per pixel.
        /// </summary>
        public static string MakeImage(string folder, string name, int width, int height, Color colour,
            double left, double top, double pixelSize)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                gfx.Clear(Color.Black);
                using (SolidBrush brush = new SolidBrush(colour))
                {
                    gfx.FillRectangle(brush, 2, 2, width - 4, height - 4);
                }
                bool png = path.EndsWith(".png");
                bitmap.Save(path, png ? ImageFormat.Png : ImageFormat.Bmp);
                File.WriteAllLines(Path.ChangeExtension(path, png ? ".pgw" : ".bpw"), new[]
                {
                    pixelSize.ToString(CultureInfo.InvariantCulture), "0", "0",
                    (-pixelSize).ToString(CultureInfo.InvariantCulture),
                    left.ToString(CultureInfo.InvariantCulture), top.ToString(CultureInfo.InvariantCulture)
                });
            }
            return path;
        }

        /// <summary>
        /// Runs the action while every other form that opens (message boxes, dialogs) is first
        /// handed to fill, then answered: OK presses its accept button, other answers close it.
        /// Returns the titles of the forms answered.
        /// </summary>
        public static List<string> AnsweringDialogs(DialogResult answer, Action action, Action<Form> fill = null)
        {
            List<string> titles = new List<string>();
            HashSet<Form> before = new HashSet<Form>();
            Dictionary<Form, int> ticks = new Dictionary<Form, int>();
            foreach (Form form in Application.OpenForms)
            {
                before.Add(form);
            }
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in new List<Form>(ListOpenForms()))
                    {
                        // A dialog is answered on the fifth tick it is seen: Mono's file dialog
                        // hangs when it is closed while it still reads the folder.
                        if (!before.Contains(form) && form.Visible && form.Modal
                            && (ticks[form] = ticks.ContainsKey(form) ? ticks[form] + 1 : 1) >= 5)
                        {
                            titles.Add(form.Text);
                            before.Add(form);
                            if (fill != null)
                            {
                                fill(form);
                            }
                            if (answer == DialogResult.OK && form.AcceptButton is Control && ((Control)form.AcceptButton).Enabled)
                            {
                                form.AcceptButton.PerformClick();
                            }
                            else
                            {
                                form.DialogResult = answer;
                                form.Close();
                            }
                        }
                    }
                };
                timer.Start();
                action();
            }
            return titles;
        }

        private static IEnumerable<Form> ListOpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }
    }
}
