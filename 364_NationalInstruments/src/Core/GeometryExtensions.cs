using System;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Extension methods for our geometric types.
  /// </summary>
  public static class GeometryExtensions
  {
    /// <summary>
    /// Creates a rect from two points
    /// </summary>
    /// <param name="firstPoint">The first point.</param>
    /// <param name="secondPoint">The second point.</param>
    /// <returns>The rect with origin and size inferred from the 2 points</returns>
    public static SMRect CreateNormalizedRect(SMPoint firstPoint, SMPoint secondPoint)
    {
      // The initializer writes through the setters, starting from default zeros, so the empty
      // guard does not trigger.
      return new SMRect
      {
        X = Math.Min(firstPoint.X, secondPoint.X),
        Width = Math.Abs(secondPoint.X - firstPoint.X),

        Y = Math.Min(firstPoint.Y, secondPoint.Y),
        Height = Math.Abs(secondPoint.Y - firstPoint.Y),
      };
    }

    /// <summary>
    /// Converts this <see cref="SMRect"/> to a <see cref="Rect"/>.
    /// </summary>
    /// <param name="rect">The <see cref="SMRect"/> to be converted.</param>
    /// <returns>The new <see cref="Rect"/>.</returns>
    public static Rect ToRect(this SMRect rect)
    {
      // Rect throws on negative sizes; EmptySMRect is the only SMRect that can carry them.
      return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
    }

    /// <summary>
    /// Compares this <see cref="SMPoint"/> to a <see cref="Point"/>.
    /// </summary>
    /// <param name="lhs">The left hand side of the comparison, which is the <see cref="SMPoint"/> object.</param>
    /// <param name="rhs">The right hand side of the comparison, which is the <see cref="Point"/> object.</param>
    /// <returns>True if both coordinates are the same.</returns>
    public static bool CompareTo(this SMPoint lhs, Point rhs)
    {
      // Float is widened to double and compared exactly, so a Point value that float cannot
      // represent never matches.
      if (lhs.X != rhs.X || lhs.Y != rhs.Y)
      {
        return false;
      }

      return true;
    }
  }
}
