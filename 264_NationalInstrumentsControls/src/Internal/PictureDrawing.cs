using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using NationalInstruments.Core;


namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// The class PictureDrawing supports the drawing of a LabVIEW picture control
	/// </summary>
	internal class PictureDrawing
	{
		/// <summary>
		/// Maps each element name of the drawing text to its handler; an element name missing from
		/// this map makes the whole parse fail with a FormatException.
		/// </summary>
		private readonly Dictionary<string, Draw> _drawingFunctions;
		/// <summary>
		/// Pen position carried between commands and between calls, so relative moves and lines
		/// continue from where the last command left the pen.
		/// </summary>
		private Point _penPosition = new Point(0, 0);
		/// <summary>
		/// Accumulates every drawing added since the last erase; each call adds to it unless
		/// eraseFirst clears it.
		/// </summary>
		private readonly DrawingGroup _drawingGroup = new DrawingGroup();

		/// <summary>
		/// The public constructor of PictureDrawing, initializes _drawingFunctions
		/// </summary>
		public PictureDrawing()
		{
			// mapping of drawing functions to opcodes, opcodes are given by the LabVIEW program
			_drawingFunctions = new Dictionary<string, Draw>
			{
				{ LocalizationHelpers.NotLocalized("line"), DrawLine },
				{ LocalizationHelpers.NotLocalized("polyline"), DrawPolyLine },
				{ LocalizationHelpers.NotLocalized("point"), DrawPoint },
				{ LocalizationHelpers.NotLocalized("rect"), DrawRectangle },
				{ LocalizationHelpers.NotLocalized("grayedrect"), DrawGrayedOutRectangle },
				{ LocalizationHelpers.NotLocalized("roundrect"), DrawRoundRectangle },
				{ LocalizationHelpers.NotLocalized("ellipse"), DrawEllipse },
				{ LocalizationHelpers.NotLocalized("arc"), DrawArc },
				{ LocalizationHelpers.NotLocalized("circle"), DrawCircle },
				{ LocalizationHelpers.NotLocalized("textpt"), DrawTextAtPoint },
				{ LocalizationHelpers.NotLocalized("textrect"), DrawTextInRect },
				{ LocalizationHelpers.NotLocalized("img"), DrawImage },
				{ LocalizationHelpers.NotLocalized("imgdata"), DrawImageData }
			};
		}

		/// <summary>
		/// Draws a DrawingImage of given data, the data is a LabVIEW xml-formatted-string
		/// </summary>
		/// <param name="data">The xml-string containing all relevant information
		///                     needed for the drawing</param>
		/// <param name="eraseFirst">See remarks</param>
		/// <returns>The picture as a drawing image</returns>
		/// <remarks>
		/// If eraseFirst is set to true all the drawing objects will be erased before the creation of the new drawing,
		/// if the string data has erase as the first command (i.e. ClearPicture), it will not be added,
		/// and the method will return null
		/// </remarks>
		public DrawingImage DrawPicture(string data, bool eraseFirst)
		{
			// Parsed before any erase, so the pen position is already updated by this data even
			// when the result turns out empty.
			var drawingVisual = ParseDrawingVisual(data);
			if (eraseFirst)
			{
				// Clearing happens even when the new data draws nothing, so an erase with empty
				// data blanks the picture and returns null instead of an image.
				_drawingGroup.Children.Clear();
				if (drawingVisual == null)
				{
					return null;
				}
			}

			// Without eraseFirst, empty data still produces an image of the drawings kept so far.
			if (drawingVisual != null)
			{
				NationalInstruments.Core.Log.Assert(2736286079, drawingVisual.Drawing != null, LocalizationHelpers.NotLocalized("drawingVisual.Drawing should not be null"));
				_drawingGroup.Children.Add(drawingVisual.Drawing);
			}

			// clone the drawingGroup, so any following modification to the drawing won't change the actual drawing image
			DrawingGroup visualGroup = _drawingGroup.Clone();

			// workaround to fix the size of the drawing image, so the drawing won't be clipped into less space than the picture itself
			DrawingVisual visualHolder = new DrawingVisual();
			using (DrawingContext context = visualHolder.RenderOpen())
			{
				// A transparent 1x1 rectangle at the origin forces the bounds to include (0,0), so
				// content drawn at, say, (20,30) keeps its offset instead of being shifted to the
				// top left.
				context.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, 1, 1));
			}
			NationalInstruments.Core.Log.Assert(3377593231, visualHolder.Drawing != null, LocalizationHelpers.NotLocalized("visualHolder.Drawing should not be null"));
			visualGroup.Children.Add(visualHolder.Drawing);

			// Bounds are read after the origin rectangle is added, so Right and Bottom are never
			// below 1.
			Rect bounds = visualGroup.Bounds;
			// set clip geometry if any part of the drawings is drawn outside the expected bounds, i.e. left and top should be 0
			if (bounds.Left < 0 || bounds.Top < 0)
			{
				// Clips to the positive quadrant only; e.g. bounds from (-5,-5) to (40,30) become
				// a clip of (0,0)-(40,30), cutting off whatever lies left of or above the origin.
				Rect clipRect = new Rect(0, 0, bounds.Right, bounds.Bottom);
				visualGroup.ClipGeometry = new RectangleGeometry(clipRect);
			}

			// Freezing the clone and the image lets them be used on other threads and keeps later
			// changes to _drawingGroup out of images already returned.
			visualGroup.Freeze();
			DrawingImage resultImage = new DrawingImage(visualGroup);
			resultImage.Freeze();
			return resultImage;
		}

		/// <summary>
		/// Parses the data (xml) string and converts the it into a DrawingVisual
		/// </summary>
		/// <param name="data">The data to parse</param>
		/// <returns>A DrawingVisual - or null if there is no visual to draw</returns>
		private DrawingVisual ParseDrawingVisual(string data)
		{
			// Null or empty data draws nothing and leaves the pen where it was.
			if (string.IsNullOrEmpty(data))
			{
				return null;
			}
			// Stays false when every command draws nothing, so an all-transparent drawing is
			// reported as null.
			var drawingNonEmpty = false;
			var drawingVisual = new DrawingVisual();
			using (var dc = drawingVisual.RenderOpen())
			{
				try
				{
					// make the input into one string to feed XML reader,
					// a root node is needed since the data may hold several elements
					string rootElementName = LocalizationHelpers.NotLocalized("<root>");
					string endOfRootElementName = LocalizationHelpers.NotLocalized("</root>");
					
					// place the pen at the origin of the drawing before the commands are applied
					string penPosition = LocalizationHelpers.NotLocalized("<pos>0 0 1</pos>");
					// The data may hold several sibling elements, which XElement.Parse rejects
					// without one wrapping root.
					var stringBuilder = new StringBuilder(rootElementName);
					// An absolute move to (0,0) runs before the commands, so every call's relative
					// moves start from the origin rather than from the last call's pen position.
					stringBuilder.AppendLine(penPosition);
					stringBuilder.AppendLine(data);
					stringBuilder.AppendLine(endOfRootElementName);
					// Malformed XML throws an XmlException, which the FormatException handler
					// below does not catch, so it reaches the caller.
					var rootElements = XElement.Parse(stringBuilder.ToString()).Elements();

					foreach (var element in rootElements) // may be 0
					{
						var opcode = element.Name.ToString();

						if (opcode == LocalizationHelpers.NotLocalizedControls("pos"))
						{
							MovePen(element);
						}
						else
						{
							Draw function;
							if (_drawingFunctions.TryGetValue(opcode, out function))
							{
								// calls the corresponding drawing function with correct parameters depending on the opcode
								if (function(dc, element)) // a true will be return by the member of the dictionary
								{
									drawingNonEmpty = true;
								}
							}
							else
							{
								// An unknown element name aborts the remaining commands; anything
								// already drawn to dc stays, and drawingNonEmpty decides whether
								// it is returned.
								throw new FormatException(LocalizationHelpers.NotLocalized("Cannot parse the current drawing element"));
							}
						}
					}
				}
				catch (FormatException e)
				{
					// if the xml data is not written in the expected format or some of the attributes
					// are in the wrong format, the image should not be updated and the exception must be catched
					NationalInstruments.Core.Log.LogError(941270123, e, LocalizationHelpers.NotLocalized("Format exception of unexpected picture xml format"));
				}
			}

			// Returns null when nothing was drawn.
			if (!drawingNonEmpty)
			{
				return null;
			}
			return drawingVisual;
		}

		#region Draw Functions

		/// <summary>
		/// Moves the the Pen to a sign position, a vector to the current pen position, or
		/// a sign position as a vector with respect to (0,0), depending on the last/third
		/// argument inside the string, either 0 for the last, or 1 for the second case
		/// </summary>
		/// <param name="e">The element containing the pen position related data</param>
		private void MovePen(XElement e)
		{
			// Expects "x y mode" where mode 1 is absolute and anything else a relative move.
			string[] data = ParseDrawingParameters(e.Value, 3, LocalizationHelpers.NotLocalized("MovePen: "));
			MovePenCore(data, 0);
		}

		/// <summary>
		/// Draws a point, moves the pen as given in the element input parameter and takes
		/// the new pen position as the position of the point, the radius and the brush
		/// as the parameter in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element codes position, pen, brush data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private bool DrawPoint(DrawingContext dc, XElement e)
		{
			// "x y 0|1 radius 0x12345678<brush>"
			// "radius 0x00ffddff" means the purple color with translucent, the first of the 8 chars
			// after 0x is f - translucent, 0 - opaque
			string[] data = ParseDrawingParameters(e.Value, 5, LocalizationHelpers.NotLocalized("DrawPoint: "));
			// The point is placed at the pen position after the move, and that move also carries
			// over to later commands.
			MovePenCore(data, 0);
			double radius = ParseDouble(data, 3);
			SolidColorBrush brush = ParseBrush(data, 4);
			DrawPointCore(dc, brush, _penPosition, radius);
			// A fully transparent brush still draws an invisible ellipse, but the point does not
			// count as drawn.
			return brush != null;
		}

		/// <summary>
		/// Draws a line:
		/// 1. Takes the current pen position as the start point of the line
		/// 2. Moves the pen to the position of the end point of the line
		/// 3. Draws a point at the start point, the line between, and a point at the end point, using the Pen specified
		/// </summary>
		/// <param name="dc">The drawing contex</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private bool DrawLine(DrawingContext dc, XElement e)
		{
			// "x y 0|1 width style 0x12345678<pen>"
			string[] data = ParseDrawingParameters(e.Value, 6, LocalizationHelpers.NotLocalized("DrawLineTo: "));
			// Saved before the move, since the move overwrites the pen position that is the line's
			// start.
			Point point = _penPosition; // this is stored for drawing a point at the original line start point
			// The pen is parsed before the move so a parse failure leaves the pen position
			// unchanged.
			Pen pen = ParsePen(data, 3);
			MovePenCore(data, 0);
			// Round dots with a diameter of the pen width at both ends give the line rounded caps.
			DrawPointCore(dc, pen.Brush, point, pen.Thickness); // draws a point at the original line start point
			// The line ends at the new pen position, which is where the next line continues.
			dc.DrawLine(pen, point, _penPosition);
			DrawPointCore(dc, pen.Brush, _penPosition, pen.Thickness); // draws a point at the line end point
			// The Pen itself is always created, so this returns true even when its brush is
			// transparent.
			return pen != null;
		}

		/// <summary>
		/// Draws a polyline according to the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private bool DrawPolyLine(DrawingContext dc, XElement e)
		{
			// "npoints x1 y1 ... xn yn width style 0x12345678 fillcolor 0x12345678<pen>"
			string[] data = ParseDrawingParameters(e.Value, -1, null);
			// The count is variable, so the length check happens here: n points take 2n values
			// plus 1 count and 4 trailing values; e.g. 3 points give 11 items.
			int length = data.Length;
			string sizeAssertionString = LocalizationHelpers.NotLocalized("The parameters length is wrong to draw poly-line to");
			NationalInstruments.Core.Log.Assert(3817848592, length > 0, sizeAssertionString);
			ushort n = ParseUInt16(data, 0);
			// A zero count would make the First() call in DrawPolyLineCore throw.
			NationalInstruments.Core.Log.Assert(2836521681, n > 0 && length == n * 2 + 5, sizeAssertionString);
			return DrawPolyLineCore(dc, data, n);
		}

		/// <summary>
		/// Draws a rectangle as the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawRectangle(DrawingContext dc, XElement e)
		{
			// "x1 y1 x2 y2 width style 0x12345678 fillColor 0x12345678<rect><pen><brush>"
			string[] data = ParseDrawingParameters(e.Value, 8, LocalizationHelpers.NotLocalized("DrawRectangle: "));
			// Corners are taken as opposite points, so the rectangle is normalised whatever their
			// order.
			Rect rect = ParseRectangle(data, 0);
			Pen pen = ParsePen(data, 4);
			SolidColorBrush brush = ParseBrush(data, 7);
			// Nothing is drawn and false is returned only when there is neither a visible fill nor
			// a pen.
			if (brush == null && pen == null)
			{
				return false;
			}
			dc.DrawRectangle(brush, pen, rect);
			return true;
		}

		/// <summary>
		/// Draws a grayed-out rectangle as the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawGrayedOutRectangle(DrawingContext dc, XElement e)
		{
			// "x1 y1 x2 y2 0x12345678<rect><brush>"
			string[] data = ParseDrawingParameters(e.Value, 5, LocalizationHelpers.NotLocalized("DrawGrayedOutRectangle: "));
			Rect rect = ParseRectangle(data, 0);
			SolidColorBrush brush = ParseBrush(data, 4);
			if (brush != null)
			{
				// The brush is a fresh instance from ParseBrush, so setting its opacity affects
				// only this rectangle; a colour with alpha 255 ends up half transparent.
				brush.Opacity = 0.5;
				dc.DrawRectangle(brush, null, rect);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Draws a rectangle with round corners as the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawRoundRectangle(DrawingContext dc, XElement e)
		{
			// "x1 y1 x2 y2 radx rady width style 0x12345678 fillColor 0x12345678<rect><pen><brush>"
			string[] data = ParseDrawingParameters(e.Value, 10, LocalizationHelpers.NotLocalized("DrawRoundRectangle: "));
			Rect rect = ParseRectangle(data, 0);
			double radiusX = ParseDouble(data, 4);
			double radiusY = ParseDouble(data, 5);
			Pen pen = ParsePen(data, 6);
			SolidColorBrush brush = ParseBrush(data, 9);
			if (brush == null && pen == null)
			{
				return false;
			}
			dc.DrawRoundedRectangle(brush, pen, rect, radiusX, radiusY);
			return true;
		}

		/// <summary>
		/// Draws an ellipse as the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawEllipse(DrawingContext dc, XElement e)
		{
			// "x1 y1 x2 y2 width style 0x12345678 fillColor 0x12345678<rect><pen><brush>"
			string[] data = ParseDrawingParameters(e.Value, 8, LocalizationHelpers.NotLocalized("DrawEllipse: "));
			Rect rect = ParseRectangle(data, 0);
			Pen pen = ParsePen(data, 4);
			SolidColorBrush brush = ParseBrush(data, 7);
			if (brush == null && pen == null)
			{
				return false;
			}
			// WPF wants a centre and radii, so the bounding rectangle is turned into its centre
			// and half its width and height.
			dc.DrawEllipse(brush, pen, rect.GetCenter(), rect.Width / 2, rect.Height / 2);
			return true;
		}

		/// <summary>
		/// Draws an arc as the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn needed, false if nothing is done</returns>
		private static bool DrawArc(DrawingContext dc, XElement e)
		{
			// "x1 y1 x2 y2 starta vara width style 0x12345678 fillColor 0x12345678<rect1><pen><brush>"
			string[] data = ParseDrawingParameters(e.Value, 10, LocalizationHelpers.NotLocalized("DrawArc: "));
			Rect rect = ParseRectangle(data, 0);
			// Start angle, sweep, pen and brush follow the four corner values.
			return DrawArcCore(dc, rect, data, 4);
		}

		/// <summary>
		/// Draws a circle/arc according to the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position, brush, pen data</param>
		/// <returns>True if dc is drawn , false if nothing is done</returns>
		private static bool DrawCircle(DrawingContext dc, XElement e)
		{
			// "radius x y starta vara width style 0x12345678 fillColor 0x12345678<pen><brush>"
			string[] data = ParseDrawingParameters(e.Value, 9, LocalizationHelpers.NotLocalized("DrawCircle: "));
			// A negative radius is clamped to 0, giving an empty rectangle at the centre instead
			// of an inverted one.
			double r = Math.Max(0, ParseDouble(data, 0));
			Point point = ParsePoint(data, 1);
			Vector vector = new Vector(r, r);
			// Bounding square of the circle, e.g. radius 5 at (10,10) gives (5,5)-(15,15).
			Rect rect = new Rect(point + vector, point - vector);
			// The circle is drawn as an arc, so a sweep short of 360 gives a pie slice.
			return DrawArcCore(dc, rect, data, 3);
		}

		#region OpCode Text functions

		/// <summary>
		/// Draws text at a point, placed by alignment and by orientation 0-3; the alignment adjusts
		/// the origin before any rotation.
		/// </summary>
		private static bool DrawTextAtPoint(DrawingContext dc, XElement e)
		{
			// For drawing text with orientation, text color, backgound color and align according to the given point
			// "orientation 0x00ffffff 0x00000000 x y h-align v-align<p>"
			ushort orientation;
			SolidColorBrush backgroundColor;
			FormattedText formattedText = ParseFormattedText(e, out orientation, out backgroundColor);
			Point origin;
			ushort horizontalAlignment;
			ushort verticalAlignment;
			ParseOpCodeTextPoint(e, out origin, out horizontalAlignment, out verticalAlignment);
			// create a rectangle of the same as size as the formatted text for back ground drawing,
			// the background rectangle is always horizontal no matter how the text has been rotated
			double textWidth = formattedText.WidthIncludingTrailingWhitespace;
			double textHeight = formattedText.Height;
			// The background starts at the unadjusted origin; below, only its X follows the
			// horizontal alignment, while the text origin takes the vertical adjustment.
			Rect backgroundRectangle = new Rect(origin.X, origin.Y, textWidth, textHeight);

			// Adjust Y, always vertical, to the required alignment option
			// Y is the top edge of the formatted text, so when align bottom is specified, we need to adjust it from the passed Y
			switch (verticalAlignment)
			{
				case 1: // vertical center
					origin.Y -= textHeight / 2;
					break;
				case 2: // bottom
					origin.Y -= textHeight;
					break;
				case 0: // top
					break;
				default:
					NationalInstruments.Core.Log.Assert(3023460473, false, LocalizationHelpers.NotLocalized("vertical alignment opcode should always be between 0 and 2"));
					break;
			}
			
			// Adjust X with respect to the orientation and required horizontal alignment
			switch (horizontalAlignment)
			{
				case 0: // left
					// With a text alignment other than Left, WPF places the text relative to
					// origin.X itself, which is why only the background X is moved for center and
					// right.
					formattedText.TextAlignment = TextAlignment.Left;
					break;
				case 1: // center
					formattedText.TextAlignment = TextAlignment.Center;
					backgroundRectangle.X = origin.X - textWidth / 2;
					break;
				case 2: // right
					formattedText.TextAlignment = TextAlignment.Right;
					backgroundRectangle.X = origin.X - textWidth;
					break;
				default:
					NationalInstruments.Core.Log.Assert(3925724774, false, LocalizationHelpers.NotLocalized("invalid horizontal alignment"));
					break;
			}

			// distinguid between the orientation and adjust X
			double angle = 0;
			// The origin shift makes the rotated text's top-left land back near the given point,
			// e.g. a 12-high text starting at X = 100 is drawn at X = 112 and rotated by 90
			// degrees.
			if (orientation == 2) // rotate left by 90 degree, position center on origin  
			{
				backgroundRectangle.X += textHeight;
				origin.X += textHeight;
				angle = 90;
			}
			else if (orientation == 3) // roate rotate right by 90 degree, position center on origin
			{
				backgroundRectangle.Y += textWidth;
				origin.Y += textWidth;
				angle = -90;
			}
			// An angle of 0 leaves orientations 0 and 1 unrotated; vertical text is stacked by
			// ParseFormattedText instead.
			RotateTransform rotation = new RotateTransform(angle, origin.X, origin.Y);

			// The background is drawn under the same rotation so it stays with the text.
			dc.PushTransform(rotation);
			dc.DrawRectangle(backgroundColor, null, backgroundRectangle);
			dc.DrawText(formattedText, origin);
			dc.Pop();

			return true;
		}

		/// <summary>
		/// Draws text clipped to a rectangle; the rotation pivots on the rectangle corner the text
		/// has to start from.
		/// </summary>
		private static bool DrawTextInRect(DrawingContext dc, XElement e)
		{
			// For drawing text with orientation, text color, backgound color and align according to the given rectanle area
			// "orientation 0x00ffffff 0x00000000 x1 y1 x2 y2<opc1>"
			ushort orientation;
			SolidColorBrush backgroundColor;
			FormattedText formattedText = ParseFormattedText(e, out orientation, out backgroundColor);
			Rect rectangle = ParseOpCodeTextRect(e);
			Point origin = new Point(rectangle.X, rectangle.Y);
			double angle = 0;
			if (orientation == 2) // rotate left by 90 degree
			{
				// A 90 degree turn about the top-right corner makes the text run downwards inside
				// the rectangle.
				origin.X += rectangle.Width;
				angle = 90;
			}
			else if (orientation == 3)// rotate right by 90 degree
			{
				origin.Y += rectangle.Height;
				angle = -90;
			}
			// The background is drawn before the clip and rotation, so it always fills the
			// unrotated rectangle.
			dc.DrawRectangle(backgroundColor, null, rectangle);
			RectangleGeometry clipRect = new RectangleGeometry(rectangle);
			RotateTransform rotation = new RotateTransform(angle, origin.X, origin.Y);
			// The clip is pushed before the transform, so it is applied in unrotated coordinates
			// and the rectangle bounds the text whatever its angle.
			dc.PushClip(clipRect);
			dc.PushTransform(rotation);
			dc.DrawText(formattedText, origin);
			// Two Pops, one for the transform and one for the clip, in reverse order of the
			// pushes.
			dc.Pop();
			dc.Pop();

			return true;
		}

		#endregion OpCode Text functions

		#region Image Drawing

		/// <summary>
		/// Draws an image according to the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position and image data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawImage(DrawingContext dc, XElement e)
		{
			// "<b64image/>0 0<point>"
			// "imageDataString 0 0" => draw image at (0,0)
			// "imageDataString 5 3" => draw image at (5,3)
			byte[] imageData = ParseBase64ImageData(e.Value);
			// Missing or non-Base64 content is skipped quietly and is not treated as a format
			// error.
			if (imageData == null)
			{
				return false;
			}
			BitmapImage image = new BitmapImage();
			try
			{
				using (MemoryStream memoryStream = new MemoryStream(imageData))
				{
					image.BeginInit();
					image.StreamSource = memoryStream;
					// OnLoad reads all pixels during EndInit, so the stream may be disposed at the
					// end of the using block.
					image.CacheOption = BitmapCacheOption.OnLoad;
					image.EndInit();
					image.Freeze();
				}
			}
			catch (NotSupportedException) // some image data cannot be used as ImageSource
			{
				return false;
			}

			// The position comes from a "point" attribute; without it Attribute returns null and
			// this throws NullReferenceException.
			string pointData = e.Attribute(LocalizationHelpers.NotLocalized("point")).Value;
			Point point = ParsePoint(ParseDrawingParameters(pointData, 2, LocalizationHelpers.NotLocalized("DrawImage: ")), 0 );
			// The image is drawn at its own size in device-independent units, which depends on the
			// DPI stored in the image.
			Rect imageRect = new Rect(point.X, point.Y, image.Width, image.Height);
			dc.DrawImage(image, imageRect);
			return true;
		}

		/// <summary>
		/// Draws image data according to the attributions in the element input parameter
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">The element containing codes of position and image data</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawImageData(DrawingContext dc, XElement e)
		{
			// "imageData 0 0" => draw image at (0,0)
			// "imageData 5 3" => draw image at (5,3)
			byte[] imageData = ParseBase64ImageData(e.Value);
			if (imageData == null)
			{
				return false;
			}

			// Eight bytes hold height and width; shorter data makes BitConverter throw.
			NationalInstruments.Core.Log.Assert(3968729657, imageData.Length >= 8, LocalizationHelpers.NotLocalized("the image data length must be greater than or equal to 8"));

			// swap order: pixel data from Motorola to Intel
			for (int i = 0; i < imageData.Length; i += sizeof(int)) // LabVIEW sends 4 bytes chunks
			{
				Array.Reverse(imageData, i, 4);
			}

			// the first 8 bytes of the byte array of the bit map are the reversed height and width info, so they need to be extracted
			int height = BitConverter.ToInt32(imageData, 0);
			int width = BitConverter.ToInt32(imageData, 4);
			// A zero size would make an empty bitmap; the command is treated as drawing nothing.
			if (width == 0 || height == 0)
			{
				return false;
			}
			// E.g. a 2x3 image needs 2*3*4+8 = 32 bytes.
			NationalInstruments.Core.Log.Assert(493835629, imageData.Length == height * width * 4 + 8, LocalizationHelpers.NotLocalized("the image data length should be equal to height * width * 4 + 8"));
			WriteableBitmap image = DPI.Default.CreateWriteableBitmapForPixelSize(new Int32Size(width, height), PixelFormats.Bgra32);
			Int32Rect sourceRect = new Int32Rect(0, 0, width, height);
			// Stride is 4 bytes per pixel times the width; offset 8 skips the header.
			image.WritePixels(sourceRect, imageData, sizeof(int) * width, 8 /* skipping the height and width info at the start of the array */);

			string pointData = e.Attribute(LocalizationHelpers.NotLocalized("point")).Value;
			Point point = ParsePoint(ParseDrawingParameters(pointData, 2, LocalizationHelpers.NotLocalized("DrawImageData: ")), 0);
			Rect imageRect = new Rect(point.X, point.Y, width, height);
			dc.DrawImage(image, imageRect);
			return true;
		}

		#endregion Image Drawing

		#endregion Draw Functions

		#region Helper Methods

		/// <summary>
		/// Moves the pen and sets the pen position,
		/// Since for some graphic opcode (i.e. drawing line), the pen has to move twice,
		/// a core method is provided
		/// </summary>
		/// <param name="parameters">The array containing the pen position related data</param>
		/// <param name="offset">The start index of the pen position data</param>
		private void MovePenCore(string[] parameters, int offset)
		{
			// penPosition given with globalzation: 
			// "x1, y1 1" -> this sets the pen position
			// "x2, y2 0" -> this moves the pen position by the given vector
			Point point = ParsePoint(parameters, offset);
			// Mode 1 sets an absolute position; any other value adds the point to the current pen.
			if (ParseUInt16(parameters, offset + 2) == 1) // globalized
			{
				_penPosition = point;
			}
			else // localized
			{
				_penPosition.X += point.X;
				_penPosition.Y += point.Y;
			}
		}

		/// <summary>
		/// Draws a polyline in the option form and its brush and pens according to 
		/// the parameters represented by the array of string, this is called by 
		/// DrawPolyLine function.
		/// If both the Pen and the Brush are null, a false value is
		/// returned by this function
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="parameters">The array containing the number of points (1st element in the array),
		///         (n x,y) data of each points (following 2n elements),
		///         width of the polyline, style and pen color (following 3 elements)
		///            and Brush color (last elem)</param>
		/// <param name="n">Number of points within the parameters passed into this function</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private bool DrawPolyLineCore(DrawingContext dc, string[] parameters, ushort n)
		{
			PathGeometry geometry = new PathGeometry();
			PathFigure myPathFigure = new PathFigure();
			PolyLineSegment myPolyLineSegment = new PolyLineSegment();

			for (int i = 0; i < n; i++)
			{
				myPolyLineSegment.Points.Add(ParsePoint(parameters, i * 2 + 1));
			}
			// Relies on n > 0, otherwise First() throws.
			myPathFigure.StartPoint = myPolyLineSegment.Points.First();
			// The pen ends at the last vertex, so a following relative move or line starts there.
			_penPosition = myPolyLineSegment.Points.Last();

			myPathFigure.Segments.Add(myPolyLineSegment);
			geometry.Figures.Add(myPathFigure);
			geometry.Freeze();

			Pen pen = ParsePen(parameters, n * 2 + 1);
			SolidColorBrush brush = ParseBrush(parameters, n * 2 + 4);
			// The pen is never null, so this early return is not reached and a transparent
			// polyline still counts as drawn.
			if (brush == null && pen == null)
			{
				return false;
			}
			// Dots at both ends round the polyline's ends like a single line's.
			DrawPointCore(dc, pen.Brush, myPathFigure.StartPoint, pen.Thickness);  // start point
			dc.DrawGeometry(brush, pen, geometry);
			DrawPointCore(dc, pen.Brush, myPolyLineSegment.Points.Last(), pen.Thickness);  // end point
			return true;
		}

		/// <summary>
		/// Private helper method to parse the given data element into a split array
		/// </summary>
		/// <param name="input">The input data</param>
		/// <param name="expectedLength">Desired length of the array, -1 if the array 
		/// length is not fixed</param>
		/// <param name="assertionInformation">The information used by the assertion</param>
		/// <returns>The array containing all the drawing information</returns>
		private static string[] ParseDrawingParameters(string input, int expectedLength, string assertionInformation)
		{
			char[] delimiterCharacters = { ' ' };
			// spaces used to delimit the parameters and will not show up in the string parameters themselves
			string[] result = input.Split(delimiterCharacters);
			if (expectedLength > 0)
			{
				// The length check only logs; a short array then fails with
				// IndexOutOfRangeException on access.
				NationalInstruments.Core.Log.Assert(2576583074, result.Length == expectedLength, assertionInformation + LocalizationHelpers.NotLocalized("the parameters length must be equal to ") + expectedLength.ToString(CultureInfo.InvariantCulture));
			}
			return result;
		}

		/// <summary>
		/// Private helper method to parse the given data element into a double
		/// </summary>
		/// <param name="parameters">The parameters array</param>
		/// <param name="offset">The start index of the given string to be parsed into double</param>
		/// <returns>Double</returns>
		private static double ParseDouble(string[] parameters, int offset)
		{
			// Invariant culture keeps a '.' decimal separator whatever the user's locale.
			return double.Parse(parameters[offset], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Private helper method to parse the given data element into a ushort (uint16)
		/// </summary>
		/// <param name="parameters">The parameters array</param>
		/// <param name="offset">The start index of the given string to be parsed into uint16</param>
		/// <returns>uint16 as ushort</returns>
		private static ushort ParseUInt16(string[] parameters, int offset)
		{
			// Negative or larger than 65535 values throw OverflowException.
			return ushort.Parse(parameters[offset], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Private helper method to parse the given data element into a point
		/// </summary>
		/// <param name="parameters">The parameters array</param>
		/// <param name="offset">The start index of the given string to be parsed into a point</param>
		/// <returns>The point</returns>
		private static Point ParsePoint(string[] parameters, int offset)
		{
			double x = ParseDouble(parameters, offset);
			double y = ParseDouble(parameters, offset + 1);
			return new Point(x, y);
		}

		/// <summary>
		/// Private helper method to parse the given data element into a rectangle
		/// The input string has to contain left_top x, left_top y, right_bottom x and
		/// right_bottom y, in this order 
		/// </summary>
		/// <param name="parameters">The parameters array</param>
		/// <param name="offset">The start index of the given string to be parsed into a point</param>
		/// <returns>The rectangle</returns>
		private static Rect ParseRectangle(string[] parameters, int offset)
		{
			Point leftTop = ParsePoint(parameters, offset);
			Point rightbottom = ParsePoint(parameters, offset + 2);
			return new Rect(leftTop, rightbottom);
		}

		/// <summary>
		/// Creates a SolidColorBrush using the color provided
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		/// <param name="offset">The start index of the given string to be parsed into a point</param>
		/// <returns>The brush, or null if the brush is totally transparent</returns>
		private static SolidColorBrush ParseBrush(string[] parameters, int offset)
		{
			// backgroundcolor input format: 0xFFRRGGBB, for example "0x00FFFFFF"
			Color backgroundColor = ColorUtility.GetColor((int)UInt32.Parse(parameters[offset],
									NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
			// Alpha 0 means nothing visible, so null lets callers skip drawing.
			if (backgroundColor.A == 0) // completely transparent
			{
				return null;
			}
			return new SolidColorBrush(backgroundColor);
		}

		/// <summary>
		/// Creates a Pen using the data (Brush, thickness, dash style) provided
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		/// <param name="offset">The start index of the given string to be parsed into a point</param>
		/// <returns>Created or Modified pen</returns>
		private static Pen ParsePen(string[] parameters, int offset)
		{
			double thickness = ParseDouble(parameters, offset);
			ushort style = ushort.Parse(parameters[offset + 1], CultureInfo.InvariantCulture);
			// A transparent colour gives a Pen with a null brush instead of a null Pen.
			Pen pen = new Pen(ParseBrush(parameters, offset + 2), thickness);
			switch (style)
			{
				case 1:
					pen.DashStyle = DashStyles.Dash;
					break;
				case 2:
					pen.DashStyle = DashStyles.Dot;
					break;
				case 3:
					pen.DashStyle = DashStyles.DashDot;
					break;
				case 4:
					pen.DashStyle = DashStyles.DashDotDot;
					break;
				default:
					// Style 0 and any unknown value give a solid line.
					pen.DashStyle = DashStyles.Solid;
					break;
			}
			return pen;
		}

		/// <summary>
		/// Draws a point according to the given brush, position, and radius
		/// </summary>
		/// <param name="dc">Drawing context</param>
		/// <param name="brush">Brush to be used</param>
		/// <param name="position">Position where the point should be drawn</param>
		/// <param name="thickness">Thickness</param>
		private static void DrawPointCore(DrawingContext dc, Brush brush, Point position, double thickness)
		{
			// The thickness is the diameter, so the dot matches the stroke width.
			double radius = thickness / 2;
			dc.DrawEllipse(brush, null, position, radius, radius);
		}

		/// <summary>
		/// Draws an arc of the given rect, the parameters array can either be string array for an entire drawing command or
		/// a split subset of the drawing command; the start angle, angle to turn, Pen and Brush will be parsed from parameters, 
		/// starting from the index of offset
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="rect">Rectangle of the arc</param>
		/// <param name="parameters">The parameter array which may contain a subset of the drawing command parameters(say offset is the start index) </param>
		/// <param name="offset">The start index of the required elements of the array parameters</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private static bool DrawArcCore(DrawingContext dc, Rect rect, string[] parameters, int offset)
		{
			double angleStart = ParseDouble(parameters, offset); //x
			double angleSweep = ParseDouble(parameters, offset + 1); //y
			Pen pen = ParsePen(parameters, offset + 2);
			SolidColorBrush brush = ParseBrush(parameters, offset + 5);
			if (brush == null && pen == null)
			{
				return false;
			}
			// Keeps the sweep's sign while wrapping it, so a full turn is seen as 360.
			angleSweep = AngleUtility.ModAngleToBetweenNegAndPos360(angleSweep, true);
			double absSweep = Math.Abs(angleSweep);
			// An ArcSegment whose start equals its end draws nothing, so a full sweep becomes an
			// ellipse.
			if (absSweep.IsExactly(360)) //tweak circle rendering 
			{
				dc.DrawEllipse(brush, pen, rect.GetCenter(), rect.Width / 2, rect.Height / 2);
				return true;
			}
			Size radiusSize = new Size(rect.Width / 2, rect.Height / 2);
			// WPF's Y axis points down, so a positive sweep turns clockwise on screen.
			SweepDirection rangeDirection = angleSweep > 0 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
			// Over 180 degrees the long way round between the two end points is needed.
			bool isLargeArc = absSweep > 180;
			double startRadian = AngleUtility.ModAngleToBetween0And360(angleStart);
			startRadian = AngleUtility.DegreesToRadians(startRadian);
			double endRadian = AngleUtility.ModAngleToBetween0And360(angleStart + angleSweep);
			endRadian = AngleUtility.DegreesToRadians(endRadian);

			Point center = rect.GetCenter();
			double xRadius = radiusSize.Width;
			double yRadius = radiusSize.Height;
			// Angle 0 is at the top of the ellipse and sin/cos are swapped to go clockwise; e.g.
			// 90 degrees on a 10-wide rect lands 5 to the right of the centre.
			Vector vector1 = new Vector(xRadius * Math.Sin(startRadian), -yRadius * Math.Cos(startRadian));
			Point point1 = center + vector1;
			Vector vector2 = new Vector(xRadius * Math.Sin(endRadian), -yRadius * Math.Cos(endRadian));
			Point point2 = center + vector2;

			PathGeometry pathGeometry = new PathGeometry();
			PathFigure pathFig = new PathFigure { StartPoint = point1 };
			ArcSegment arcSeg = new ArcSegment(point2, radiusSize, 0, isLargeArc, rangeDirection, true);
			pathFig.Segments.Add(arcSeg);
			// The pen is never null here, so the unstroked edge back to the centre always closes
			// the figure, making a filled pie slice instead of a chord.
			if (pen != null)
			{
				LineSegment lineSeg = new LineSegment(center, false);
				pathFig.Segments.Add(lineSeg);
			}
			pathGeometry.Figures.Add(pathFig);
			pathGeometry.Freeze();
			dc.DrawGeometry(brush, pen, pathGeometry);
			return true;
		}

		#region Helper methods for text drawing functions

		/// <summary>
		/// Parses the font style and returns double (the font size) as the return value,
		/// output the other attributes as the parameters of the method
		/// </summary>
		/// <param name="e">The XML element.</param>
		/// <param name="strikeOut">Strike through on the text</param>
		/// <param name="italic">Italic style of the font</param>
		/// <param name="underLine">Underline on the text</param>
		/// <param name="bold">Bold style of the font</param>
		/// <returns>Size of the font given, may be 0, which means the system message font size is used</returns>
		private static double ParseFontStyle(XElement e, out bool strikeOut, out bool italic, out bool underLine, out bool bold)
		{
			// A missing "style" attribute throws NullReferenceException.
			string[] parameters = ParseDrawingParameters(e.Attribute(LocalizationHelpers.NotLocalized("style")).Value, 5, LocalizationHelpers.NotLocalized("ParseFontStyle: "));
			// "size strikeOutVar italicVar underLineVar boldVar"
			strikeOut = ParseUInt16(parameters, 1) == 1;
			italic = ParseUInt16(parameters, 2) == 1;
			underLine = ParseUInt16(parameters, 3) == 1;
			bold = ParseUInt16(parameters, 4) == 1;
			// The size is returned last so a flag that fails to parse throws before it is used.
			return ParseDouble(parameters, 0);
		}

		/// <summary>
		/// The core parsing function for the OpCode XML elements
		/// </summary>
		/// <param name="e">The XML element.</param>
		/// <param name="textOrientation">Text orientation , 0 horizontal, 1 vertical, 2/3 are for Left/Right rotate of 90 degree</param>
		/// <param name="textColor">Color of the text</param>
		/// <param name="backGroundColor">The brush of the background</param>
		private static void ParseOpCodeCore(XElement e, out ushort textOrientation, out SolidColorBrush textColor, out SolidColorBrush backGroundColor)
		{
			// The brushes are null when fully transparent; a null text brush gives invisible text.
			string[] parameters = ParseDrawingParameters(e.Attribute(LocalizationHelpers.NotLocalized("opc")).Value, 3, LocalizationHelpers.NotLocalized("ParseOpCodeCore: "));
			// "orientation 0xFFFF0000 0xFF008000"
			// text orientation
			textOrientation = ParseUInt16(parameters, 0);
			// foreground color
			textColor = ParseBrush(parameters, 1);
			// background color
			backGroundColor = ParseBrush(parameters, 2);
		}

		/// <summary>
		/// For OpCode instruction text in rectangle, extract the rectangle coordinates from XML opc1 element
		/// </summary>
		/// <param name="e">The XML element.</param>
		/// <returns>The rectangle alignment of the text</returns>
		private static Rect ParseOpCodeTextRect(XElement e)
		{
			string[] parameters = ParseDrawingParameters(e.Attribute(LocalizationHelpers.NotLocalized("opc1")).Value, 4, LocalizationHelpers.NotLocalized("ParseOpCodeTextRect: "));
			// "0.000000 0.000000 11.000000 5.000000"
			return ParseRectangle(parameters, 0);
		}

		/// <summary>
		/// For OpCode instruction text at point, extract the point and the alignments from XML opc1 element
		/// </summary>
		/// <param name="e">The XML element.</param>
		/// <param name="origin">The origin of the text</param>
		/// <param name="horizontalAlignment">The horizontal alignment of the text</param>
		/// <param name="verticalAlignment">The vertical alignment of the text</param>
		private static void ParseOpCodeTextPoint(XElement e, out Point origin, out ushort horizontalAlignment, out ushort verticalAlignment)
		{
			string[] parameters = ParseDrawingParameters(e.Attribute(LocalizationHelpers.NotLocalized("opc1")).Value, 4, LocalizationHelpers.NotLocalized("ParseOpCodeTextPoint: "));
			// "0.000000 0.000000 2 3"
			origin = ParsePoint(parameters, 0);
			horizontalAlignment = ParseUInt16(parameters, 2);
			verticalAlignment = ParseUInt16(parameters, 3);
		}

		/// <summary>
		/// Parse the XML for the OpCode element into a formatted text object
		/// </summary>
		/// <param name="e">XML elment - effectively untyped</param>
		/// <param name="textOrientation">The orientation of the text</param>
		/// <param name="backgroundColor">The background color of the text</param>
		/// <returns>The formatted text to draw</returns>
		private static FormattedText ParseFormattedText(XElement e, out ushort textOrientation, out SolidColorBrush backgroundColor)
		{
			string data = e.Value;
			SolidColorBrush textColor;
			ParseOpCodeCore(e, out textOrientation, out textColor, out backgroundColor);

			// for Vertical text, add '\n' linebreaks; if we would rotate LayoutTransform vertic, text would be cut off at top and bottom
			if (textOrientation == 1) // Vertical
			{
				StringBuilder dataBuilder = new StringBuilder(data);
				// A '\n' is inserted after every character, e.g. "abc" becomes "a\nb\nc\n",
				// stacking the letters vertically.
				for (int i = 1; i < data.Length * 2; i += 2)
				{
					dataBuilder.Insert(i, '\n');
				}
				data = dataBuilder.ToString();
			}

			bool strikeOut;
			bool italic;
			bool underLine;
			bool bold;
			// parse font style (and size)
			double fontSize = ParseFontStyle(e, out strikeOut, out italic, out underLine, out bold);
			// parse font attribute value
			string fontAttribute = e.Attribute(LocalizationHelpers.NotLocalized("font")).Value;
			FontFamily fontFamily;
			// An empty font name overrides the given size as well as the family.
			if (string.IsNullOrEmpty(fontAttribute))
			{
				fontFamily = SystemFonts.MessageFontFamily;
				fontSize = SystemFonts.MessageFontSize;
			}
			else
			{
				fontFamily = new FontFamily(fontAttribute);
				// A size of 0 falls back to the system message font size.
				if (fontSize.IsExactly(0)) //LV not providing size
					fontSize = SystemFonts.MessageFontSize;
			}

			FontStyle style = italic ? FontStyles.Italic : FontStyles.Normal;
			FontWeight weight = bold ? FontWeights.Bold : FontWeights.Normal;
			Typeface typeface = new Typeface(fontFamily, style, weight, FontStretches.Normal);

			TextDecorationCollection textdecoration = new TextDecorationCollection();
			// The decorations are drawn in the text colour, with a thickness the font recommends.
			Pen pen = new Pen(textColor, 1);
			if (strikeOut)
			{
				TextDecoration t1 = new TextDecoration
				{
					Pen = pen,
					PenThicknessUnit = TextDecorationUnit.FontRecommended,
					Location = TextDecorationLocation.Strikethrough
				};
				textdecoration.Add(t1);
			}
			if (underLine)
			{
				TextDecoration t2 = new TextDecoration
				{
					Pen = pen,
					PenThicknessUnit = TextDecorationUnit.FontRecommended,
					Location = TextDecorationLocation.Underline
				};
				textdecoration.Add(t2);
			}
			FormattedText formattedText = new FormattedText(data, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight
				, typeface, fontSize, textColor, null, TextFormattingMode.Ideal, DPI.Default.Scale.X);
			formattedText.SetTextDecorations(textdecoration);
			return formattedText;
		}

		#endregion Helper methods for text drawing functions

		/// <summary>
		/// Parses a Base64 string to a binary data arry. Returns null if the arg is null, empty, or otherwise not a valid base 64-encoded string.
		/// </summary>
		/// <param name="imageDataString">an until-recently-binary data string: base 64 string</param>
		/// <returns>The binary representation of the input data</returns>
		private static byte[] ParseBase64ImageData(string imageDataString)
		{
			// Null or empty input gives null instead of an empty array, so callers treat it as
			// drawing nothing.
			if (string.IsNullOrEmpty(imageDataString))
			{
				return null;
			}
			byte[] data;
			try
			{
				data = Convert.FromBase64String(imageDataString);
			}
			catch (FormatException)
			{
				return null;
			}
			return data;
		}

		#endregion Helper Methods

		#region Delegates

		/// <summary>
		/// Draws a visual with the given drawing context, parameters are passed through the XElement instance
		/// </summary>
		/// <param name="dc">The drawing context</param>
		/// <param name="e">An xml element containing the data needed to draw</param>
		/// <returns>True if dc is drawn to, false if nothing is done</returns>
		private delegate bool Draw(DrawingContext dc, XElement e);

		#endregion Delegates
	}
}
