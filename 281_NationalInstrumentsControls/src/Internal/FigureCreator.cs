using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Generates the geometry of a variety of popular shapes.
	/// </summary>
	internal abstract class FigureCreator
	{
		/// <summary>
		/// Unit box at the origin, for geometry that is scaled later.
		/// </summary>
		public static readonly Rect DefaultBoundingBox = new Rect(0, 0, 1, 1);

		public bool IsFilled { get; private set; }

		public string Name { get; private set; }

		public ShapeType ShapeType { get; private set; }

		/// <summary>
		/// Creates an instance of a shape.
		/// </summary>
		/// <param name="shapeType">A value of type <see cref="ShapeType"/></param>
		/// <param name="isFilled">A value indicating whether the shape is filled or not.</param>
		/// <returns>
		/// A new instance of <see cref="FigureCreator"/>.
		/// </returns>
		public static FigureCreator Create(ShapeType shapeType, bool isFilled)
		{
			FigureCreator core;
			switch (shapeType)
			{
			case ShapeType.Diamond:
				core = new DiamondImpl();
				break;
			case ShapeType.Ellipse:
				core = new EllipseImpl();
				break;
			case ShapeType.InwardTriangle:
				core = new InwardTriangleImpl();
				break;
			case ShapeType.OutwardTriangle:
				core = new OutwardTriangleImpl();
				break;
			case ShapeType.Rectangle:
				core = new RectangleImpl();
				break;
			case ShapeType.Cross:
				core = new CrossImpl();
				break;
			case ShapeType.Plus:
				core = new PlusImpl();
				break;
			case ShapeType.UserDefined:
			default:
				// UserDefined has no built-in geometry, so it is rejected along with unknown
				// values.
				throw ExceptionBuilderBase.NotSupported();
			}

			var name = shapeType.ToString();
			core.IsFilled = isFilled;
			core.ShapeType = shapeType;
			// Outline shapes get the suffix, so a filled and an unfilled shape of the same type
			// have different names.
			core.Name = isFilled ? name : name + LocalizationHelpers.NotLocalized("Outline");
			return core;
		}

		/// <summary>
		/// When overridden in derived classes, draws a shape within a provided bounding box.
		/// </summary>
		/// <param name="context">The <see cref="StreamGeometryContext"/> instance.</param>
		/// <param name="boundingBox">The bounding box of the desired figure.</param>
		public abstract void DrawShape(StreamGeometryContext context, Rect boundingBox);

		private sealed class EllipseImpl : FigureCreator
		{
			/// <summary>
			/// Draws the shape within a provided bounding box.
			/// </summary>
			/// <param name="context">The <see cref="StreamGeometryContext"/> instance.</param>
			/// <param name="boundingBox">The bounding box of the desired figure.</param>
			public override void DrawShape(StreamGeometryContext context, Rect boundingBox)
			{
				// Two half-ellipse arcs are used because one ArcTo cannot draw a closed ellipse
				// whose start and end points coincide.
				var radii = new Size(boundingBox.Width / 2, boundingBox.Height / 2);
				var centerY = boundingBox.Y + radii.Height;
				var left = new Point(boundingBox.Left, centerY);
				var right = new Point(boundingBox.Right, centerY);
				context.BeginFigure(left, IsFilled, true);
				context.ArcTo(right, radii, 0, false, SweepDirection.Counterclockwise, true, false);
				context.ArcTo(left, radii, 0, false, SweepDirection.Counterclockwise, true, false);
			}
		}

		private abstract class PolyLineShapeImpl : FigureCreator
		{
			/// <summary>
			/// Draws the shape within a provided bounding box.
			/// </summary>
			/// <param name="context">The <see cref="StreamGeometryContext"/> instance.</param>
			/// <param name="boundingBox">The bounding box of the desired figure.</param>
			public override sealed void DrawShape(StreamGeometryContext context, Rect boundingBox)
			{
				var points = GetPoints(boundingBox);
				// The figure is closed, so the last point need not repeat the start.
				context.BeginFigure(points.Item1, IsFilled, true);
				context.PolyLineTo(points.Item2, true, false);
			}

			/// <summary>
			/// When overridden in derived classes, gets polyline points for a figure.
			/// </summary>
			/// <param name="boundingBox">The bounding box of the desired figure.</param>
			/// <returns>A vector of polyline points.</returns>
			protected abstract Pair<Point, Point[]> GetPoints(Rect boundingBox);
		}

		private sealed class RectangleImpl : PolyLineShapeImpl
		{
			protected override Pair<Point, Point[]> GetPoints(Rect boundingBox)
			{
				// Corners run clockwise from the top left.
				return new Pair<Point, Point[]>(boundingBox.TopLeft, new[] { boundingBox.TopRight, boundingBox.BottomRight, boundingBox.BottomLeft });
			}
		}

		private sealed class DiamondImpl : PolyLineShapeImpl
		{
			protected override Pair<Point, Point[]> GetPoints(Rect boundingBox)
			{
				var middle = boundingBox.GetCenter();
				// Starts at the top middle and visits the midpoints of the right, bottom and left
				// edges.
				return new Pair<Point, Point[]>(new Point(middle.X, boundingBox.Top), new[] {
					new Point(boundingBox.Right, middle.Y),
					new Point(middle.X, boundingBox.Bottom),
					new Point(boundingBox.Left, middle.Y)
				});
			}
		}

		private sealed class OutwardTriangleImpl : PolyLineShapeImpl
		{
			protected override Pair<Point, Point[]> GetPoints(Rect boundingBox)
			{
				var middle = boundingBox.GetCenter();
				// Apex at the top middle, base along the bottom edge.
				return new Pair<Point, Point[]>(new Point(middle.X, boundingBox.Top), new[] {
					boundingBox.BottomRight,
					boundingBox.BottomLeft
				});
			}
		}

		private sealed class InwardTriangleImpl : PolyLineShapeImpl
		{
			protected override Pair<Point, Point[]> GetPoints(Rect boundingBox)
			{
				var middle = boundingBox.GetCenter();
				// Base along the top edge, apex at the bottom middle.
				return new Pair<Point, Point[]>(boundingBox.TopLeft, new[] {
					boundingBox.TopRight,
					new Point(middle.X, boundingBox.Bottom)
				});
			}
		}

		private sealed class CrossImpl : PolyLineShapeImpl
		{
			protected override Pair<Point, Point[]> GetPoints(Rect boundingBox)
			{
				// Arm offsets are 3/11 of the size times cos 45°, about 0.193 of the width; a box
				// 11 wide gives an offset of about 2.12.
				var dx = new Vector { X = Math.Cos(Math.PI / 4) * boundingBox.Width * 3 / 11 };
				var dy = new Vector { Y = Math.Sin(Math.PI / 4) * boundingBox.Height * 3 / 11 };
				var middle = boundingBox.GetCenter();
				// Twelve points trace the outline of the two diagonal arms, going clockwise from
				// just right of the top left corner.
				return new Pair<Point, Point[]>(boundingBox.TopLeft + dx, new[] {
					middle - dy,
					boundingBox.TopRight - dx,
					boundingBox.TopRight + dy,
					middle + dx,
					boundingBox.BottomRight - dy,
					boundingBox.BottomRight - dx,
					middle + dy,
					boundingBox.BottomLeft + dx,
					boundingBox.BottomLeft - dy,
					middle - dx,
					boundingBox.TopLeft + dy });
			}
		}

		private sealed class PlusImpl : PolyLineShapeImpl
		{
			protected override Pair<Point, Point[]> GetPoints(Rect boundingBox)
			{
				// Each arm is the middle 3/11 of the box, because 4/11 is cut from each side; a
				// box 11 wide gives arms 3 wide.
				var dx = boundingBox.Width * 4 / 11;
				var dy = boundingBox.Height * 4 / 11;
				var x1 = boundingBox.Left + dx;
				var y1 = boundingBox.Top + dy;
				var x2 = boundingBox.Right - dx;
				var y2 = boundingBox.Bottom - dy;
				// Twelve points trace the plus outline clockwise, starting at the left end of the
				// upper arm edge.
				return new Pair<Point, Point[]>(new Point(boundingBox.Left, y1), new[] {
					new Point(x1, y1),
					new Point(x1, boundingBox.Top),
					new Point(x2, boundingBox.Top),
					new Point(x2, y1),
					new Point(boundingBox.Right, y1),
					new Point(boundingBox.Right, y2),
					new Point(x2, y2),
					new Point(x2, boundingBox.Bottom),
					new Point(x1, boundingBox.Bottom),
					new Point(x1, y2),
					new Point(boundingBox.Left, y2) });
			}
		}
	}
}
