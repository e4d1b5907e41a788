using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Foundation;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Represents a float point version of <see cref="System.Windows.Rect"/>.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("SMRect, X = {X}, Y = {Y}, Width = {Width}, Height = {Height}")]
  public struct SMRect
  {
    /// <summary>
    /// Zero-ed out float point rect
    /// </summary>
    public static readonly SMRect Zero = new SMRect(0, 0, 0, 0);

    /// <summary>
    /// Empty float point rect, i.e. a rect whose <see cref="Width"/> and <see cref="Height"/> are smaller than zero.
    /// </summary>
    public static readonly SMRect EmptySMRect = new SMRect
                                                {
                                                  _x = float.PositiveInfinity,
                                                  _y = float.PositiveInfinity,
                                                  _width = float.NegativeInfinity,
                                                  _height = float.NegativeInfinity,
                                                };

    /// <summary>
    /// Invalid float point rect, i.e. a rect with infinity.
    /// </summary>
    public static readonly SMRect InvalidSMRect = new SMRect
                                                  {
                                                    _x = float.NegativeInfinity,
                                                    _y = float.NegativeInfinity,
                                                    _width = float.PositiveInfinity,
                                                    _height = float.PositiveInfinity,
                                                  };

    /// <summary>
    /// Gets whether this instance is invalid.
    /// A rect is considered invalid if X, Y, Width or Height are NaN or Infinity
    /// or if Width or Height are negative.
    /// </summary>
    public bool IsInvalid
    {
      get
      {
        // EmptySMRect counts as invalid here through its negative and infinite fields.
        return
          float.IsNaN(X) ||
          float.IsNaN(Y) ||
          float.IsNaN(Width) ||
          float.IsNaN(Height) ||
          Width < 0 ||
          Height < 0 ||
          float.IsInfinity(X) ||
          float.IsInfinity(Y) ||
          float.IsInfinity(Width) ||
          float.IsInfinity(Height);
      }
    }

    /// <summary>
    /// Gets whether this instance has NaN.
    /// </summary>
    public bool HasNaN
    {
      get
      {
        return
          float.IsNaN(X) ||
          float.IsNaN(Y) ||
          float.IsNaN(Width) ||
          float.IsNaN(Height);
      }
    }

    /// <summary>
    /// Initializes a new instance of SMRect based on an existing SMRect.
    /// </summary>
    /// <param name="other">The existing SMRect.</param>
    public SMRect(SMRect other)
      : this()
    {
      // These assignments go through the property setters, so negative sizes are clamped to 0.
      // Copying EmptySMRect gives a zero-size rect at infinity, not an empty rect.
      X = other.X;
      Y = other.Y;
      Width = other.Width;
      Height = other.Height;
    }

    /// <summary>
    /// Initializes a new instance of the SMRect class from four float values.
    /// </summary>
    /// <param name="x">The x location of the upper-left corner.</param>
    /// <param name="y">The y location of the upper-left corner.</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    public SMRect(float x, float y, float width, float height)
      : this()
    {
      // The setters clamp negative width and height to 0, so this constructor can never produce an
      // empty rect.
      X = x;
      Y = y;
      Width = width;
      Height = height;
    }

    /// <summary>
    /// Initializes a new instance of the SMRect class from four double values.
    /// </summary>
    /// <param name="x">The x location of the upper-left corner.</param>
    /// <param name="y">The y location of the upper-left corner.</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    public SMRect(double x, double y, double width, double height)
      : this((float)x, (float)y, (float)width, (float)height)
    {
    }

    /// <summary>
    /// Initializes a new instance of the SMRect class from two SMPoints.
    /// </summary>
    /// <param name="topLeft">The SMPoint that specifies the upper-left corner of the SMRect structure.  This SMPoint becomes the value of the X and Y properties.</param>
    /// <param name="bottomRight">The SMPoint that specifies the lower-right corner of the SMRect structure.</param>
    public SMRect(SMPoint topLeft, SMPoint bottomRight)
      : this()
    {
      X = topLeft.X;
      Y = topLeft.Y;
      // Reversed points give a negative span, which the setter clamps to 0 rather than
      // normalising. CreateNormalizedRect normalises instead.
      Width = bottomRight.X - topLeft.X;
      Height = bottomRight.Y - topLeft.Y;
    }

    /// <summary>
    /// Initializes a new instance of the SMRect class from an SMPoint and SMSize.
    /// </summary>
    /// <param name="point">The SMPoint that specifies the upper-left corner of the SMRect structure.  This SMPoint becomes the value of the X and Y properties.</param>
    /// <param name="size">The SMSize that specifies the width and height of the SMRect structure. This size becomes the value of the Width and Height properties.</param>
    public SMRect(SMPoint point, SMSize size)
      : this()
    {
      X = point.X;
      Y = point.Y;
      Width = size.Width;
      Height = size.Height;
    }

    /// <summary>
    /// Implicit conversion to <see cref="Rect"/>.
    /// </summary>
    /// <param name="rect">The rect to convert.</param>
    [ExcludeFromAOT]
    public static implicit operator Rect(SMRect rect)
    {
      // Rect throws on a negative width or height, so converting EmptySMRect this way fails.
      return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
    }

    /// <summary>
    /// Implicit conversion from <see cref="Rect"/>.
    /// </summary>
    /// <param name="rect">The rect to convert.</param>
    [ExcludeFromAOT]
    public static implicit operator SMRect(Rect rect)
    {
      // WPF Rect.Empty has negative infinite size, which the setters would clamp; the empty
      // sentinel is returned instead to keep it empty.
      if (rect.IsEmpty)
      {
        return EmptySMRect;
      }
      return new SMRect((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
    }

    /// <summary>
    /// Converts to an <see cref="Int32Rect"/>.
    /// </summary>
    /// <returns>The <see cref="Int32Rect"/>.</returns>
    [ExcludeFromAOT]
    public Int32Rect ToInt32Rect()
    {
      return new Int32Rect((int)X, (int)Y, (int)Width, (int)Height);
    }

    /// <summary>
    /// Calculates the <see cref="IntersectionDetail"/> between this rect and another.
    /// </summary>
    /// <param name="other">The other rect.</param>
    /// <returns>The intersection state.</returns>
    [ExcludeFromAOT]
    public IntersectionDetail CalculateIntersectionDetail(SMRect other)
    {
      // Containment is checked first, so equal rects report FullyContains.
      if (Contains(other))
      {
        return IntersectionDetail.FullyContains;
      }
      if (other.Contains(this))
      {
        return IntersectionDetail.FullyInside;
      }
      if (other.IntersectsWith(this))
      {
        return IntersectionDetail.Intersects;
      }
      return IntersectionDetail.Empty;
    }

    /// <summary>
    /// Implicit conversion to <see cref="Rect"/>.
    /// </summary>
    /// <returns>The new <see cref="Rect"/>.</returns>
    [ExcludeFromAOT]
    public Rect ToNativeRect()
    {
      return this;
    }

    #region Left, Right, Top, Bottom, Center

    /// <summary>
    /// Gets the x-axis value of the left side of the rectangle.
    /// </summary>
    public float Left
    {
      get
      {
        return X;
      }
    }

    /// <summary>
    /// Gets the x-axis value of the right side of the rectangle.
    /// </summary>
    public float Right
    {
      get
      {
        return X + Width;
      }
    }

    /// <summary>
    /// Gets the y-axis value of the top side of the rectangle.
    /// </summary>
    public float Top
    {
      get
      {
        return Y;
      }
    }

    /// <summary>
    /// Gets the y-axis value of the bottom side of the rectangle.
    /// </summary>
    public float Bottom
    {
      get
      {
        return Top + Height;
      }
    }

    /// <summary>
    /// Gets the SMPoint that is the center of the rectangle.
    /// </summary>
    public SMPoint Center
    {
      get
      {
        // For EmptySMRect the arithmetic is +Inf plus -Inf/2, which gives NaN.
        float centerX = Left + Width / 2;
        float centerY = Top + Height / 2;
        return new SMPoint(centerX, centerY);
      }
    }

    #endregion Left, Right, Top, Bottom, Center

    #region X, Y

    /// <summary>
    /// Gets or sets the x-axis value of the left side of this SMRect structure.
    /// </summary>
    public float X
    {
      get { return _x; }
      set
      {
        // Each setter refuses an empty rect, so the only ways out of the empty state are direct
        // field writes or replacing the whole value.
        if (IsEmpty)
        {
          throw new InvalidOperationException("Cannot modify empty rect.");
        }

       _x = value;
      }
    }

    /// <summary>
    /// Gets or sets the y-axis value of the top side of this SMRect structure.
    /// </summary>
    public float Y
    {
      get { return _y; }
      set
      {
        if (IsEmpty)
        {
          throw new InvalidOperationException("Cannot modify empty rect.");
        }

        _y = value;
      }
    }

    /// <summary>
    /// Gets or sets the Location of the rect see <see cref="SMPoint"/>. Note that
    /// SMPoint is a lightweight structure, meaning this will always create a new
    /// SMPoint. Consider setting X and Y separately instead, or use <see cref="TopLeft"/>, <see cref="TopRight"/>, <see cref="BottomLeft"/> or <see cref="BottomRight"/> if possible.
    /// </summary>
    public SMPoint Location
    {
      get
      {
        return new SMPoint(_x, _y);
      }
      set
      {
        if (IsEmpty)
        {
          throw new InvalidOperationException("Cannot modify empty rect.");
        }

        _x = value.X;
        _y = value.Y;
      }
    }

    #endregion X, Y

    #region Width, Height

    /// <summary>
    /// Gets or sets the width of this SMRect structure.  It is illegal to set this value to Infinity or NaN.
    /// If the value is negative, "0" is set instead.
    /// </summary>
    public float Width
    {
      get { return _width; }
      set
      {
        if (IsEmpty)
        {
          throw new InvalidOperationException("Cannot modify empty rect.");
        }

        // NaN fails the comparison and is stored as is. Infinity is also stored, although the
        // summary says it is illegal.
        if (value < 0)
        {
          _width = 0;
        }
        else
        {
          _width = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the height of this SMRect structure.  It is illegal to set this value to Infinity or NaN.
    /// If the value is negative, "0" is set instead.
    /// </summary>
    public float Height
    {
      get { return _height; }
      set
      {
        if (IsEmpty)
        {
          throw new InvalidOperationException("Cannot modify empty rect.");
        }

        if (value < 0)
        {
          _height = 0;
        }
        else
        {
          _height = value;
        }
      }
    }

    #endregion Width, Height

    /// <summary>
    /// Gets a value indicating whether this SMRect is .Empty.
    /// If its size is negative, then it is considered Empty
    /// </summary>
    [ExcludeFromAOT]
    public bool IsEmpty
    {
      get
      {
        // Only the width is checked. The setters clamp negative values, so only field-level
        // initialisers such as EmptySMRect reach this state.
        return Width < 0;
      }
    }

    #region Statics

    /// <summary>
    /// Creates a SMRect that is the intersection of the 2 specified SMRects.
    /// If the SMRects do not intersect, returns an EmptySMRect.
    /// </summary>
    /// <param name="rect1">The 1st rect to intersect.</param>
    /// <param name="rect2">The 2nd rect to intersect.</param>
    /// <returns>The SMRect that is the intersection.</returns>
    [ExcludeFromAOT]
    public static SMRect Intersect(SMRect rect1, SMRect rect2)
    {
      // Touching rects count as intersecting here, so they give a zero-width or zero-height rect,
      // not empty.
      if (!rect1.IntersectsWithInclusive(rect2))
      {
        return EmptySMRect;
      }

      return SMRect.FromLTRB(
                Math.Max(rect1.Left, rect2.Left),
                Math.Max(rect1.Top, rect2.Top),
                Math.Min(rect1.Right, rect2.Right),
                Math.Min(rect1.Bottom, rect2.Bottom));
    }

    /// <summary>
    /// Modifies this SMRect structure so that it represents the intersection between this SMRect
    /// and specified SMRect.
    /// </summary>
    /// <param name="rect">The rect to intersect with self.</param>
    public void Intersect(SMRect rect)
    {
      // Assigning through this replaces the whole struct, which may turn it into EmptySMRect.
      this = SMRect.Intersect(this, rect);
    }

    /// <summary>
    /// Returns whether the rect intersects with an orthogonal line. If the points do not form an orthogonal line
    /// then it is a verification error.
    /// </summary>
    /// <param name="point1">A point that forms an orthogonal line, (point1, point2), for which we are checking for rect intersection.</param>
    /// <param name="point2">A point that forms an orthogonal line, (point1, point2), for which we are checking for rect intersection.</param>
    /// <returns>Whether the points orthogonal line intersects with rect.</returns>
    public bool RectIntersectsWithOrthogonalLine(SMPoint point1, SMPoint point2)
    {
      // Tolerance 0.0001 decides whether a line counts as horizontal; a point pair equal in both
      // axes passes as horizontal.
      Verifier.Verify(ValuesAreEqualWithinTolerance(point1.X, point2.X, 0.0001f) ||
        ValuesAreEqualWithinTolerance(point1.Y, point2.Y, 0.0001f), ExceptionGenerator.Argument, "Line formed by point1 and point2 must be vertical or horizontal.");

      bool lineIsHorizontal = ValuesAreEqualWithinTolerance(point1.Y, point2.Y, 0.0001f);

      // this is the Y-axis value of a horizontal line
      // or the X-axis value of a vertical line
      float linePerpAxisValue = lineIsHorizontal ? point1.Y : point1.X;

      // first, check if the horizontal line intersects with the vertical side edges of the rect OR
      // the vertical line intersects with the horizontal top and bottom edges of the rect
      if (lineIsHorizontal && linePerpAxisValue >= Top && linePerpAxisValue <= Bottom)
      {
        float minX = Math.Min(point1.X, point2.X);
        float maxX = Math.Max(point1.X, point2.X);
        // The three cases are: spans the left edge, spans the right edge, or lies wholly inside. A
        // line inside the rect counts as intersecting.
        if ((minX <= Left && maxX >= Left) ||
            (minX <= Right && maxX >= Right) ||
            (minX >= Left && maxX <= Right))
        {
          // there is at least one intersecting point with the left and right edges of the rect
          return true;
        }
      }
      else if (!lineIsHorizontal && linePerpAxisValue >= Left && linePerpAxisValue <= Right)
      {
        float minY = Math.Min(point1.Y, point2.Y);
        float maxY = Math.Max(point1.Y, point2.Y);
        if ((minY <= Top && maxY >= Top) ||
            (minY <= Bottom && maxY >= Bottom) ||
            (minY >= Top && maxY <= Bottom))
        {
          // there is at least one intersecting point with the top and bottom edges of the rect
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Creates a new SMRect from the specified locations of its left, top, right, and bottom
    /// sides.
    /// </summary>
    /// <param name="left">The location of the left side of the rectangle.</param>
    /// <param name="top">The location of the top of the rectangle.</param>
    /// <param name="right">The location of the right side of the rectangle.</param>
    /// <param name="bottom">The location of the bottom of the rectangle.</param>
    /// <returns>The newly created rectangle.</returns>
    [ExcludeFromAOT]
    private static SMRect FromLTRB(float left, float top, float right, float bottom)
    {
      // A bottom-right corner left of the top-left gives a negative size, which the setters clamp
      // to 0.
      return new SMRect(
        left,
        top,
        right - left,
        bottom - top);
    }

    /// <summary>
    /// Determines if this rectangle intersects with rect. The edges of the rectangles are considered part of the rectangle,
    /// so if the two rectangles are touching they are considered to be intersecting.
    /// </summary>
    /// <param name="r">The rectangle to test for intersection.</param>
    /// <returns>This method returns true if there is any intersection</returns>
    [ExcludeFromAOT]
    private bool IntersectsWithInclusive(SMRect r)
    {
      // Written as negated comparisons so that equal edges count as intersecting.
      return !(Left > r.Right) &&
             !(Right < r.Left) &&
             !(Top > r.Bottom) &&
             !(Bottom < r.Top);
    }

    #endregion Statics

   /// <summary>
    /// Contains - Returns true if this SMRect contains other
    /// </summary>
    /// <param name="other">The other SMRect.</param>
    /// <returns>true if this instance contains other, false otherwise.</returns>
    public bool Contains(SMRect other)
    {
      if (IsEmpty || other.IsEmpty)
      {
        return false;
      }
      // Edges are inclusive, so a rect contains itself.
      return
         X <= other.X &&
         Y <= other.Y &&
        (X + Width) >= (other.X + other.Width) &&
         (Y + Height) >= (other.Y + other.Height);
    }

    /// <summary>
    /// Contains - Returns true if the point is within the SMRect.
    /// </summary>
    /// <param name="other">The point.</param>
    /// <returns>true if this instance contains the point, false otherwise.</returns>
    public bool Contains(SMPoint other)
    {
      if (IsEmpty)
      {
        return false;
      }
      return
        X <= other.X &&
        Right >= other.X &&
        Y <= other.Y &&
        Bottom >= other.Y;
    }

    /// <summary>
    /// Returns true if this SMRect overlaps other.
    /// Note that if either rect is empty it returns false.
    /// </summary>
    /// <param name="other">The other SMRect.</param>
    /// <returns>true if this instance overlaps other, false otherwise.</returns>
    public bool Overlaps(SMRect other)
    {
      if (IsEmpty || other.IsEmpty)
      {
        return false;
      }
      // Strict comparisons: rects that share only an edge do not overlap. Compare IntersectsWith.
      return
         other.Top < Bottom &&
         other.Bottom > Top &&
         other.Left < Right &&
         other.Right > Left;
    }

    /// <summary>
    /// Similar to Overlaps but includes touching edges.
    /// </summary>
    /// <param name="other">The other SMRect.</param>
    /// <returns>true if this instance intersects with other, false otherwise.</returns>
    public bool IntersectsWith(SMRect other)
    {
      if (IsEmpty || other.IsEmpty)
      {
        return false;
      }
      return
         other.Top <= Bottom &&
         other.Bottom >= Top &&
         other.Left <= Right &&
         other.Right >= Left;
    }
    /// <summary>
    /// Returns whether two rectangles are not the same.
    /// </summary>
    /// <param name="rectangle">A rectangle.</param>
    /// <returns>True if the rectangles differ.</returns>
    /// <param name="otherRectangle"/>
    [ExcludeFromAOT]
    public static bool operator !=(SMRect rectangle, SMRect otherRectangle)
    {
      return !(rectangle == otherRectangle);
    }

    /// <summary>
    /// Returns whether two rectangles are equal.
    /// </summary>
    /// <param name="rectangle">A rectangle.</param>
    /// <returns>True if the rectangles are equal.</returns>
    /// <param name="otherRectangle"/>
    [ExcludeFromAOT]
    public static bool operator ==(SMRect rectangle, SMRect otherRectangle)
    {
      // NaN is treated as equal to NaN, so a rect with NaN fields still equals its copy. Note that
      // +0 and -0 compare equal.
      return (rectangle.X == otherRectangle.X || float.IsNaN(rectangle.X) && float.IsNaN(otherRectangle.X))
          && (rectangle.Y == otherRectangle.Y || float.IsNaN(rectangle.Y) && float.IsNaN(otherRectangle.Y))
          && (rectangle.Width == otherRectangle.Width || float.IsNaN(rectangle.Width) && float.IsNaN(otherRectangle.Width))
          && (rectangle.Height == otherRectangle.Height || float.IsNaN(rectangle.Height) && float.IsNaN(otherRectangle.Height));
    }

    /// <summary>
    /// Tests whether an object is equal to a rectangle.
    /// </summary>
    /// <param name="obj">The object to test.</param>
    /// <returns>Returns true if the object is equal to the rectangle; otherwise, false.</returns>
    [ExcludeFromAOT]
    public override bool Equals(object obj)
    {
      if (obj is SMRect)
      {
        SMRect otherRect = (SMRect)obj;
        return this == otherRect;
      }

      return false;
    }

    [ExcludeFromAOT]
    private static bool ValuesAreEqualWithinTolerance(float first, float second, float delta)
    {
      // Strict less-than: with delta 0 no values count as equal.
      return Math.Abs(first - second) < delta;
    }

    /// <summary>
    /// Returns whether two SMRect have the same height within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same height within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameHeightWithinDelta(SMRect otherRect, float delta)
    {
      return ValuesAreEqualWithinTolerance(Height, otherRect.Height, delta);
    }

    /// <summary>
    /// Returns whether two SMRect have the same width within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same width within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameWidthWithinDelta(SMRect otherRect, float delta)
    {
      return ValuesAreEqualWithinTolerance(Width, otherRect.Width, delta);
    }

    /// <summary>
    /// Returns whether two SMRect have the same size within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same size within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameSizeWithinDelta(SMRect otherRect, float delta)
    {
      return IsSameHeightWithinDelta(otherRect, delta) && IsSameWidthWithinDelta(otherRect, delta);
    }

    /// <summary>
    /// Returns whether two SMRect have the same X within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same X within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameXWithinDelta(SMRect otherRect, float delta)
    {
      return ValuesAreEqualWithinTolerance(X, otherRect.X, delta);
    }

    /// <summary>
    /// Returns whether two SMRect have the same Y within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same Y within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameYWithinDelta(SMRect otherRect, float delta)
    {
      return ValuesAreEqualWithinTolerance(Y, otherRect.Y, delta);
    }

    /// <summary>
    /// Returns whether two SMRect have the same location within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same location within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameLocationWithinDelta(SMRect otherRect, float delta)
    {
      return IsSameXWithinDelta(otherRect, delta) && IsSameYWithinDelta(otherRect, delta);
    }

    /// <summary>
    /// Returns whether two SMRect are similar to each other within some delta.
    /// </summary>
    /// <param name="otherRect">the other Rect .</param>
    /// <param name="delta">the delta for comparing.</param>
    /// <returns>Returns whether both SMRect have the same location and size within a delta</returns>
    [ExcludeFromAOT]
    public bool IsSameRectWithinDelta(SMRect otherRect, float delta)
    {
      return IsSameLocationWithinDelta(otherRect, delta) && IsSameSizeWithinDelta(otherRect, delta);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>the hash code.</returns>
    [ExcludeFromAOT]
    public override int GetHashCode()
    {
      // All empty rects hash alike, yet == compares fields, so empty rects with different fields
      // are unequal but share a hash.
      if (IsEmpty)
      {
        return 0;
      }

      int result = X.GetHashCode();
      result = (31 * result) + Y.GetHashCode();
      result = (31 * result) + Width.GetHashCode();
      result = (31 * result) + Height.GetHashCode();

      return result;
    }

    /// <summary>
    /// Returns a string representation of this SMRect.
    /// </summary>
    /// <returns>string representation of the SMRect.</returns>
    [ExcludeFromAOT]
    public override string ToString()
    {
      if (IsEmpty)
      {
        return "Empty SMRect";
      }

      // The empty check comes first because Rect cannot represent the empty sentinel's fields.
      if (this == InvalidSMRect)
      {
        return "Invalid SMRect";
      }

      // Formatting goes through WPF Rect with the invariant culture, so Parse can read the string
      // back.
      return ((Rect)this).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Parses a rect.
    /// </summary>
    /// <param name="source">The string to parse.</param>
    /// <returns>The resulting rect.</returns>
    [ExcludeFromAOT]
    public static SMRect Parse(string source)
    {
      // Rect.Empty parses to EmptySMRect through the implicit conversion.
      return Rect.Parse(source);
    }

    /// <summary>
    /// Tries to parse a rect.
    /// </summary>
    /// <param name="source">The string to parse.</param>
    /// <returns>The parsed rect if it succeeded; otherwise, <see cref="InvalidSMRect"/>.</returns>
    [ExcludeFromAOT]
    public static SMRect TryParse(string source)
    {
      // The invalid sentinel signals failure; callers compare with == because it has no TryParse
      // bool.
      var invalidRect = InvalidSMRect;
      if (string.IsNullOrEmpty(source))
      {
        return invalidRect;
      }

      try
      {
        return Parse(source);
      }
      catch (FormatException)
      {
        return invalidRect;
      }
      catch (InvalidOperationException)
      {
        return invalidRect;
      }
      catch (ArgumentException)
      {
        return invalidRect;
      }
    }

    /// <summary>
    /// Retreves the horizontal distance (in world or model coordinates) from this rectangle to another.  Returns zero if the rects coincide at least partially.
    /// </summary>
    /// <param name="otherRect">The other.</param>
    /// <returns>horizontal distance to rectangle or zero when the two rectangles overlap even partially.</returns>
    public float HorizontalDistanceFromRect(SMRect otherRect)
    {
      float distance = 0;

      // compute horizontal distance
      if (Right < otherRect.Left) { distance = otherRect.Left - Right; } // I am to the left of the other.
      // The result is negative when this rect is to the right, so the sign gives the direction.
      // For example, other spanning 0..10 and this at Left 15 gives -5.
      if (otherRect.Right < Left) { distance = otherRect.Right - Left; } //// I am to the right of the other.

      return distance;
    }

    /// <summary>
    /// Retreves the vertical distance (in world or model coordinates) from this rectangle to another.  Returns zero if the rects coincide at least partially.
    /// </summary>
    /// <param name="otherRect">The other.</param>
    /// <returns>Vertical distance to rectangle or zero when the two rectangles overlap even partially.</returns>
    public float VerticalDistanceFromRect(SMRect otherRect)
    {
      // compute vertical distance
      float distance = 0;
      // The result is signed in the same way: negative when this rect is below the other.
      if (Bottom < otherRect.Top) { distance = otherRect.Top - Bottom; }
      if (otherRect.Bottom < Top) { distance = otherRect.Bottom - Top; }

      return distance;
    }

    /// <summary>
    /// Calculates the distance squared from this rect to a point.
    /// </summary>
    /// <param name="point">The point from which to calculate the distance.</param>
    /// <returns>The distance squared.</returns>
    public float DistanceSquaredFromPoint(SMPoint point)
    {
      float distSquared = float.PositiveInfinity;

      SMRect rect = this;
      if (rect.Contains(point))
      {
        return 0.0f;
      }

      // When the point lies within the horizontal span, the nearest distance is vertical to the
      // top or bottom edge. The absolute distance is kept here and squared below.
      if ((rect.Left <= point.X) && (point.X <= rect.Right))
      {
        distSquared = Math.Min(distSquared, Math.Abs(point.Y - rect.Top));
        distSquared = Math.Min(distSquared, Math.Abs(point.Y - rect.Bottom));
      }

      if ((rect.Top <= point.Y) && (point.Y <= rect.Bottom))
      {
        distSquared = Math.Min(distSquared, Math.Abs(point.X - rect.Left));
        distSquared = Math.Min(distSquared, Math.Abs(point.X - rect.Right));
      }

      // Infinity remains only for points outside both spans, where the nearest point is a corner.
      // The center is included but can never be nearer than a corner.
      if (float.IsInfinity(distSquared))
      {
        distSquared = DistanceSquared(point, rect.Center);
        distSquared = Math.Min(distSquared, DistanceSquared(point, rect.TopLeft()));
        distSquared = Math.Min(distSquared, DistanceSquared(point, rect.TopRight()));
        distSquared = Math.Min(distSquared, DistanceSquared(point, rect.BottomLeft()));
        distSquared = Math.Min(distSquared, DistanceSquared(point, rect.BottomRight()));
      }
      else
      {
        // An edge distance is stored unsquared above. For example, a gap of 3 gives 9.
        distSquared *= distSquared;
      }

      return distSquared;
    }

    /// <summary>
    /// Calculates the distance squared between two points.
    /// </summary>
    /// <param name="a">The first point.</param>
    /// <param name="b">The second point.</param>
    /// <returns>The distance squared.</returns>
    private float DistanceSquared(SMPoint a, SMPoint b)
    {
      float aXbX = a.X - b.X;
      float aYbY = a.Y - b.Y;

      return ((aXbX * aXbX) + (aYbY * aYbY));
    }

    /// <summary>
    /// Is this rectangle completely to the left of the other.
    /// </summary>
    /// <param name="otherRect">The other.</param>
    /// <returns>If this rect is to the left of another.</returns>
    public bool IsLeftOfRect(SMRect otherRect)
    {
      return (Right < otherRect.Left);
    }

    /// <summary>
    /// Is this rectangle completely to the right of the other.
    /// </summary>
    /// <param name="otherRect">The other.</param>
    /// <returns>If this rect is to the right of another.</returns>
    public bool IsRightOfRect(SMRect otherRect)
    {
      return otherRect.IsLeftOfRect(this);
    }

    /// <summary>
    /// Is this rectangle completely to the above of the other rect.
    /// </summary>
    /// <param name="otherRect">The other.</param>
    /// <returns>If this rect is above another.</returns>
    public bool IsAboveRect(SMRect otherRect)
    {
      return (Bottom < otherRect.Top);
    }

    /// <summary>
    /// Is this rectangle completely to the below of the other rect.
    /// </summary>
    /// <param name="otherRect">The other.</param>
    /// <returns>If this rect is below another.</returns>
    public bool IsBelowRect(SMRect otherRect)
    {
      return otherRect.IsAboveRect(this);
    }

    /// <summary>
    /// Gets a new rectangle that is offset by the input delta's X and Y.
    /// </summary>
    /// <param name="delta">the delta.</param>
    /// <returns>the offseted rectangle.</returns>
    [ExcludeFromAOT]
    public SMRect Offseted(SMPoint delta)
    {
      SMRect result = this;
      // Goes through the X setter, so an empty rect throws here.
      result.X += delta.X;
      result.Y += delta.Y;
      return result;
    }

    /// <summary>
    /// Gets a new rectangle that is offset by the input delta (the name 133's and 362's callers use for
    /// <see cref="Offseted(SMPoint)"/>).
    /// </summary>
    /// <param name="delta">the delta.</param>
    /// <returns>the offset rectangle.</returns>
    public SMRect OffsetBy(SMPoint delta)
    {
      return Offseted(delta);
    }

    /// <summary>
    /// Gets a new rectangle that is offset by the input deltaX and deltaY (<see cref="Offseted(double, double)"/>).
    /// </summary>
    /// <param name="deltaX">the delta x.</param>
    /// <param name="deltaY">the delta y.</param>
    /// <returns>the offset rectangle.</returns>
    public SMRect OffsetBy(double deltaX, double deltaY)
    {
      return Offseted(deltaX, deltaY);
    }

    /// <summary>
    /// Gets a new rectangle that is offset by the input deltaX and deltaY.
    /// </summary>
    /// <param name="deltaX">the delta x.</param>
    /// <param name="deltaY">the delta y.</param>
    /// <returns>the offseted rectangle.</returns>
    [ExcludeFromAOT]
    public SMRect Offseted(double deltaX, double deltaY)
    {
      SMRect result = this;
      result.X += (float)deltaX;
      result.Y += (float)deltaY;
      return result;
    }

    /// <summary>
    /// Gets a new rectangle that is inflated by the given amounts in the horizontal and vertical directions.
    /// The rectangle's Width and Height are increased by twice the amount for their respective parameter.
    /// The X and Y position of the upper left corner of the rectangle are moved by the negative of the respective parameter value
    /// to account for growth in the direction of negative x and y increases.
    /// </summary>
    /// <param name="horizontal">Amount to inflate horizontally.</param>
    /// <param name="vertical">Amount to inflate vertically.</param>
    /// <returns>The inflated SMRect.</returns>
    [ExcludeFromAOT]
    public SMRect Inflated(float horizontal, float vertical)
    {
      return ModelGeometryHelpers.Inflated(this, horizontal, vertical);
    }

    /// <summary>
    /// Gets the top left corner of this SMRect structure.
    /// </summary>
    /// <returns>The top left corner of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint TopLeft()
    {
      return new SMPoint(this.X, this.Y);
    }

    /// <summary>
    /// Gets the bottom left corner of this SMRect structure.
    /// </summary>
    /// <returns>The bottom left corner of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint BottomLeft()
    {
      return new SMPoint(this.X, this.Y + this.Height);
    }

    /// <summary>
    /// Gets the top right corner of this SMRect structure.
    /// </summary>
    /// <returns>The top right corner of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint TopRight()
    {
      return new SMPoint(this.X + this.Width, this.Y);
    }

    /// <summary>
    /// Gets the bottom right corner of this SMRect structure.
    /// </summary>
    /// <returns>The bottom right corner of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint BottomRight()
    {
      return new SMPoint(this.X + this.Width, this.Y + this.Height);
    }

    /// <summary>
    /// Gets the top center of this SMRect structure.
    /// </summary>
    /// <returns>The top center of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint TopCenter()
    {
      return new SMPoint(this.X + (this.Width * .5f), this.Y);
    }

    /// <summary>
    /// Gets the bottom center of this SMRect structure.
    /// </summary>
    /// <returns>The bottom center of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint BottomCenter()
    {
      return new SMPoint(this.X + (this.Width * .5f), this.Y + this.Height);
    }

    /// <summary>
    /// Gets the right center of this SMRect structure.
    /// </summary>
    /// <returns>The right center of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint RightCenter()
    {
      return new SMPoint(this.X + this.Width, this.Y + (this.Height * .5f));
    }

    /// <summary>
    /// Gets the left center of this SMRect structure.
    /// </summary>
    /// <returns>The left center of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMPoint LeftCenter()
    {
      return new SMPoint(this.X, this.Y + (this.Height * .5f));
    }

    /// <summary>
    /// Gets the width and height of this SMRect structure.
    /// </summary>
    /// <returns>The width and height of this SMRect structure.</returns>
    [ExcludeFromAOT]
    public SMSize Size()
    {
      return new SMSize(this.Width, this.Height);
    }

    /// <summary>
    /// Static version of Union that creates the union of the given rects.
    /// If a rect is "Empty" it's ignored.
    /// </summary>
    /// <param name="rect1">The rect a.</param>
    /// <param name="rect2">The rect b.</param>
    /// <returns>The union of the rects.</returns>
    [ExcludeFromAOT]
    public static SMRect Union(SMRect rect1, SMRect rect2)
    {
      SMRect rect = rect1;
      rect.Union(rect2);
      return rect;
    }

    /// <summary>
    /// Sets this SMRect to be the union of this SMRect and the specified SMRect.
    /// </summary>
    /// <param name="rect">The rect to union with self.</param>
    public void Union(SMRect rect)
    {
      if (IsEmpty)
      {
        // The other rect is taken as is, so the union of two empty rects stays empty.
        this = rect;
        return;
      }

      if (!rect.IsEmpty)
      {
        float minX = Math.Min(Left, rect.Left);
        float minY = Math.Min(Top, rect.Top);

        // Consider: this handling of infinity is inconsistent with
        // the Empty handling, but it consistent with Grid usage?
        if (float.IsPositiveInfinity(rect.Width) || float.IsPositiveInfinity(Width))
        {
          this._width = float.PositiveInfinity;
        }
        else
        {
          // Computed in double to limit loss when one edge is far from the origin before narrowing
          // back to float.
          double maxX = Math.Max(Right, rect.Right);
          this._width = Math.Max((float)(maxX - minX), 0.0f);
        }

        // Height
        if (float.IsPositiveInfinity(rect.Height) || float.IsPositiveInfinity(Height))
        {
          this._height = float.PositiveInfinity;
        }
        else
        {
          double maxY = Math.Max(Bottom, rect.Bottom);
          this._height = Math.Max((float)(maxY - minY), 0.0f);
        }

        // X and Y are written last because the width and height above read Left and Top from the
        // old values.
        this._x = minX;
        this._y = minY;
      }
    }

    /// <summary>
    /// Scale the rectangle
    /// </summary>
    /// <param name="scaleX">The scaling factor for the x axis</param>
    /// <param name="scaleY">The scaling factor for the y axis</param>
    public void Scale(float scaleX, float scaleY)
    {
      if (!IsEmpty)
      {
        _x *= scaleX;
        _y *= scaleY;
        _width *= scaleX;
        _height *= scaleY;

        // A negative scale mirrors the rect. With X = 2, Width = 3 and scale -1: x becomes -2,
        // width -3, then x becomes -5 and width 3, so the rect spans -5..-2.
        if(scaleX < 0) {
          _x += _width;
          _width *= -1;
        }

        if(scaleY < 0) {
          _y += _height;
          _height *= -1;
        }
      }
    }

    /// <summary>
    /// applies ceiling to x, y , width and height and updates the rectangle
    /// </summary>
    public void Ceiling()
    {
      // Fields are written directly, so this bypasses the empty guard and also rounds the edges of
      // the empty sentinel.
      _x = (float)Math.Ceiling(_x);
      _y = (float)Math.Ceiling(_y);
      _width = (float)Math.Ceiling(_width);
      _height = (float)Math.Ceiling(_height);
    }

    /// <summary>
    /// calculates the aspect ratio using width / height
    /// </summary>
    /// <returns>The aspect ratio.</returns>
    public float GetAspectRatio()
    {
      // A zero height gives Infinity, or NaN when the width is also 0.
      return Width / Height;
    }

    /// <summary>
    /// Grow the rectangle (keeping the same x,y location) to
    /// fill the given aspect ratio defined by width/height
    /// </summary>
    /// <param name="aspectRatio">The aspect ratio to maintain.</param>
    /// <returns>The new grown rectangle</returns>
    public SMRect GrowToFillAspectRatio(float aspectRatio)
    {
      float currentRatio = GetAspectRatio();
      // A negative aspect ratio is not rejected; the setter clamps the negative result to 0.
      if (aspectRatio == 0 || PlatformSupport.IsNaN(aspectRatio) || currentRatio == aspectRatio)
      {
        return this;
      }

      SMRect result = this;

      // Expand rectangle in only one direction to fill the aspect ratio
      if (aspectRatio < currentRatio)
      {
        // Only one side grows. Width 4, height 2 (ratio 2) with target 1 gives height 4.
        result.Height = result.Width / aspectRatio;
      }
      else
      {
        result.Width = result.Height * aspectRatio;
      }

      return result;
    }

    /// <summary>
    /// Grow the rectangle (keeping the same x,y location) to
    /// fill the same aspect ratio as the given rectangle
    /// </summary>
    /// <param name="aspectRatioRect">A rectangle that defines the required aspect ratio.</param>
    /// <returns>The new grown rectangle</returns>
    public SMRect GrowToFillAspectRatio(SMRect aspectRatioRect)
    {
      return GrowToFillAspectRatio(aspectRatioRect.GetAspectRatio());
    }

    /// <summary>
    /// Computes final layout rectangle inside of outer rectangle using given margins
    /// by contracting hole.
    /// </summary>
    /// <param name="originalRect">original rectangle given</param>
    /// <param name="margin">margin to contract rectangle</param>
    /// <returns>contracted rectangle</returns>
    public static SMRect ComputeMarginRect(SMRect originalRect, SMThickness margin)
    {
      // When the margins exceed the size, the width or height clamps to 0 instead of going
      // negative.
      return new SMRect(
        originalRect.Left + margin.Left,
        originalRect.Top + margin.Top,
        originalRect.Width - margin.Left - margin.Right,
        originalRect.Height - margin.Top - margin.Bottom);
    }

    /// <summary>
    /// Computes the rectangle to use to arrange contents carrent to alignment properties and outer size.
    /// </summary>
    /// <param name="originalRect">original size of clip rectangle</param>
    /// <param name="desiredSize">desired size of the control</param>
    /// <param name="horizontalAlignment">horizontal alignment given</param>
    /// <param name="verticalAlignment">vertical alignment given</param>
    /// <returns>arrange rectangle</returns>
    public static SMRect ComputeArrangeRect(SMRect originalRect, SMSize desiredSize, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
    {
      var offset = new SMPoint();

      // A given size takes priority over Stretch: Stretch becomes Center unless the desired size
      // is NaN.
      if (horizontalAlignment == HorizontalAlignment.Stretch && !PlatformSupport.IsNaN(desiredSize.Width))
      {
        horizontalAlignment = HorizontalAlignment.Center;
      }
      if (verticalAlignment == VerticalAlignment.Stretch && !PlatformSupport.IsNaN(desiredSize.Height))
      {
        verticalAlignment = VerticalAlignment.Center;
      }

      switch (horizontalAlignment)
      {
        case HorizontalAlignment.Stretch:
          {
            desiredSize.Width = originalRect.Width;
            break;
          }
        case HorizontalAlignment.Center:
          {
            // If the desired size exceeds the rect, the offset goes negative and the content is
            // centred across the overflow.
            offset.X = (originalRect.Width - desiredSize.Width) / 2;
            break;
          }
        case HorizontalAlignment.Right:
          {
            offset.X = originalRect.Width - desiredSize.Width;
            break;
          }
      }

      switch (verticalAlignment)
      {
        case VerticalAlignment.Stretch:
          {
            desiredSize.Height = originalRect.Height;
            break;
          }
        case VerticalAlignment.Center:
          {
            offset.Y = (originalRect.Height - desiredSize.Height) / 2;
            break;
          }
        case VerticalAlignment.Bottom:
          {
            offset.Y = originalRect.Height - desiredSize.Height;
            break;
          }
      }

      return new SMRect(originalRect.TopLeft() + offset, desiredSize);
    }

    /// <summary>
    /// Constrains this rect to be contained inside the given container.
    /// </summary>
    /// <remarks>
    /// The size of this rect is constrained to be at most the size of the container.  If the size of this
    /// rect is less than or equal to the size of the container, the location is constrained starting at
    /// the top left.  If the size of this rect is greater than the size of the container, the location is
    /// constrained starting at the top left and progressing to the bottom right in order to display as
    /// much as possible.
    /// </remarks>
    /// <param name="container">The rect associated with the container to constrain by.</param>
    /// <returns>The constrained rect.</returns>
    public SMRect CoerceToBounds(SMRect container)
    {
      // A larger rect is shrunk to the container size first, so the location checks below use the
      // clamped width.
      float width = Math.Min(this.Width, container.Width);
      float height = Math.Min(this.Height, container.Height);
      float left = this.Left;
      if (left < container.Left)
      {
        left = container.Left;
      }
      else if (this.Right > container.Right)
      {
        // A rect that is too wide first clips at the left, because the left check wins. For
        // example, container 0..10, rect 5..25: width 10, and left becomes 0.
        left = container.Right - width;
      }
      float top = this.Top;
      if (top < container.Top)
      {
        top = container.Top;
      }
      else if (this.Bottom > container.Bottom)
      {
        top = container.Bottom - height;
      }

      return new SMRect(left, top, width, height);
    }

    #region Data Members

    private float _x;
    private float _y;
    private float _width;
    private float _height;

    #endregion
  }
}
