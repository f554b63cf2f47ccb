using System;

using System.Drawing;
using System.Drawing.Imaging;

namespace TalvoRio {
    public class ImageProcessor {
        /// <summary>
        /// Resize using the Interpolation Mode Specified
        /// </summary>
        /// <param name="input">Input Image</param>
        /// <param name="newSize">New Size</param>
        /// <param name="interpolation">The Interpolation Mode</param>
        /// <returns>Resized Image</returns>
        public static Bitmap ResizeImage(Image input, Size newSize,
            System.Drawing.Drawing2D.InterpolationMode interpolation,Color transparentColor) {
#if !DEBUG
                try {
#endif
            if (input != null) {
                if (newSize.Width <= 0) newSize.Width = 1;
                if (newSize.Height <= 0) newSize.Height = 1;


                Bitmap output = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format32bppPArgb);

                using (Graphics graphics = Graphics.FromImage(output)) {
                    graphics.InterpolationMode = interpolation;
                    // The scale is a transform, as libgdiplus does not stretch a rectangle that
                    // keeps one side of the source.
                    graphics.ScaleTransform((float)newSize.Width / input.Width, (float)newSize.Height / input.Height);

                    Rectangle rect = new Rectangle(0, 0, input.Width, input.Height);
                    using (ImageAttributes attributes = new ImageAttributes()) {
                        attributes.SetColorKey(transparentColor, transparentColor);

                        graphics.DrawImage(input,rect,0,0,input.Width, input.Height, GraphicsUnit.Pixel, attributes);
                    }

                }
                return output;
            }
            else {
                return null;
            }
#if !DEBUG
                } catch (Exception) {
                    Bitmap crossOut = new Bitmap(200, 200);

                    using (Graphics g = Graphics.FromImage(crossOut))
                    using (Pen pen = new Pen(Color.Red, 5)) {
                        g.DrawLine(pen, new Point(0, 0), new Point(200, 200));
                        g.DrawLine(pen, new Point(0, 200), new Point(200, 0));
                    }

                    return crossOut;
                }
#endif
        }

        #region Image Rotation

        /// <summary>
        /// Rotate a Point
        /// </summary>
        /// <param name="theta">Angle in Degrees</param>
        private static PointF RotatePoint(float x, float y, double theta) {
            if (theta != 0) {

                double a = Quavevik.TrigonometryClass.DegreeToRadian(theta);
                double sinTheta = Math.Sin(a);
                double cosTheta = Math.Cos(a);

                return new PointF(
                        (float)((cosTheta * x) - (sinTheta * y)),
                        (float)((sinTheta * x) + (cosTheta * y))
                    );
            }
            else {
                return new PointF(x,y);
            }
            
        }

        private static Size GetRotatedImageSize(Bitmap bitmap, float angle) {
            // Work out the bounds. The halves are not rounded, so an odd side keeps its last pixel.
            PointF p1 = RotatePoint(-bitmap.Width / 2f, -bitmap.Height / 2f, angle);
            PointF p2 = RotatePoint(-bitmap.Width / 2f, bitmap.Height / 2f, angle);
            PointF p3 = RotatePoint(bitmap.Width / 2f, bitmap.Height / 2f, angle);
            PointF p4 = RotatePoint(bitmap.Width / 2f, -bitmap.Height / 2f, angle);

            // Work out the minimun bounds
            float minX = Math.Min(p1.X, Math.Min(p2.X, Math.Min(p3.X, p4.X)));
            float minY = Math.Min(p1.Y, Math.Min(p2.Y, Math.Min(p3.Y, p4.Y)));

            // Work out the maximum bounds
            float maxX = Math.Max(p1.X, Math.Max(p2.X, Math.Max(p3.X, p4.X)));
            float maxY = Math.Max(p1.Y, Math.Max(p2.Y, Math.Max(p3.Y, p4.Y)));

            return new Size((int)Math.Abs(Math.Round(maxX - minX)), (int)Math.Abs(Math.Round(maxY - minY)));

        }

        public static Bitmap RotateImage(Bitmap bitmap, float angle,Color transparentColor) {
            if (bitmap == null) throw new ArgumentNullException("image");

            // Get the new size of the image bounding box.
            Size newSize = GetRotatedImageSize(bitmap, angle);

			Bitmap output;
			try {
                // Create the bitmap to draw to.
                output = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format32bppPArgb);
			} catch (ArgumentException) {
				output = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppPArgb);
			}
            output.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);

            Graphics g = Graphics.FromImage(output);
            g.Clear(transparentColor);

            // Centre of rotation is centre of the new bounding box.
            g.TranslateTransform(output.Width / 2f, output.Height / 2f);

            // Rotation
            g.RotateTransform(angle);

            // Draw the image centered on the middle of the new bounding box.
            g.DrawImage(bitmap, -bitmap.Width / 2f, -bitmap.Height / 2f, bitmap.Width, bitmap.Height);


            g.Dispose();

            return output;
        }


        #endregion


        public static Bitmap ChangeOpacity(Image img, float opacityvalue) {
#if !DEBUG
			try {
#endif
				Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppPArgb); // Determining Width and Height of Source Image
				Graphics graphics = Graphics.FromImage(bmp);
				ColorMatrix colormatrix = new ColorMatrix();
				colormatrix.Matrix33 = opacityvalue;
				ImageAttributes imgAttribute = new ImageAttributes();

				imgAttribute.SetColorMatrix(colormatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				graphics.DrawImage(img, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttribute);
				imgAttribute.Dispose();
				graphics.Dispose();   // Releasing all resource used by graphics 
				return bmp;
#if !DEBUG
			} catch (Exception) {
				Bitmap crossOut = new Bitmap(200, 200);

				Graphics g = Graphics.FromImage(crossOut);
				Pen pen = new Pen(Color.Red, 5);

				g.DrawLine(pen, new Point(0, 0), new Point(200, 200));
				g.DrawLine(pen, new Point(0, 200), new Point(200, 0));

				pen.Dispose();
				g.Dispose();   // Releasing all resource used by graphics 

				return crossOut;
			}
#endif
		}


    }
}
