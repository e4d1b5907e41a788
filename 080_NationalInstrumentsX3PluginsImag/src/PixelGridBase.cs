using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
	/// <summary>
	/// Grid of T indexed [x, y]. Writes outside the bounds are ignored, but reads are not checked.
	/// Changed fires after each write, or once when the outermost Suspend is disposed.
	/// </summary>
	public abstract class PixelGridBase<T> : IReadOnlyPixelGrid<T>, IDisposable
	{
		// Margin between boxes
		protected const int PixelMargin = 1;
		// Size of individual boxes
		protected const int PixelSize = 3;
		// Number of boxes in a group
		protected const int PixelGroupSize = 16;
		public int Width { get; protected set; }
		public int Height { get; protected set; }
		protected readonly T[,] grid;
		protected bool hasUnreportedChanges = false;
		protected int suspendCount = 0;

		// Each grid draws one form of design image: the on/off grid its whole self, the colour grid a window of a destination
		// grid. The control asks each only for its own form, so neither overrides the other and that form is not supported.
		public virtual ImageSource ToDesignImage(ImageSource source, Color onColor, Color offColor, Color borderColor, out int bitmapWidth, out int bitmapHeight) { throw new NotSupportedException(); }
        public virtual ImageSource ToDesignImage(ImageSource source, Color offColor, Color borderColor, int w, int h, int startx, int starty, out int bitmapWidth, out int bitmapHeight) { throw new NotSupportedException(); }
		public abstract ImageSource ToPreviewImage(ImageSource source, Color onColor, Color offColor);

		/// <summary>
		/// Returns the grid itself; nested calls only count up. Each call must be disposed exactly
		/// once, and Changed fires on the last dispose only if something was written.
		/// </summary>
		public IDisposable Suspend()
		{
			Interlocked.Increment(ref suspendCount);
			return this;
		}

		// Triggers OnChange when we leave suspension and hasUnreportedChanges is true
		void IDisposable.Dispose()
		{
			bool finalRelease = Interlocked.Decrement(ref suspendCount) == 0;
			if (finalRelease && hasUnreportedChanges)
				OnChanged();
		}

		public event Action<PixelGridBase<T>> Changed;
		protected void OnChanged()
		{
			hasUnreportedChanges = false;
			if (Changed != null)
				Changed(this);
		}

		public T this[int x, int y]
		{
			// No bounds check here; an out-of-range read throws IndexOutOfRangeException.
			get { return grid[x, y]; }
			set
			{
				// Eat requests to set out-of-bounds values
				if (x < 0 || x >= Width || y < 0 || y >= Height)
					return;

				grid[x, y] = value;
				// Marks a change even when the value written equals the old one.
				hasUnreportedChanges = true;
				if (suspendCount == 0)
					OnChanged();
			}
		}

		public T this[PointInt point]
		{
			get { return this[point.X, point.Y]; }
			set { this[point.X, point.Y] = value; }
		}

		public PixelGridBase(int w, int h)
		{
			grid = new T[w, h];
			Width = w;
			Height = h;
		}

		public void SetAll(T color)
		{
			using (Suspend())
			{
				// Loop through all pixels and set them to specified color
				for (int x = 0; x < Width; x++)
				{
					for (int y = 0; y < Height; y++)
					{
						this[x, y] = color;
					}
				}
			}
		}

		public void SetSubImage(PixelGridBase<T> pic, int offsetX, int offsetY)
		{
			using (Suspend())
			{
				// The copy is clipped to both grids. With offsetX -2, pic width 5 and Width 10, x
				// runs 0..2 and reads pic columns 2..4.
				int startX = Math.Max(offsetX, 0),
					startY = Math.Max(offsetY, 0), 
					endX = Math.Min(Width, pic.Width + offsetX), 
					endY = Math.Min(Height, pic.Height + offsetY);

				for (int x = startX; x < endX; x++)
					for (int y = startY; y < endY; y++)
						this[x, y] = pic[x - offsetX, y - offsetY];
			}
		}

		/// <summary>
		/// Edges are inclusive: x 2 with width 3 covers columns 2..5. An edge lying outside the
		/// grid is skipped entirely. The side loops leave out the first and last rows, which the
		/// top and bottom edges cover.
		/// </summary>
		public void DrawRect(int x, int y, int width, int height, T color, PenSize penSize)
		{
			using (Suspend())
			{
				// Width and height can be negative when dragged up or left, so we fixup
				if (width < 0)
				{
					x += width;
					width *= -1;
				}
				if (height < 0)
				{
					y += height;
					height *= -1;
				}
				// initial bounds
				int right = x + width;
				int bot = y + height;

				int maxRight = Math.Min(right, Width - 1);
				int maxBot = Math.Min(bot, Height - 1);
				int minLeft = Math.Max(x, 0);
				int minTop = Math.Max(y, 0);

				// Top lines
				if (y >= 0)
					for (int xx = minLeft; xx <= maxRight; xx++)
						fillKernelCenteredOnPoint(xx, y, penSize, color);

				// Bottom lines
				if (bot < Height)
					for (int xx = minLeft; xx <= maxRight; xx++)
						fillKernelCenteredOnPoint(xx, bot, penSize, color);

				// Left lines
				if (x >= 0)
					for (int yy = minTop + 1; yy < maxBot; yy++)
						fillKernelCenteredOnPoint(x, yy, penSize, color);

				// Right lines
				if (right < Width)
					for (int yy = minTop + 1; yy < maxBot; yy++)
						fillKernelCenteredOnPoint(right, yy, penSize, color);
			}
		}

		public void FillRect(int x, int y, int width, int height, T color)
		{
			using (Suspend())
			{
				// Width and height can be negative when dragged up or left, so we fixup
				if (width < 0)
				{
					x += width;
					width *= -1;
				}
				if (height < 0)
				{
					y += height;
					height *= -1;
				}
				// initial bounds
				int right = Math.Min(x + width, Width - 1);
				int bot = Math.Min(y + height, Height - 1);
				x = Math.Max(x, 0);
				y = Math.Max(y, 0);

				for (int xx = x; xx <= right; xx++)
					for (int yy = y; yy <= bot; yy++)
						this[xx, yy] = color;
			}
		}

		/// <summary>
		/// The bounding box is left..left+width inclusive. The curve is traced twice: by column
		/// where it is flatter than 45 degrees and by row where it is steeper, so neither part
		/// leaves gaps. The other half is mirrored through the center.
		/// </summary>
		public void DrawEllipse(int left, int top, int width, int height, T color, PenSize penSize)
		{
			using (Suspend())
			{
				// A flat ellipse is drawn as a line
				if (width == 0 || height == 0)
				{
					DrawLine(left, top, left + width, top + height, color, penSize);
					return;
				}

				// Width and height can be negative when dragged up or left, so we fixup
				if (width < 0)
				{
					left += width;
					width *= -1;
				}
				if (height < 0)
				{
					top += height;
					height *= -1;
				}
				// initial bounds
				int right = left + width;
				int bot = top + height;

				// Scale half-height and half-width of the ellipse
				double a = height / 2.0;
				double b = width / 2.0;
				// Pixel xx is sampled at xx + 0.5, so the center is shifted by half a pixel to
				// match.
				double centerX = left + b + 0.5;
				double centerY = top + a + 0.5;

				// Find the x coordinate where the slope of the ellipse is 1;
				// between it and its mirror the ellipse is traced column by column.
				int linePairPointCandidate1 = (int)(b * b / Math.Sqrt(a * a + b * b) + centerX);
				// Mirrors the bound about the center: left + right - c.
				int linePairPointCandidate2 = left + right - linePairPointCandidate1;

				// Trace the portion of the ellipse defined by y = a * sqrt(1 - (x/b)^2) between x1 and -x1
				for (int xx = linePairPointCandidate2; xx <= linePairPointCandidate1; xx++)
				{
					double offset = (xx + 0.5 - centerX) / b;
					// The clamp keeps the square root's argument from going negative, which would
					// produce NaN.
					if (offset > 1.0)
						offset = 1.0;
                    int yDist = (int)(a * Math.Sqrt(1.0 - offset * offset) + centerY);
                    fillKernelCenteredOnPoint(xx, yDist, penSize, color);
                    fillKernelCenteredOnPoint(xx, bot - yDist + top, penSize, color);
				}

				// Find the y coordinate where the slope of the ellipse is 1;
				// between it and its mirror the ellipse is traced row by row.
				linePairPointCandidate1 = (int)(a * a / Math.Sqrt(a * a + b * b) + centerY);
				linePairPointCandidate2 = top + bot - linePairPointCandidate1;

				// Trace the portion of the ellipse defined by x = b * sqrt(1 - (y/a)^2) between y1 and -y1
				for (int yy = linePairPointCandidate2; yy <= linePairPointCandidate1; yy++)
				{
					double offset = (yy + 0.5 - centerY) / a;
					if (offset > 1.0)
						offset = 1.0;
                    int xDist = (int)(b * Math.Sqrt(1.0 - offset * offset) + centerX);
                    fillKernelCenteredOnPoint(xDist, yy, penSize, color);
                    fillKernelCenteredOnPoint(left - xDist + right, yy, penSize, color);
				}
			}
		}

        /// <summary>
        /// The first pass fills one vertical span per column. The second fills horizontal spans
        /// over the steep rows near the ends. penSize is used only for the flat case.
        /// </summary>
        public void FillEllipse(int left, int top, int width, int height, T color, PenSize penSize)
        {
            using (Suspend())
            {
                // A flat ellipse is drawn as a line
                if (width == 0 || height == 0)
                {
                    DrawLine(left, top, left + width, top + height, color, penSize);
                    return;
                }

                // Width and height can be negative when dragged up or left, so we fixup
                if (width < 0)
                {
                    left += width;
                    width *= -1;
                }
                if (height < 0)
                {
                    top += height;
                    height *= -1;
                }
                // initial bounds
                int right = left + width;
                int bot = top + height;

                // Scale half-height and half-width of the ellipse
                double a = height / 2.0;
                double b = width / 2.0;
                double centerX = left + b + 0.5;
                double centerY = top + a + 0.5;
                for (int xx = left; xx <= right; xx++)
                {
                    double offset = (xx + 0.5 - centerX) / b;
                    if (offset > 1.0)
                        offset = 1.0;
                    int yDist = (int)(a * Math.Sqrt(1.0 - offset * offset) + centerY);
                    // yDist mirrored about the horizontal center line gives the top of the span.
                    int minY = bot - yDist + top;
                    int maxY = yDist;
                    for (int yy = minY; yy <= maxY; yy++)
                    {
                        this[xx, yy] = color;
                    }
                }

                // Find the y coordinate where the slope of the ellipse is 1;
                // between it and its mirror the ellipse is filled row by row.
                int linePairPointCandidate1 = (int)(a * a / Math.Sqrt(a * a + b * b) + centerY);
                int linePairPointCandidate2 = top + bot - linePairPointCandidate1;

                // Fill the portion of the ellipse defined by x = b * sqrt(1 - (y/a)^2) between y1 and -y1
                for (int yy = linePairPointCandidate2; yy <= linePairPointCandidate1; yy++)
                {
                    double offset = (yy + 0.5 - centerY) / a;
                    if (offset > 1.0)
                        offset = 1.0;
                    int xDist = (int)(b * Math.Sqrt(1.0 - offset * offset) + centerX);
                    int minX = left - xDist + right;
                    int maxX = xDist;
                    for (int xx = minX; xx <= maxX; xx++)
                    {
                        this[xx, yy] = color;
                    }
                }
            }
        }

		/// <summary>
		/// The text is rendered in Verdana at size, then downsampled: each factor x factor block
		/// becomes one grid pixel if its mean alpha exceeds threshold. factor must be at least 1,
		/// or the loops never advance.
		/// </summary>
		public void DrawString(string s, int x, int y, int size, int factor, double threshold, T color)
		{
			using (Suspend())
			{
				// Use a portable string drawing technique and then adapt it to this grid
				var e = new TextBlock {FlowDirection = FlowDirection.LeftToRight};
				e.FontSize = size;
				e.FontFamily = new FontFamily("Verdana");
				e.Text = s;
				// WPF sizes a text block in layout only, which one outside a window gets here
				e.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				e.Arrange(new Rect(e.DesiredSize));
				// Render the string to a bitmap
				var bmp = new RenderTargetBitmap((int)e.ActualWidth, (int)e.ActualHeight, 96, 96, PixelFormats.Pbgra32);
				bmp.Render(e);
				var pixels = bmp.GetPixels();
				// Sampling rows start at 1, so bitmap row 0 is never read.
				for (int xx = 0; xx <= bmp.PixelWidth - factor; xx += factor)
				{
					for (int yy = 1; yy <= bmp.PixelHeight - factor; yy += factor)
					{
						// Take an average of the alphas in a factor x factor area
						double avg = 0;
						for (int pxx = 0; pxx < factor; pxx++)
						{
							for (int pyy = 0; pyy < factor; pyy++)
							{
								// Shift right by 24 to get the alpha value, mask off everything else
								int val = ((pixels[(yy + pyy) * bmp.PixelWidth + xx + pxx] >> 24) & 0x7f);
								// Alpha is masked to 7 bits and divided by 128, so avg stays below
								// 1 and a threshold of 1 or more draws nothing.
								double alpha = val / 128.0;
								avg += alpha;
							}
						}
						avg /= factor * factor;
						// If avg is over the threshold, give the corresponding pixel our color
						if (avg > threshold && xx / factor + x < Width && yy / factor + y < Height)
						{
							this[xx / factor + x, yy / factor + y] = color;
						}
					}
				}
			}
		}

        public void DrawPoint(int x, int y, T color, PenSize penSize)
        {
            using (Suspend())
            {
                fillKernelCenteredOnPoint(x, y, penSize, color);
            }
        }

		/// <summary>
		/// Modified Bresenham's. Draws a line between (x0, y0) and (x1, y1) with the given pen size.
		/// </summary>
		public void DrawLine(int x0, int y0, int x1, int y1, T color, PenSize penSize)
		{
			using (Suspend())
			{
                // x and y differential
                int deltaX = x1 - x0;
                int deltaY = y1 - y0;

                // Avoid division by zero error by drawing a single point
                if ((deltaX == 0) && (deltaY == 0))
                {
                    DrawPoint(x0, y0, color, penSize);
                    return;
                }
                // If the slope is between -1 and 1
                if (Math.Abs(deltaX) > Math.Abs(deltaY))
                {
                    // Make sure we're going left to right
                    if (deltaX < 0)
                    {
                        int tempX, tempY;

                        tempX = x1;
                        x1 = x0;
                        x0 = tempX;

                        tempY = y1;
                        y1 = y0;
                        y0 = tempY;
                    }

                    // deltaX and deltaY come from before the swap, but a swap flips the sign of
                    // both, so the slope is unchanged.
                    double slope = (double)deltaY / (double)deltaX;
                    double centerY = y0 + 0.5;

                    // One point per step along the major axis, endpoints included. (0,0) to (4,2)
                    // gives slope 0.5, centerY 0.5, 1, 1.5, 2, 2.5, and rows 0, 1, 1, 2, 2.
                    for (int xx = x0; xx <= x1; xx++)
                    {
                        fillKernelCenteredOnPoint(xx, (int)centerY, penSize, color);
                        centerY += slope;
                    }
                }
                // Else take advantage of the symmetry of lines and reflect the lines about the line y = x, so the slope is now -1 <= m <= 1
                else
                {
                    if (deltaY < 0)
                    {
                        int temp;

                        temp = x1;
                        x1 = x0;
                        x0 = temp;
                        temp = y1;
                        y1 = y0;
                        y0 = temp;
                    }

                    double invSlope = (double)deltaX / (double)deltaY;
                    double centerX = x0 + 0.5;
                    for (int yy = y0; yy <= y1; yy++)
                    {
                        fillKernelCenteredOnPoint((int)centerX, yy, penSize, color);
                        centerX += invSlope;
                    }
                }
			}
		}

        /// <summary>
        /// Small sets one pixel. Other sizes use the enum value as the side of a square and set the
        /// points strictly inside radius kernel/2. For a value of 5 the radius is 2, which sets
        /// only the 3x3 block around the point.
        /// </summary>
        protected void fillKernelCenteredOnPoint(int x, int y, PenSize size, T color)
        {
            // Edge case where we want to draw one dot
            if (size == PenSize.Small)
            {
                this[x, y] = color;
                return;
            }

            // kernel is the side length of a square kernel
            int kernel = (int)size;
            // radius is distance from the center to the edge
            int radius = kernel / 2;
            int startX = x - radius;
            int startY = y - radius;
            for (int xx = startX; xx < startX + kernel; xx++)
            {
                for (int yy = startY; yy < startY + kernel; yy++)
                {
                    // Test if the current point is inside a circle around X and Y
                    if ((xx - x) * (xx - x) + (yy - y) * (yy - y) < radius * radius)
                    {
                        this[xx, yy] = color;
                    }
                }
            }
        }

		/// <summary>
		/// 4-connected breadth-first fill. Pixels are recolored when enqueued, so each is queued
		/// once. The start point must be in bounds. The early return is needed: if the colors were
		/// equal, recolored pixels would still match and be queued forever.
		/// </summary>
		public void BrushfireFill(int x, int y, T color)
		{
			T startStone = this[x, y];

			// No change
			if (color.Equals(startStone)) return;

			using (Suspend())
			{
				var q = new Queue<Tuple<int, int>>();

				ConditionalEnqueue(q, x, y, color, startStone);

				while (q.Count > 0)
				{
					var p = q.Dequeue();
					int xx = p.Item1, yy = p.Item2;
					// enqueue left
					if (xx > 0)
						ConditionalEnqueue(q, xx - 1, yy, color, startStone);
					// enqueue right
					if (xx < Width - 1)
						ConditionalEnqueue(q, xx + 1, yy, color, startStone);
					// enqueue top
					if (yy > 0)
						ConditionalEnqueue(q, xx, yy - 1, color, startStone);
					// enqueue bottom
					if (yy < Height - 1)
						ConditionalEnqueue(q, xx, yy + 1, color, startStone);
				}
			}
		}

		protected void ConditionalEnqueue(Queue<Tuple<int, int>> q, int x, int y, T newColor, T oldColor)
		{
			if (this[x, y].Equals(oldColor))
			{
				this[x, y] = newColor;
				q.Enqueue(Tuple.Create(x, y));
			}
		}

		/// <summary>
		/// Premultiplies each channel by alpha with truncating integer division: A 128, R 255 gives
		/// 128. An alpha of 128 or more makes the int negative, but the bit layout is unchanged.
		/// </summary>
		public static int ArgbToPArgbInt32(Color color)
		{
			// Implements premultiplied picture formula (http://msdn.microsoft.com/en-us/library/aa970062.aspx)
			// This is necessary for 32 bit color formats in graphics settings

			var alpha = color.A;
			var newRed = alpha * color.R / 255;
			var newGreen = alpha * color.G / 255;
			var newBlue = alpha * color.B / 255;

			return (alpha << 24) | (newRed << 16) | (newGreen << 8) | newBlue;
		}

		/// <summary>
		/// Only unpacks the four bytes; the channels stay premultiplied.
		/// </summary>
		public static Color PArgbInt32ToArgb(int color)
		{
			return
				Color.FromArgb(
					(byte)((color >> 24) & 0xff), 
					(byte)((color >> 16) & 0xff), 
					(byte)((color >> 8) & 0xff), 
					(byte)((color) & 0xff));
		}
	}
}
