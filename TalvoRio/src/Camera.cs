/*
 * Maps between window pixels and world coordinates with y pointing up. ZoomReset derives meters
 * per pixel from Size and ClientSize, and the larger axis value becomes the single scale used by
 * PushCamera and the mouse conversions. Zooming and panning only change zoomRatio and offset, so
 * drawing reflects them at the next PushCamera, which must alternate with PopCamera.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

using Quavevik;

namespace TalvoRio
{
	[Serializable]
	public class Camera : ISerializable
	{
		PointD		origin		= new PointD();
		PointD		offset 		= new PointD();
		SizeF		size		= new SizeF();
		Size		clientSize	= new Size();		//clientSize of the window that displays the view;
													//hence the camera

		float		zoomRatio		= 1.0f;
		/// <summary>
		/// Added to or subtracted from zoomRatio, so zoom steps are linear rather than
		/// multiplicative.
		/// </summary>
		float		zoomIncrement	= .1f;
		float		horizontalMPerPixel = 1.0f;
		float		verticalMPerPixel = 1.0f;

		/// <summary>
		/// Non-null only between PushCamera and PopCamera, which lets each detect an out-of-order
		/// call.
		/// </summary>
		GraphicsState gState = null;		

		public Camera()
		{
		}

		public PointD Origin
		{
			get {return origin;}
			set {origin=value;}
		}

		public SizeF Size
		{
			get {return size;}
			set {size = value;}
		}

		public Size ClientSize
		{
			get {return clientSize;}
			set {clientSize = value;}
		}

		public float ZoomIncrement
		{
			get {return zoomIncrement;}
			set {zoomIncrement = value;}
		}

		public float HorzMetersPerPixel {get {return horizontalMPerPixel;}}
		public float VertMetersPerPixel {get {return verticalMPerPixel;}}

		/// <summary>
		/// Transforms are prepended, so a world point is first shifted by offset, then multiplied
		/// by zoomRatio, then divided by the meters-per-pixel scale with y negated.
		/// </summary>
		public void PushCamera(Graphics gfx)
		{
			if (gState != null)
				throw new Exception("Camera.PushCamera has already been called.");

			gState = gfx.Save ();
			float scale = GetScreenMetersPerPixel();
			gfx.ScaleTransform(1.0f/scale, -1.0f/scale);		//y up
			gfx.ScaleTransform(zoomRatio, zoomRatio);
			gfx.TranslateTransform((float)offset.X, (float)offset.Y);
		}

		public void PopCamera(Graphics gfx)
		{
			if (gState == null )
				throw new Exception("Camera.PopCamera called without a previous Camera.PushCamera.");
			else
			{
				gfx.Restore (gState);
				gState = null;
			}
		}

		public void ZoomIn()
		{
			Point toMousePoint	= new Point (clientSize.Width/2, clientSize.Height /2);
			ZoomInToPoint(toMousePoint);
		}

		public void ZoomOut()
		{
			Point toMousePoint	= new Point (clientSize.Width/2, clientSize.Height /2);
			ZoomOutToPoint(toMousePoint);
		}

		public void ZoomInToPoint(Point toMousePoint)
		{
			//Zoom box or zoom point
			PointD fromPointD = ConvertMouseToWorld(toMousePoint.X, toMousePoint.Y);

			IncreaseZoom();

			//what is mouse pointer hanging on -- figure out the offset
			PointD toPointD = ConvertMouseToWorld(toMousePoint.X, toMousePoint.Y);

			// Offset shifts by how far the world point under the cursor moved, keeping it under
			// the cursor. With scale 1, zero origin and offset, zooming 1 to 1.1 at pixel (100,50)
			// moves world (100,-50) to about (90.91,-45.45), giving offset (-9.09,4.55).
			offset.X += toPointD.X - fromPointD.X;
			offset.Y += toPointD.Y - fromPointD.Y;
		}

		public void ZoomOutToPoint(Point toMousePoint)
		{
			PointD fromPointD = ConvertMouseToWorld(toMousePoint.X, toMousePoint.Y);
			DecreaseZoom();
			PointD toPointD = ConvertMouseToWorld(toMousePoint.X, toMousePoint.Y);
			offset.X += toPointD.X - fromPointD.X;
			offset.Y += toPointD.Y - fromPointD.Y;
		}
		
		public void ZoomReset()
		{
			zoomRatio = 1.0f;
			offset.X = 0;
			offset.Y = 0;

			// The guard avoids dividing by a zero client dimension, and float.Epsilon keeps the
			// result above zero. Size 200x100 in a 400x100 client gives 0.5 and 1.0, and the
			// larger, 1.0, lets the whole extent fit on both axes.
			if ((clientSize.Width != 0) && (clientSize.Height != 0))
			{
				//if screen is smaller than the max extent, scale
				horizontalMPerPixel = Math.Max(Size.Width/clientSize.Width, float.Epsilon);
				verticalMPerPixel = Math.Max(Size.Height/clientSize.Height, float.Epsilon);
			}
			else			//camera hasn't heard from the view about one dimension yet
			{
				horizontalMPerPixel = 1.0f;				//max of horiz or vert is metersPerPixel
				verticalMPerPixel = 1.0f;
			}
		}

		public void Pan(double xDelta, double yDelta)
		{
			offset.X += xDelta;
			offset.Y += yDelta;
		}

		public PointD ConvertMouseToWorld(double x, double y)
		{
			// Until both client dimensions are known, every point converts to (0,0).
			if ((clientSize.Width != 0) && (clientSize.Height != 0))
			{
				float scale = GetScreenMetersPerPixel ();
				double xWorld = x/zoomRatio * scale;
				// Pixel y grows downward, so it is negated for the y-up world.
				double yWorld = -y/zoomRatio * scale;
		
				return new PointD(origin.X-offset.X + xWorld, origin.Y -offset.Y + yWorld);
			}
			else
				return new PointD (0,0);
		}

		public PointD ConvertMouseToWorld(Point mousePoint)
		{
			return ConvertMouseToWorld(mousePoint.X, mousePoint.Y);
		}

		public Point ConvertWorldToMouse(double x, double y)
		{
			if ((clientSize.Width != 0) && (clientSize.Height != 0))
			{
				float scale = GetScreenMetersPerPixel ();
				// Inverse of ConvertMouseToWorld, rounded to the nearest pixel.
				double xMouse = (x-origin.X + offset.X) * zoomRatio/scale;
				double yMouse = -(y-origin.Y + offset.Y) * zoomRatio/scale;

				return new Point((int)Math.Round(xMouse), (int)Math.Round(yMouse));
			}
			else
				return new Point (0,0);
		}

		#region not sure
		public float GetScreenPixelSize()
		{
			// The same scale that drawing and the mouse conversions use.
			return GetScreenMetersPerPixel() / zoomRatio;
		}
		
		public float GetScreenMetersPerPixel()
		{
			return Math.Max(horizontalMPerPixel, verticalMPerPixel);
		}
		
		public float ConvertPixelToWorld(int pixelSize)
		{
			// At 2 meters per pixel and zoom 4, one pixel spans 0.5, so 10 pixels span 5.
			return GetScreenPixelSize() * pixelSize;
		}

		#endregion
		
		private void IncreaseZoom()
		{
			// The floor keeps zoomRatio positive because the conversions divide by it; stepping
			// down from 0.05 by 0.1 lands at 0.001.
			zoomRatio = Math.Max(.001f, zoomRatio + zoomIncrement);
		}
		private void DecreaseZoom()
		{
			zoomRatio = Math.Max(.001f, zoomRatio - zoomIncrement);
		}
		#region Serialization

		/// <summary>
		/// Field initializers still run here, so meters per pixel starts at 1 until ZoomReset.
		/// </summary>
		public Camera(SerializationInfo info, StreamingContext ctxt)
		{
			zoomRatio = (float)info.GetValue("Zoom Ratio", typeof(float));
			zoomIncrement = (float)info.GetValue("Zoom Increment", typeof(float));
			origin = (PointD)info.GetValue("Camera Origin", typeof(PointD));
			offset = (PointD)info.GetValue ("Camera Offset", typeof (PointD));
			size = (SizeF)info.GetValue("Camera Size", typeof(SizeF));
			clientSize = (Size)info.GetValue("Client Size", typeof(Size));
		}

		#region ISerializable Members

		/// <summary>
		/// Keys must match those read by the deserialization constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue ("Zoom Ratio", zoomRatio);
			info.AddValue ("Zoom Increment", zoomIncrement);
			info.AddValue ("Camera Origin", origin);
			info.AddValue ("Camera Offset", offset);
			info.AddValue ("Camera Size", size);
			info.AddValue ("Client Size", clientSize);
		}

		#endregion

		#endregion

	}
}
