/*
 * Describes a parameter's rectangular box and the terminal rectangles inside it, and derives
 * flipped, rotated or edge-anchored copies of that layout. Flip and Rotate move each terminal's
 * bounds into coordinates centred on the box, mirror or rotate both corners, move them back, and
 * rebuild a non-negative rectangle through NormalizeRect. Direct keeps the bounds and picks a
 * relative hotspot from the box edge each terminal touches. None of the three changes the instance
 * it is called on: each returns a new ParameterGeometry whose terminals keep the same index order.
 * GetBuiltin maps a fixed set of names to shared instances built once in static fields, so a
 * caller can chain calls such as GetBuiltin, then Rotate, then Direct.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents the geometry for a parameter of a prototype.
    /// </summary>
    public class ParameterGeometry : Content
    {
        /// <summary>
        /// Width and Height are the size of the parameter box. Flip and Rotate use half of each as
        /// the centre, and Direct compares terminal right and bottom edges against them.
        /// </summary>
        private double _width;
        private double _height;
        /// <summary>
        /// Created at declaration and never replaced, so even the parameterless constructor yields
        /// an empty, usable collection. Because TerminalGeometries has only a getter, anything that
        /// fills an instance after construction has to add to this same collection.
        /// </summary>
        private readonly Collection<TerminalGeometry> _terminalGeometries = new Collection<TerminalGeometry>();

        /// <summary>
        /// Constructs a new instance of <see cref="ParameterGeometry"/> class with 0 width and height and
        /// no terminals.
        /// </summary>
        /// <remarks>We need the new () constructor so that we can deserialize ConRoute.</remarks>
        public ParameterGeometry() { }

        /// <summary>
        /// Initializes a <see cref="ParameterGeometry"/> class with the specified dimension and
        /// terminal geometries.
        /// </summary>
        /// <param name="name">The name of the parameter geometry.</param>
        /// <param name="width">The width of the parameter bounds.</param>
        /// <param name="height">The height of the parameter bounds.</param>
        /// <param name="terminalGeometries">The geometries of the parameter's terminals.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        public ParameterGeometry(string name, double width, double height, IEnumerable<TerminalGeometry> terminalGeometries)
        {
            // Width and Height are stored as given, with no check for zero or negative values.
            Width = width;
            Height = height;
            // The sequence is enumerated once and each element is added in order, keeping its
            // index, which Direct later pairs with its directions array. A null sequence makes
            // foreach throw NullReferenceException, and null or repeated elements are added as
            // they are.
            foreach (TerminalGeometry geometry in terminalGeometries)
            {
                _terminalGeometries.Add(geometry);
            }
        }

        /// <summary>
        /// Gets or sets the width of the parameter terminal.
        /// </summary>
        public double Width
        {
            // Plain field access with no validation. Changing Width after construction moves the
            // centre that Flip and Rotate use and the right edge that Direct tests against, but it
            // does not move any terminal.
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Gets or sets the height of the parameter terminal.
        /// </summary>
        public double Height
        {
            // Like Width, a new value moves the centre used by Flip and Rotate and the bottom edge
            // Direct tests, while every terminal stays where it is.
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Gets a collection representing the geometry of the parameter's terminals.
        /// </summary>
        public Collection<TerminalGeometry> TerminalGeometries
        {
            // Returns the live collection, not a copy. Changes made through it, including on an
            // instance from GetBuiltin, are seen by every holder of that instance.
            get { return _terminalGeometries; }
        }

        /// <summary>
        /// Flips the specified <see cref="ParameterGeometry"/> of this 
        /// parameter.
        /// </summary>
        /// <param name="orientation">One of the <see cref="Orientation"/> enumeration values
        /// that specifies the type of flip to use in the operation.</param>
        /// <returns>The flipped parameter.</returns>
        /// <remarks>
        /// <para>
        /// LabVIEW and JGI have different coordinates systems.  JGI's points are relative to the top-left
        /// of the parameter, whereas LabVIEW's points (and the <see cref="TerminalGeometry"/>
        /// class) are relative to the center of the parameter.
        /// </para>
        /// </remarks>
        public ParameterGeometry Flip(Orientation orientation)
        {
            // The result array has one slot per terminal, and slot x is filled from terminal x, so
            // the flipped copy keeps the terminal order.
            TerminalGeometry[] tempTerminalGeometries = new TerminalGeometry[TerminalGeometries.Count];
            for (int x = 0; x < TerminalGeometries.Count; x++)
            {
                TerminalGeometry terminalGeometry = TerminalGeometries[x];
                // Rect is a struct, so the shifts below change only this local copy and never the
                // stored terminal.
                Rect bounds = terminalGeometry.Bounds;
                // Subtracting half the box size puts the origin at the box centre, so negating a
                // coordinate mirrors it across the centre line.
                bounds.X -= Width / 2.0;
                bounds.Y -= Height / 2.0;
                Point topLeft = new Point(bounds.X, bounds.Y);
                Point bottomRight = new Point(bounds.Right, bounds.Bottom);

                // Horizontal mirrors left and right by negating X. Every other orientation value
                // falls to the else branch and mirrors top and bottom instead.
                if (orientation == Orientation.Horizontal)
                {
                    topLeft.X = -topLeft.X;
                    bottomRight.X = -bottomRight.X;
                }
                else
                {
                    topLeft.Y = -topLeft.Y;
                    bottomRight.Y = -bottomRight.Y;
                }

                // Adding the same half-size back returns to top-left-based coordinates. For a 28
                // by 14 box and a terminal at X 14, Y 0, 14 by 14, a horizontal flip gives corners
                // (0,-7) and (-14,7) before this step and (14,0) and (0,14) after it.
                topLeft.X += Width / 2.0;
                topLeft.Y += Height / 2.0;
                bottomRight.X += Width / 2.0;
                bottomRight.Y += Height / 2.0;

                // Negation swaps which corner is leftmost or topmost, so NormalizeRect rebuilds
                // the rectangle from the minimum and maximum coordinates. In the example above it
                // gives X 0, Y 0, 14 by 14, the mirror image of the original square. The relative
                // hotspot values are carried over unchanged.
                tempTerminalGeometries[x] = 
                    new TerminalGeometry(NormalizeRect(topLeft, bottomRight), 
                                         new Point(terminalGeometry.RelativeHotspotX, 
                                                   terminalGeometry.RelativeHotspotY));
            }

            // The copy keeps this instance's Width and Height, because a mirror does not change
            // the box size.
            return new ParameterGeometry(null, Width, Height, tempTerminalGeometries);
        }

        /// <summary>
        /// Rotates this parameter the specified number of degrees in the clockwise direction.
        /// </summary>
        /// <param name="degrees">The number of degrees to rotate in the clock wise direction.</param>
        /// <returns>The rotated parameter.</returns>
        /// <remarks>
        /// <para>
        /// LabVIEW and JGI have different coordinates systems.  JGI's points are relative to the top-left
        /// of the parameter and LabVIEW's are relative to the center of this <see cref="Parameter"/>.
        /// </para>
        /// </remarks>
        public ParameterGeometry Rotate(float degrees)
        {
            // Rotating the two edge vectors of the box and summing the absolute components gives
            // the axis-aligned box that encloses the rotated one. For 28 by 14 at 90 degrees the
            // vectors become (0,28) and (-14,0), so newWidth is 14 and newHeight is 28. For 32 by
            // 32 at 45 degrees every component rounds to 23 in size, giving 46 by 46.
            Point rotatedWidth = RotatePoint(new Point(Width, 0), degrees);
            Point rotatedHeight = RotatePoint(new Point(0, Height), degrees);
            double newWidth = Math.Abs(rotatedWidth.X) + Math.Abs(rotatedHeight.X);
            double newHeight = Math.Abs(rotatedWidth.Y) + Math.Abs(rotatedHeight.Y);
            // As in Flip, slot x of the result comes from terminal x, so the order Direct relies
            // on survives the rotation.
            TerminalGeometry[] tempTerminalGeometries = new TerminalGeometry[TerminalGeometries.Count];
            for (int x = 0; x < TerminalGeometries.Count; x++)
            {
                TerminalGeometry terminalGeometry = TerminalGeometries[x];
                Rect bounds = terminalGeometry.Bounds;
                // Corners are centred with the old half-size before rotating, because RotatePoint
                // turns points about the origin rather than about the box centre.
                bounds.X -= Width / 2.0;
                bounds.Y -= Height / 2.0;
                Point topLeft = RotatePoint(new Point(bounds.X, bounds.Y), degrees);
                Point bottomRight = RotatePoint(new Point(bounds.Right, bounds.Bottom), degrees);
                // After rotation the corners are placed with the new half-size, so the rotated
                // terminals land inside the new box. Continuing the 28 by 14 case at 90 degrees, a
                // terminal at X 14, Y 0, 14 by 14 has centred corners (0,-7) and (14,7). These
                // rotate to (7,0) and (-7,14) and shift to (14,14) and (0,28).
                topLeft.X += newWidth / 2.0;
                topLeft.Y += newHeight / 2.0;
                bottomRight.X += newWidth / 2.0;
                bottomRight.Y += newHeight / 2.0;

                // NormalizeRect turns those swapped corners into X 0, Y 14, 14 by 14, so the
                // square moves from the right half of the box to the bottom half. The hotspot
                // values are copied unchanged.
                tempTerminalGeometries[x] =
                    new TerminalGeometry(NormalizeRect(topLeft, bottomRight),
                                         new Point(terminalGeometry.RelativeHotspotX,
                                                   terminalGeometry.RelativeHotspotY));
            }

            // Width and Height become the bounds of the rotated box, so they swap for rotations of
            // 90 or 270 degrees.
            return new ParameterGeometry(null, newWidth, newHeight, tempTerminalGeometries);
        }

        /// <summary>
        /// Directs the <see cref="ParameterGeometry"/> according to the direction of its terminals.
        /// </summary>
        /// <param name="directions">The directions of the terminals of this paramter's geometries.</param>
        /// <returns>This <see cref="ParameterGeometry"/> with its directions set.</returns>
        public ParameterGeometry Direct(params Direction[] directions)
        {
            // Direction i applies to terminal i, so the call needs exactly one direction per
            // terminal. Any other count throws InvalidOperationException before any copy is made.
            // A call with no arguments passes an empty array and succeeds only when there are no
            // terminals.
            if (directions.Length != TerminalGeometries.Count)
            {
                throw new InvalidOperationException();
            }

            TerminalGeometry[] tempTerminalGeometries = new TerminalGeometry[TerminalGeometries.Count];
            for (int i = 0; i < TerminalGeometries.Count; i++)
            {
                // A new Point is (0,0), so a direction that is neither Input nor Output ends with
                // hotspot 0, 0.
                Point hotspotPoint = new Point();
                if (directions[i] == Direction.Input)
                {
                    // Input terminals anchor to the left edge first, then to the top edge, then to
                    // the centre. A terminal touching both the left and top edges gets the
                    // left-edge midpoint (0, 0.5), because Left is tested first.
                    if (TerminalGeometries[i].Left == 0)
                    {
                        hotspotPoint.X = 0;
                        hotspotPoint.Y = 0.5;
                    }
                    else if (TerminalGeometries[i].Top == 0)
                    {
                        hotspotPoint.X = 0.5;
                        hotspotPoint.Y = 0;
                    }
                    else
                    {
                        hotspotPoint.X = 0.5;
                        hotspotPoint.Y = 0.5;
                    }
                }
                else if (directions[i] == Direction.Output)
                {
                    // Output terminals anchor to the right edge first, then to the bottom edge,
                    // then to the centre. The tests use exact double equality, so a terminal with
                    // Left 16 and Width 16 in a 32-wide box gets (1, 0.5), while one ending at
                    // 31.9 falls through to the next test.
                    if (TerminalGeometries[i].Left + TerminalGeometries[i].Width == Width)
                    {
                        hotspotPoint.X = 1;
                        hotspotPoint.Y = 0.5;
                    }
                    else if (TerminalGeometries[i].Top + TerminalGeometries[i].Height == Height)
                    {
                        hotspotPoint.X = 0.5;
                        hotspotPoint.Y = 1;
                    }
                    else
                    {                    
                        hotspotPoint.X = 0.5;
                        hotspotPoint.Y = 0.5;
                    }
                }

                // Only the hotspot changes. Each terminal keeps its Bounds, and the returned copy
                // keeps Width and Height.
                tempTerminalGeometries[i] =
                    new TerminalGeometry(TerminalGeometries[i].Bounds, hotspotPoint);
            }

            return new ParameterGeometry(null, Width, Height, tempTerminalGeometries);
        }

        /// <summary>
        /// Applies the rotation x cos - y sin, x sin + y cos about the origin and rounds each
        /// result with Math.Round's default round-half-to-even rule. Rounding turns near-zero sines
        /// and cosines into exact zeros: cos of 90 degrees in double is about 6e-17, and the
        /// rounding makes (28,0) come out as exactly (0,28). It also snaps every result to a whole
        /// number, including at angles that are not multiples of 90.
        /// </summary>
        private static Point RotatePoint(Point p, double degrees)
        {
            return new Point(Math.Round(
                p.X * Math.Cos(Math.PI * degrees / 180) - p.Y * Math.Sin(Math.PI * degrees / 180)),
                             Math.Round(p.X * Math.Sin(Math.PI * degrees / 180) 
                                        + p.Y * Math.Cos(Math.PI * degrees / 180)));
        }

        /// <summary>
        /// Builds a rectangle from two opposite corners given in any order. Taking the minimum and
        /// maximum keeps width and height non-negative, which the Rect constructor requires; it
        /// throws ArgumentException on a negative size.
        /// </summary>
        private static Rect NormalizeRect(Point p1, Point p2)
        {
            double left   = Math.Min(p1.X, p2.X);
            double top    = Math.Min(p1.Y, p2.Y);
            double right  = Math.Max(p1.X, p2.X);
            double bottom = Math.Max(p1.Y, p2.Y);
            return new Rect(left, top, (right - left), (bottom - top));
        }

        /// <summary>
        /// Returns a <see cref="ParameterGeometry"/> based on the specified name.
        /// </summary>
        /// <returns>The geometry specified by the name.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Builtin", Justification = "TODO")]
        public static ParameterGeometry GetBuiltin(string name)
        {
            // Matching is exact and case-sensitive. Each match returns the shared static instance,
            // so repeated calls give the same object. Flip, Rotate and Direct derive changed
            // layouts without altering that instance for other callers.
            switch (name)
            {
                case "One": return _one;
                case "OneLeftOneRight": return _oneLeftOneRight;
                case "TwoLeftOnRight": return _twoLeftOnRight;
                case "Three": return _three;
                case "ThreeLeftOneRight": return _threeLeftOneRight;
                case "TwoLeftTwoRight": return _twoLeftTwoRight;
                case "Four": return _four;
                case "ThreeLeftTwoRight": return _threeLeftTwoRight;
                case "FourLeftOneRight": return _fourLeftOneRight;
                case "FourLeftTwoRight": return _fourLeftTwoRight;
                case "ThreeLeftThreeRight": return _threeLeftThreeRight;
                case "FourLeftThreeRight": return _fourLeftThreeRight;
                case "FourLeftFourRight": return _fourLeftFourRight;
                case "FourLeftOneMiddleFourRight": return _fourLeftOneMiddleFourRight;
                case "FourLeftTwoMiddleFourRight": return _fourLeftTwoMiddleFourRight;
                case "FourLeftFourMiddleFourRight": return _fourLeftFourMiddleFourRight;
                case "FiveLeftOneRight": return _fiveLeftOneRight;
                case "FiveLeftTwoRight": return _fiveLeftTwoRight;
                case "FiveLeftThreeRight": return _fiveLeftThreeRight;
                case "FiveLeftFourRight": return _fiveLeftFourRight;
                case "FiveLeftFiveRight": return _fiveLeftFiveRight;
                case "FiveLeftTwoMiddleFourRight": return _fiveLeftTwoMiddleFourRight;
                case "FourLeftTwoMiddleThreeRight": return _fourLeftTwoMiddleThreeRight;
                case "FourLeftOneMiddleOneRight": return _fourLeftOneMiddleOneRight;
                case "FourLeftOneMiddleTwoRight": return _fourLeftOneMiddleTwoRight;
                case "FourLeftOneMiddleThreeRight": return _fourLeftOneMiddleThreeRight;
                case "FourLeftTwoLeftMiddleFourRight": return _fourLeftTwoLeftMiddleFourRight;
                case "SixLeftOneRight": return _sixLeftOneRight;
                case "SixLeftTwoRight": return _sixLeftTwoRight;
                case "SixLeftFiveRight": return _sixLeftFiveRight;
                case "TwoLeftOneMiddleOneRight": return _twoLeftOneMiddleOneRight;
                case "ThreeLeftOneMiddleOneRight": return _threeLeftOneMiddleOneRight;
                case "ThreeLeftOneMiddleTwoRight": return _threeLeftOneMiddleTwoRight;
                case "FourLeftSixMiddleFourRight": return _fourLeftSixMiddleFourRight;
                case "SixLeftEightMiddleSixRight": return _sixLeftEightMiddleSixRight;
                case "EightLeftTenMiddleEightRight": return _eightLeftTenMiddleEightRight;
                case "WeirdFourLeftTwoRight": return _weirdFourLeftTwoRight;
                case "Conversion": return _conversion;
            }
            // A null name, or any name not listed above, reaches this return, so callers must
            // handle a null result.
            return null;
        }

        /// <summary>
        /// Each built-in layout is created once, when the type initializes, and is then handed out
        /// only by GetBuiltin. The lookup key lives only in the GetBuiltin switch, not in the
        /// string passed here. This layout has a single terminal, so Direct on it takes exactly one
        /// direction.
        /// </summary>
        private static readonly ParameterGeometry _one = new ParameterGeometry("One", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 32, 32, 0, 0)});

        /// <summary>
        /// Two terminals in a 28 by 14 box, which Direct pairs with two directions in array order.
        /// </summary>
        private static readonly ParameterGeometry _oneLeftOneRight = new ParameterGeometry("OneLeftOneRight", 28, 14, new TerminalGeometry[]{
            new TerminalGeometry(14, 0, 14, 14, 0, 0),
            new TerminalGeometry(0, 0, 14, 14, 0, 0)});

        /// <summary>
        /// Three terminals in a 28 by 28 box, so Direct needs three directions.
        /// </summary>
        private static readonly ParameterGeometry _twoLeftOnRight = new ParameterGeometry("TwoLeftOnRight", 28, 28, new TerminalGeometry[]{
            new TerminalGeometry(14, 0, 14, 28, 0, 0),
            new TerminalGeometry(0, 14, 14, 14, 0, 0),
            new TerminalGeometry(0, 0, 14, 14, 0, 0)});

        /// <summary>
        /// Three terminals. Like every remaining layout except _conversion, the box is 32 by 32.
        /// </summary>
        private static readonly ParameterGeometry _three = new ParameterGeometry("Three", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 21, 32, 11, 0, 0),
            new TerminalGeometry(0, 11, 32, 10, 0, 0),
            new TerminalGeometry(0, 0, 32, 11, 0, 0)});

        /// <summary>
        /// Four terminals. Entry order is not the same in every layout, so the index Direct matches
        /// to each direction has to be checked per layout rather than assumed.
        /// </summary>
        private static readonly ParameterGeometry _threeLeftOneRight = new ParameterGeometry("ThreeLeftOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 0, 16, 32, 0, 0),
            new TerminalGeometry(0, 21, 16, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 0, 16, 11, 0, 0) });

        /// <summary>
        /// Four terminals, so Direct needs four directions in this array order.
        /// </summary>
        private static readonly ParameterGeometry _twoLeftTwoRight = new ParameterGeometry("TwoLeftTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 16, 16, 16, 0, 0),
            new TerminalGeometry(16, 0, 16, 16, 0, 0),
            new TerminalGeometry(0, 16, 16, 16, 0, 0),
            new TerminalGeometry(0, 0, 16, 16, 0, 0)});

        /// <summary>
        /// Four terminals, each spanning the same first-argument value of 0.
        /// </summary>
        private static readonly ParameterGeometry _four = new ParameterGeometry("Four", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 24, 32, 8, 0, 0),
            new TerminalGeometry(0, 16, 32, 8, 0, 0),
            new TerminalGeometry(0, 8, 32, 8, 0, 0),
            new TerminalGeometry(0, 0, 32, 8, 0, 0)});

        /// <summary>
        /// Five terminals, so Direct needs five directions.
        /// </summary>
        private static readonly ParameterGeometry _threeLeftTwoRight = new ParameterGeometry("ThreeLeftTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 16, 16, 16, 0, 0),
            new TerminalGeometry(16, 0, 16, 16, 0, 0),
            new TerminalGeometry(0, 21, 16, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 0, 16, 11, 0, 0) });

        /// <summary>
        /// Five terminals. The entry whose first argument is 16 comes first here, so direction 0
        /// applies to it.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftOneRight = new ParameterGeometry("FourLeftOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 0, 16, 32, 0, 0),
			new TerminalGeometry(0, 24, 16, 8, 0, 0),
			new TerminalGeometry(0, 16, 16, 8, 0, 0),
			new TerminalGeometry(0, 8, 16, 8, 0, 0),
			new TerminalGeometry(0, 0, 16, 8, 0, 0)});

        /// <summary>
        /// Six terminals, so Direct needs six directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftTwoRight = new ParameterGeometry("FourLeftTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 16, 16, 16, 0, 0),
            new TerminalGeometry(16, 0, 16, 16, 0, 0),
            new TerminalGeometry(0, 24, 16, 8, 0, 0),
            new TerminalGeometry(0, 16, 16, 8, 0, 0),
            new TerminalGeometry(0, 8, 16, 8, 0, 0),
            new TerminalGeometry(0, 0, 16, 8, 0, 0)});

        /// <summary>
        /// Six terminals, listed with the entries whose first argument is 16 ahead of those whose
        /// first argument is 0.
        /// </summary>
        private static readonly ParameterGeometry _threeLeftThreeRight = new ParameterGeometry("ThreeLeftThreeRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 21, 16, 11, 0, 0),
            new TerminalGeometry(16, 11, 16, 10, 0, 0),
            new TerminalGeometry(16, 0, 16, 11, 0, 0),
            new TerminalGeometry(0, 21, 16, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 0, 16, 11, 0, 0) });

        /// <summary>
        /// Seven terminals, so Direct needs seven directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftThreeRight = new ParameterGeometry("FourLeftThreeRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 21, 16, 11, 0, 0),
            new TerminalGeometry(16, 11, 16, 10, 0, 0),
            new TerminalGeometry(16, 0, 16, 11, 0, 0),
            new TerminalGeometry(0, 24, 16, 8, 0, 0),
			new TerminalGeometry(0, 16, 16, 8, 0, 0),
			new TerminalGeometry(0, 8, 16, 8, 0, 0),
			new TerminalGeometry(0, 0, 16, 8, 0, 0)});

        /// <summary>
        /// Eight terminals, so Direct needs eight directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftFourRight = new ParameterGeometry("FourLeftFourRight", 32, 32, new TerminalGeometry[] {
            new TerminalGeometry(16, 24, 16, 8, 0, 0),
            new TerminalGeometry(16, 16, 16, 8, 0, 0),
            new TerminalGeometry(16, 8, 16, 8, 0, 0),
            new TerminalGeometry(16, 0, 16, 8, 0, 0),
            new TerminalGeometry(0, 24, 16, 8, 0, 0),
			new TerminalGeometry(0, 16, 16, 8, 0, 0),
			new TerminalGeometry(0, 8, 16, 8, 0, 0),
			new TerminalGeometry(0, 0, 16, 8, 0, 0)});

        /// <summary>
        /// Nine terminals, so Direct needs nine directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftOneMiddleFourRight = new ParameterGeometry("FourLeftOneMiddleFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 24, 16, 8, 0, 0),
            new TerminalGeometry(16, 16, 16, 8, 0, 0),
            new TerminalGeometry(16, 8, 16, 8, 0, 0),
            new TerminalGeometry(16, 0, 16, 8, 0, 0),
            new TerminalGeometry(8, 0, 8, 32, 0, 0),
			new TerminalGeometry(0, 24, 8, 8, 0, 0),
			new TerminalGeometry(0, 16, 8, 8, 0, 0),
			new TerminalGeometry(0, 8, 8, 8, 0, 0),
			new TerminalGeometry(0, 0, 8, 8, 0, 0)});

        /// <summary>
        /// Ten terminals, so Direct needs ten directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftTwoMiddleFourRight = new ParameterGeometry("FourLeftTwoMiddleFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 24, 16, 8, 0, 0),
            new TerminalGeometry(16, 16, 16, 8, 0, 0),
            new TerminalGeometry(16, 8, 16, 8, 0, 0),
            new TerminalGeometry(16, 0, 16, 8, 0, 0),
            new TerminalGeometry(8, 16, 8, 16, 0, 0),
            new TerminalGeometry(8, 0, 8, 16, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
			new TerminalGeometry(0, 16, 8, 8, 0, 0),
			new TerminalGeometry(0, 8, 8, 8, 0, 0),
			new TerminalGeometry(0, 0, 8, 8, 0, 0)});

        /// <summary>
        /// Twelve terminals, so Direct needs twelve directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftFourMiddleFourRight = new ParameterGeometry("FourLeftFourMiddleFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(24, 24, 8, 8, 0, 0),
            new TerminalGeometry(24, 16, 8, 8, 0, 0),
            new TerminalGeometry(24, 8, 8, 8, 0, 0),
            new TerminalGeometry(24, 0, 8, 8, 0, 0),
            new TerminalGeometry(16, 16, 8, 16, 0, 0),
            new TerminalGeometry(16, 0, 8, 16, 0, 0),
            new TerminalGeometry(8, 16, 8, 16, 0, 0),
            new TerminalGeometry(8, 0, 8, 16, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
			new TerminalGeometry(0, 16, 8, 8, 0, 0),
			new TerminalGeometry(0, 8, 8, 8, 0, 0),
			new TerminalGeometry(0, 0, 8, 8, 0, 0)});
        
        /// <summary>
        /// Six terminals. Here the entry whose first argument is 16 comes last, where
        /// _fourLeftOneRight puts its counterpart first, so the same direction index means
        /// different terminals in the two layouts.
        /// </summary>
        private static readonly ParameterGeometry _fiveLeftOneRight = new ParameterGeometry("FiveLeftOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 11, 0, 0),
            new TerminalGeometry(8, 0, 8, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 21, 8, 11, 0, 0),
            new TerminalGeometry(8, 21, 8, 11, 0, 0),
            new TerminalGeometry(16, 0, 16, 32, 0, 0) }); 
        
        /// <summary>
        /// Seven terminals, so Direct needs seven directions.
        /// </summary>
        private static readonly ParameterGeometry _fiveLeftTwoRight = new ParameterGeometry("FiveLeftTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 11, 0, 0),
            new TerminalGeometry(8, 0, 8, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 21, 8, 11, 0, 0),
            new TerminalGeometry(8, 21, 8, 11, 0, 0),
            new TerminalGeometry(16, 0, 16, 16, 0, 0),
            new TerminalGeometry(16, 16, 16, 16, 0, 0)});
        /// <summary>
        /// Eight terminals, so Direct needs eight directions.
        /// </summary>
        private static readonly ParameterGeometry _fiveLeftThreeRight = new ParameterGeometry("FiveLeftThreeRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 11, 0, 0),
            new TerminalGeometry(8, 0, 8, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 21, 8, 11, 0, 0),
            new TerminalGeometry(8, 21, 8, 11, 0, 0),
            new TerminalGeometry(16, 0, 16, 11, 0, 0),
            new TerminalGeometry(16, 11, 16, 10, 0, 0),
            new TerminalGeometry(16, 21, 16, 11, 0, 0)});
        /// <summary>
        /// Nine terminals, so Direct needs nine directions.
        /// </summary>
        private static readonly ParameterGeometry _fiveLeftFourRight = new ParameterGeometry("FiveLeftFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 11, 0, 0),
            new TerminalGeometry(8, 0, 8, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 21, 8, 11, 0, 0),
            new TerminalGeometry(8, 21, 8, 11, 0, 0),
            new TerminalGeometry(16, 0, 16, 8, 0, 0),
            new TerminalGeometry(16, 8, 16, 8, 0, 0),
            new TerminalGeometry(16, 16, 16, 8, 0, 0),
			new TerminalGeometry(16, 24, 16, 8, 0, 0)});
        /// <summary>
        /// Ten terminals, so Direct needs ten directions.
        /// </summary>
        private static readonly ParameterGeometry _fiveLeftFiveRight = new ParameterGeometry("FiveLeftFiveRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 11, 0, 0),
            new TerminalGeometry(8, 0, 8, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 21, 8, 11, 0, 0),
            new TerminalGeometry(8, 21, 8, 11, 0, 0),
            new TerminalGeometry(16, 0, 8, 11, 0, 0),
            new TerminalGeometry(24, 0, 8, 11, 0, 0),
            new TerminalGeometry(16, 11, 16, 10, 0, 0),
            new TerminalGeometry(16, 21, 8, 11, 0, 0),
            new TerminalGeometry(24, 21, 8, 11, 0, 0)});
        /// <summary>
        /// Eleven terminals, so Direct needs eleven directions.
        /// </summary>
        private static readonly ParameterGeometry _fiveLeftTwoMiddleFourRight = new ParameterGeometry("FiveLeftTwoMiddleFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 11, 0, 0),
            new TerminalGeometry(8, 0, 8, 11, 0, 0),
            new TerminalGeometry(0, 11, 16, 10, 0, 0),
            new TerminalGeometry(0, 21, 8, 11, 0, 0),
            new TerminalGeometry(8, 21, 8, 11, 0, 0),
            new TerminalGeometry(16, 0, 8, 16, 0, 0),
            new TerminalGeometry(24, 0, 8, 8, 0, 0),
            new TerminalGeometry(24, 8, 8, 8, 0, 0),
            new TerminalGeometry(16, 16, 8, 16, 0, 0),
            new TerminalGeometry(24, 16, 8, 8, 0, 0),
            new TerminalGeometry(24, 24, 8, 8, 0, 0)});
        /// <summary>
        /// Nine terminals, so Direct needs nine directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftTwoMiddleThreeRight = new ParameterGeometry("FourLeftTwoMiddleThreeRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 8, 0, 0),
            new TerminalGeometry(8, 0, 8, 16, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(8, 16, 8, 16, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(16, 0, 16, 11, 0, 0),
            new TerminalGeometry(16, 11, 16, 10, 0, 0),
            new TerminalGeometry(16, 21, 16, 11, 0, 0)});
        /// <summary>
        /// Six terminals, so Direct needs six directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftOneMiddleOneRight = new ParameterGeometry("FourLeftOneMiddleOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(8, 0, 8, 32, 0, 0),
            new TerminalGeometry(16, 0, 16, 32, 0, 0) });
        /// <summary>
        /// Seven terminals, so Direct needs seven directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftOneMiddleTwoRight = new ParameterGeometry("FourLeftOneMiddleTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(8, 0, 8, 32, 0, 0),
            new TerminalGeometry(16, 0, 16, 16, 0, 0),
            new TerminalGeometry(16, 16, 16, 16, 0, 0)});
        /// <summary>
        /// Eight terminals, so Direct needs eight directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftOneMiddleThreeRight = new ParameterGeometry("FourLeftOneMiddleThreeRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(8, 0, 8, 32, 0, 0),
            new TerminalGeometry(16, 0, 16, 11, 0, 0),
            new TerminalGeometry(16, 11, 16, 10, 0, 0),
            new TerminalGeometry(16, 21, 16, 11, 0, 0)});
        /// <summary>
        /// Ten terminals, so Direct needs ten directions.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftTwoLeftMiddleFourRight = new ParameterGeometry("FourLeftTwoLeftMiddleFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(24, 24, 8, 8, 0, 0),
            new TerminalGeometry(24, 16, 8, 8, 0, 0),
            new TerminalGeometry(24, 8, 8, 8, 0, 0),
            new TerminalGeometry(24, 0, 8, 8, 0, 0),
            new TerminalGeometry(16, 0, 8, 32, 0, 0),
            new TerminalGeometry(8, 0, 8, 32, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 0, 8, 8, 0, 0)});
        /// <summary>
        /// Seven terminals, so Direct needs seven directions.
        /// </summary>
        private static readonly ParameterGeometry _sixLeftOneRight = new ParameterGeometry("SixLeftOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 0, 16, 32, 0, 0),
            new TerminalGeometry(8, 16, 8, 16, 0, 0),
            new TerminalGeometry(8, 0, 8, 16, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 0, 8, 8, 0, 0)}); 
        
        /// <summary>
        /// Eight terminals, so Direct needs eight directions.
        /// </summary>
        private static readonly ParameterGeometry _sixLeftTwoRight = new ParameterGeometry("SixLeftTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(16, 16, 16, 16, 0, 0),
            new TerminalGeometry(16, 0, 16, 16, 0, 0),
            new TerminalGeometry(8, 16, 8, 16, 0, 0),
            new TerminalGeometry(8, 0, 8, 16, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 0, 8, 8, 0, 0)});
        /// <summary>
        /// Eleven terminals, so Direct needs eleven directions.
        /// </summary>
        private static readonly ParameterGeometry _sixLeftFiveRight = new ParameterGeometry("SixLeftFiveRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(24, 24, 8, 8, 0, 0),
            new TerminalGeometry(24, 16, 8, 8, 0, 0),
            new TerminalGeometry(24, 8, 8, 8, 0, 0),
            new TerminalGeometry(24, 0, 8, 8, 0, 0),
            new TerminalGeometry(16, 0, 8, 32, 0, 0),
            new TerminalGeometry(8, 16, 8, 16, 0, 0),
            new TerminalGeometry(8, 0, 8, 16, 0, 0),
            new TerminalGeometry(0, 24, 8, 8, 0, 0),
            new TerminalGeometry(0, 16, 8, 8, 0, 0),
            new TerminalGeometry(0, 8, 8, 8, 0, 0),
            new TerminalGeometry(0, 0, 8, 8, 0, 0)});
        /// <summary>
        /// Four terminals, so Direct needs four directions.
        /// </summary>
        private static readonly ParameterGeometry _twoLeftOneMiddleOneRight = new ParameterGeometry("TwoLeftOneMiddleOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(21, 0, 11, 32, 0, 0),
            new TerminalGeometry(11, 0, 10, 32, 0, 0),
            new TerminalGeometry(0, 16, 11, 16, 0, 0),
            new TerminalGeometry(0, 0, 11, 16, 0, 0)});
        /// <summary>
        /// Five terminals, so Direct needs five directions.
        /// </summary>
        private static readonly ParameterGeometry _threeLeftOneMiddleOneRight = new ParameterGeometry("ThreeLeftOneMiddleOneRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(21, 0, 11, 32, 0, 0),
            new TerminalGeometry(11, 0, 10, 32, 0, 0),
            new TerminalGeometry(0, 21, 11, 11, 0, 0),
            new TerminalGeometry(0, 11, 11, 10, 0, 0),
            new TerminalGeometry(0, 0, 11, 11, 0, 0) });
        /// <summary>
        /// Six terminals, so Direct needs six directions.
        /// </summary>
        private static readonly ParameterGeometry _threeLeftOneMiddleTwoRight = new ParameterGeometry("ThreeLeftOneMiddleTwoRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(21, 16, 11, 16, 0, 0),
            new TerminalGeometry(21, 0, 11, 16, 0, 0),
            new TerminalGeometry(11, 0, 10, 32, 0, 0),
            new TerminalGeometry(0, 21, 11, 11, 0, 0),
            new TerminalGeometry(0, 11, 11, 10, 0, 0),
            new TerminalGeometry(0, 0, 11, 11, 0, 0) });
        /// <summary>
        /// Sixteen terminals, so Direct needs sixteen directions in exactly this array order.
        /// </summary>
        private static readonly ParameterGeometry _fourLeftSixMiddleFourRight = new ParameterGeometry("FourLeftSixMiddleFourRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 7, 7, 0, 0),
            new TerminalGeometry(7, 0, 6, 16, 0, 0),
            new TerminalGeometry(13, 0, 6, 16, 0, 0),
            new TerminalGeometry(19, 0, 6, 16, 0, 0),
            new TerminalGeometry(25, 0, 7, 7, 0, 0),
            new TerminalGeometry(0, 7, 7, 6, 0, 0),
            new TerminalGeometry(25, 7, 7, 6, 0, 0),
            new TerminalGeometry(0, 13, 7, 6, 0, 0),
            new TerminalGeometry(25, 13, 7, 6, 0, 0),
            new TerminalGeometry(0, 19, 7, 6, 0, 0),
            new TerminalGeometry(25, 19, 7, 6, 0, 0),
            new TerminalGeometry(0, 25, 7, 7, 0, 0),
            new TerminalGeometry(7, 16, 6, 16, 0, 0),
            new TerminalGeometry(13, 16, 6, 16, 0, 0),
            new TerminalGeometry(19, 16, 6, 16, 0, 0),
            new TerminalGeometry(25, 25, 7, 7, 0, 0)});
        /// <summary>
        /// Twenty terminals, so Direct needs twenty directions.
        /// </summary>
        private static readonly ParameterGeometry _sixLeftEightMiddleSixRight = new ParameterGeometry("SixLeftEightMiddleSixRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 6, 6, 0, 0),
            new TerminalGeometry(0, 6, 6, 5, 0, 0),
            new TerminalGeometry(0, 11, 6, 5, 0, 0),
            new TerminalGeometry(0, 16, 6, 5, 0, 0),
            new TerminalGeometry(0, 21, 6, 5, 0, 0),
            new TerminalGeometry(0, 26, 6, 6, 0, 0),
            new TerminalGeometry(6, 0, 5, 16, 0, 0),
            new TerminalGeometry(6, 16, 5, 16, 0, 0),
            new TerminalGeometry(11, 0, 5, 16, 0, 0),
            new TerminalGeometry(11, 16, 5, 16, 0, 0),
            new TerminalGeometry(16, 0, 5, 16, 0, 0),
            new TerminalGeometry(16, 16, 5, 16, 0, 0),
            new TerminalGeometry(21, 0, 5, 16, 0, 0),
            new TerminalGeometry(21, 16, 5, 16, 0, 0),
            new TerminalGeometry(26, 0, 6, 6, 0, 0),
            new TerminalGeometry(26, 6, 6, 5, 0, 0),
            new TerminalGeometry(26, 11, 6, 5, 0, 0),
            new TerminalGeometry(26, 16, 6, 5, 0, 0),
            new TerminalGeometry(26, 21, 6, 5, 0, 0),
            new TerminalGeometry(26, 26, 6, 6, 0, 0)});
        /// <summary>
        /// Twenty-eight terminals, so Direct needs twenty-eight directions.
        /// </summary>
        private static readonly ParameterGeometry _eightLeftTenMiddleEightRight = new ParameterGeometry("EightLeftTenMiddleEightRight", 32, 32, new TerminalGeometry[]{
            new TerminalGeometry(0, 0, 4, 4, 0, 0),
            new TerminalGeometry(0, 4, 4, 4, 0, 0),
            new TerminalGeometry(0, 8, 4, 4, 0, 0),
            new TerminalGeometry(0, 12, 4, 4, 0, 0),
            new TerminalGeometry(0, 16, 4, 4, 0, 0),
            new TerminalGeometry(0, 20, 4, 4, 0, 0),
            new TerminalGeometry(0, 24, 4, 4, 0, 0),
            new TerminalGeometry(0, 28, 4, 4, 0, 0),
            new TerminalGeometry(4, 0, 4, 16, 0, 0),
            new TerminalGeometry(4, 16, 4, 16, 0, 0),
            new TerminalGeometry(8, 0, 4, 16, 0, 0),
            new TerminalGeometry(8, 16, 4, 16, 0, 0),
            new TerminalGeometry(12, 0, 4, 16, 0, 0),
            new TerminalGeometry(12, 16, 4, 16, 0, 0),
            new TerminalGeometry(16, 0, 4, 16, 0, 0),
            new TerminalGeometry(16, 16, 4, 16, 0, 0),
            new TerminalGeometry(20, 0, 4, 16, 0, 0),
            new TerminalGeometry(20, 16, 4, 16, 0, 0),
            new TerminalGeometry(24, 0, 4, 16, 0, 0),
            new TerminalGeometry(24, 16, 4, 16, 0, 0),
            new TerminalGeometry(28, 0, 4, 4, 0, 0),
            new TerminalGeometry(28, 4, 4, 4, 0, 0),
            new TerminalGeometry(28, 8, 4, 4, 0, 0),
            new TerminalGeometry(28, 12, 4, 4, 0, 0),
            new TerminalGeometry(28, 16, 4, 4, 0, 0),
            new TerminalGeometry(28, 20, 4, 4, 0, 0),
            new TerminalGeometry(28, 24, 4, 4, 0, 0),
            new TerminalGeometry(28, 28, 4, 4, 0, 0)});

        /// <summary>
        /// Six terminals, so Direct needs six directions.
        /// </summary>
        private static readonly ParameterGeometry _weirdFourLeftTwoRight = new ParameterGeometry("WeirdFourLeftTwoRight", 32, 32, 
            new TerminalGeometry[]
            { 
                new TerminalGeometry(16,  0, 16, 23, 0, 0),
			    new TerminalGeometry( 0, 12, 16, 11, 0, 0),
			    new TerminalGeometry( 0,  2, 16, 10, 0, 0),
			    new TerminalGeometry(16, 23, 16,  9, 0, 0),
			    new TerminalGeometry( 0, 23, 16,  9, 0, 0),
			    new TerminalGeometry( 0,  0, 16,  2, 0, 0)
            });

        /// <summary>
        /// Same box size and terminal arguments as _oneLeftOneRight, but a separate instance.
        /// GetBuiltin("Conversion") and GetBuiltin("OneLeftOneRight") therefore return different
        /// objects, and a change to one is not seen through the other.
        /// </summary>
        private static readonly ParameterGeometry _conversion = new ParameterGeometry("Conversion", 28, 14, new TerminalGeometry[]{
            new TerminalGeometry(14, 0, 14, 14, 0, 0),
            new TerminalGeometry(0, 0, 14, 14, 0, 0)});
    }
}
