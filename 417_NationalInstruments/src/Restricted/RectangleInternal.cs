using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// For internal use only.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public sealed class RectangleInternal
	{ 
		private RectangleInternal(){}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Rectangle Contract(Rectangle rectangle)
		{
			rectangle.Width  = ContractWidth(rectangle);
			rectangle.Height = ContractHeight(rectangle);
			return rectangle;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Rectangle Expand(Rectangle rectangle)
		{
			rectangle.Width  = ExpandWidth(rectangle);
			rectangle.Height = ExpandHeight(rectangle);
			return rectangle;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static int ContractWidth(Rectangle rectangle)
		{
			// The width is passed as both the sign and the position, so this shrinks the magnitude
			// by one. For example, 10 becomes 9.
			return ReduceDimension(rectangle.Width, rectangle.Width);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static int ExpandWidth(Rectangle rectangle)
		{
			return ExpandDimension(rectangle.Width, rectangle.Width);
		}


		/// <summary>
		/// For internal use only.
		/// </summary>
		public static int ContractHeight(Rectangle rectangle)
		{
			return ReduceDimension(rectangle.Height, rectangle.Height);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static int ExpandHeight(Rectangle rectangle)
		{
			return ExpandDimension(rectangle.Height, rectangle.Height);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static int ContractRight(Rectangle rectangle)
		{
			// This steps the right edge inward by one pixel, so Right 110 with width 10 gives 109,
			// the last column inside the rectangle.
			return ReduceDimension(rectangle.Width, rectangle.Right);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static int ContractBottom(Rectangle rectangle)
		{
			return ReduceDimension(rectangle.Height, rectangle.Bottom);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Rectangle FromPoints(Point topLeft, Point bottomRight)
		{
			// The corners may arrive in any order. Taking the min and max of each coordinate
			// always gives a rectangle with width and height of zero or more.
			int left = Math.Min(topLeft.X, bottomRight.X);
			int top = Math.Min(topLeft.Y, bottomRight.Y);
			int right = Math.Max(topLeft.X, bottomRight.X);
			int bottom = Math.Max(topLeft.Y, bottomRight.Y);
            return Rectangle.FromLTRB(left, top, right, bottom); 
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static RectangleF FromPoints(PointF topLeft, PointF bottomRight)
		{
			float left = Math.Min(topLeft.X, bottomRight.X);
			float top = Math.Min(topLeft.Y, bottomRight.Y);
			float right = Math.Max(topLeft.X, bottomRight.X);
			float bottom = Math.Max(topLeft.Y, bottomRight.Y);
            return RectangleF.FromLTRB(left, top, right, bottom);
		}

		/// <summary>
		/// The sign of the size decides which way to step. A positive size steps down by one and a
		/// negative size steps up by one, so zero size leaves the position unchanged. For example,
		/// width 10 gives 9, width -10 gives -9 and width 0 gives 0.
		/// </summary>
		private static int ReduceDimension(int sizeSign, int position)
		{
			if(sizeSign > 0)
			{
				position -= 1;
			}
			else if(sizeSign < 0)
			{
				position += 1;
			}
			return position;
		}

		private static int ExpandDimension(int sizeSign, int position)
		{
			if(sizeSign > 0)
			{
				position += 1;
			}
			else if(sizeSign < 0)
			{
				position -= 1;
			}
			return position;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
        public static bool Contains(Rectangle rectangle, Point point)
        {
            int x = point.X;
            int y = point.Y;
            // Both edges are inclusive, so a point on Right or Bottom counts as contained. This
            // differs from Rectangle.Contains, which excludes those edges.
            return (rectangle.X <= x) && (x <= rectangle.Right) && (rectangle.Y <= y) && (y <= rectangle.Bottom);
        }

		/// <summary>
		/// For internal use only.
		/// </summary>
        public static bool Contains(Rectangle rectangle, PointF point)
        {
            float x = point.X;
            float y = point.Y;
            return (rectangle.X <= x) && (x <= rectangle.Right) && (rectangle.Y <= y) && (y <= rectangle.Bottom);
        }
        
        /// <summary>
		/// For internal use only.
		/// </summary>
        public static Rectangle NormalizeSize(Rectangle rectangle)
		{
			if(rectangle.Width < 0)
			{
				rectangle.Width = 0;
			}

			if(rectangle.Height < 0)
			{
				rectangle.Height = 0;
			}

            return rectangle;
		}

        /// <summary>
		/// For internal use only.
		/// </summary>
        public static Rectangle ReduceAndNormalize(Rectangle rectangle, Size sizeToReduceBy)
        {
            // Reducing past zero is clamped to zero. For example, width 5 reduced by 8 gives 0,
            // not -3.
            rectangle.Width -= sizeToReduceBy.Width;
            rectangle.Height -= sizeToReduceBy.Height;
            return NormalizeSize(rectangle);
        }

		/// <summary>
		/// For internal use only.
		/// </summary>
        public static Rectangle MoveToOrigin(Rectangle rectangle)
        {
            // Only the position is reset, and the size is kept.
            rectangle.X = 0;
            rectangle.Y = 0;
            return rectangle;

        }
    }
}
