using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TalvoRio
{
    /// <summary>
    /// Fast pixel access to a bitmap. The bits are locked as 32 bpp ARGB, read and written in a
    /// managed copy, and written back to the bitmap by UnlockBits.
    /// </summary>
    public class LockBitmap
    {
        private Bitmap source;
        private BitmapData bitmapData;
        private byte[] pixels;
        private int stride;

        /// <summary>
        /// Constructor setting the bitmap to work on
        /// </summary>
        /// <param name="source">Bitmap whose pixels are read and written</param>
        public LockBitmap(Bitmap source)
        {
            this.source = source;
        }

        /// <summary>
        /// Locks the bitmap's bits and copies them into memory.
        /// </summary>
        public void LockBits()
        {
            Rectangle rect = new Rectangle(0, 0, this.source.Width, this.source.Height);
            this.bitmapData = this.source.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            this.stride = this.bitmapData.Stride;
            this.pixels = new byte[Math.Abs(this.stride) * this.source.Height];
            Marshal.Copy(this.bitmapData.Scan0, this.pixels, 0, this.pixels.Length);
        }

        /// <summary>
        /// Copies the pixels back into the bitmap and unlocks its bits.
        /// </summary>
        public void UnlockBits()
        {
            Marshal.Copy(this.pixels, 0, this.bitmapData.Scan0, this.pixels.Length);
            this.source.UnlockBits(this.bitmapData);
            this.bitmapData = null;
        }

        /// <summary>
        /// Gets the colour of a pixel of the locked bitmap
        /// </summary>
        /// <param name="x">Column</param>
        /// <param name="y">Row</param>
        /// <returns>The pixel's colour</returns>
        public Color GetPixel(int x, int y)
        {
            int i = (y * this.stride) + (x * 4);
            return Color.FromArgb(this.pixels[i + 3], this.pixels[i + 2], this.pixels[i + 1], this.pixels[i]);
        }

        /// <summary>
        /// Sets the colour of a pixel of the locked bitmap
        /// </summary>
        /// <param name="x">Column</param>
        /// <param name="y">Row</param>
        /// <param name="color">The new colour</param>
        public void SetPixel(int x, int y, Color color)
        {
            int i = (y * this.stride) + (x * 4);
            this.pixels[i] = color.B;
            this.pixels[i + 1] = color.G;
            this.pixels[i + 2] = color.R;
            this.pixels[i + 3] = color.A;
        }
    }
}
