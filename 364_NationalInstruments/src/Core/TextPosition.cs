using System;
using System.Globalization;

namespace NationalInstruments.Core
{
  /// <summary>
  /// A 2-dimensional location within a body of text, where each dimension is zero-based (first character in first line is at {0,0})
  /// </summary>
  public struct TextPosition : IEquatable<TextPosition>, IComparable<TextPosition>, ITextPosition, IComparable
  {
    /// <summary>
    /// The zero-based line of the position
    /// </summary>
    private readonly int _line;

    /// <summary>
    /// The zero-based column of the position
    /// </summary>
    private readonly int _column;
    
    /// <summary>
    /// An invalid position, which cannot be compared with any other position
    /// </summary>
    public static readonly TextPosition Invalid = new TextPosition(-1, -1);

    /// <summary>
    /// A convenient abbreviation to specify the zero position
    /// </summary>
    public static readonly TextPosition Zero = new TextPosition(0, 0);

    /// <summary>
    /// Construct a new text position at the specified line and column.
    /// </summary>
    /// <param name="line">The line of the position</param>
    public TextPosition(int line)
      : this(line, 0)
    {
    }

    /// <summary>
    /// Construct a new text position at the specified line and column.
    /// </summary>
    /// <param name="line">The line of the position</param>
    /// <param name="column">The column of the position</param>
    /// <param name="validate">Whether to validate the positions. Specify false to check the validity of the text position manually.</param>
    public TextPosition(int line, int column, bool validate)
    {
      // Throws ArgumentOutOfRangeException when validate is true and the column is negative,
      // except for the (-1, -1) pair used by Invalid. The line value is never checked here, so a
      // negative line with a non-negative column is accepted.
      TextPosition.CheckValidity(line, column, validate);
      _line = line;
      _column = column;
    }

    /// <summary>
    /// Construct a new text position at the specified line and column.
    /// </summary>
    /// <param name="line">The line of the position</param>
    /// <param name="column">The column of the position</param>
    public TextPosition(int line, int column) : this(line, column, true)
    {
    }

    /// <summary>
    /// Zero-based column of text position.
    /// </summary>
    /// <seealso cref="DisplayColumn"/>
    public int Column
    {
      get
      {
        return _column;
      }
    }

    /// <summary>
    /// One-based column of text position.
    /// </summary>
    /// <seealso cref="Column"/>
    public int DisplayColumn
    {
      get
      {
        return _column + 1;
      }
    }

    /// <summary>
    /// Zero-based line of text position.
    /// </summary>
    /// <seealso cref="DisplayLine"/>
    public int Line
    {
      get
      {
        return _line;
      }
    }

    /// <summary>
    /// One-based line of text position.
    /// </summary>
    /// <seealso cref="Line"/>
    public int DisplayLine
    {
      get
      {
        return _line + 1;
      }
    }

    /// <summary>
    /// Whether this position is invalid.
    /// </summary>
    public bool IsInvalid
    {
      get
      {
        // Invalid is only recognised by the exact pair (-1, -1). Positions such as (-1, 5) or (-5,
        // 0) pass validation but do not count as invalid.
        return this == Invalid;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the current instance is equal to another
    /// TextPosition instance.
    /// </summary>
    /// <param name="other">The instance to compare with the current instance.</param>
    /// <returns>True if the instances are considered equal; otherwise, false.</returns>
    public bool Equals(TextPosition other)
    {
      return this == other;
    }

    /// <summary>
    /// Compares the positions of two <see cref="ITextPosition"/> instances.
    /// </summary>
    /// <param name="obj">The object to compare with this instance.</param>
    /// <returns>A value lesser than 0 if this instance comes before the other, a value greater than 0 if it
    /// comes afterwards and 0 if both objects describe the same position.</returns>
    public int CompareTo(object obj)
    {
      Verifier.VerifyArgumentIsOfType<ITextPosition>(obj, "obj");
      // Casting both sides to ITextPosition lets this compare against any other implementation,
      // not only another TextPosition. Arguments of any other type are rejected by the verifier
      // first.
      return TextHelpers.ComparePositions((ITextPosition)this, (ITextPosition)obj);
    }

    /// <summary>
    /// Compares the positions of two <see cref="ITextPosition"/> instances.
    /// </summary>
    /// <param name="other">The object to compare with this instance.</param>
    /// <returns>A value lesser than 0 if this instance comes before the other, a value greater than 0 if it
    /// comes afterwards and 0 if both objects describe the same position.</returns>
    public int CompareTo(TextPosition other)
    {
      return TextHelpers.ComparePositions(this, other);
    }

    /// <summary>
    /// Determines whether this instance is equal to another arbitrary object.
    /// </summary>
    /// <param name="obj">The object to compare to</param>
    /// <returns>True if <paramref name="obj"/> is a <see cref="TextPosition"/> at the same location of this position.</returns>
    public override bool Equals(object obj)
    {
      return obj is TextPosition ? this.Equals((TextPosition)obj) : false;
    }

    /// <summary>
    /// Determines the position object's hash code.
    /// </summary>
    /// <returns>The hash code of this <see cref="TextPosition"/> object</returns>
    public override int GetHashCode()
    {
      // The hash combines line and column so that equal positions hash alike, which keeps it
      // consistent with operator ==. For example, (2, 3) gives (629 + 2) * 37 + 3 = 23350.
      return (unchecked(17 * 37) + this.Line.GetHashCode()) * 37 + this.Column.GetHashCode();
    }

    /// <summary>
    /// Converts the position to a display string
    /// </summary>
    /// <returns>A string in the form [Line, Column] describing the position.</returns>
    public override string ToString()
    {
      return ToString('[', ']');
    }

    /// <summary>
    /// Converts the position to a display string
    /// </summary>
    /// <param name="openMarker">The marker with which to start the output</param>
    /// <param name="closeMarker">The marker with which to end the output</param>
    /// <returns>A string in the form [Line, Column] describing the position.</returns>
    public string ToString(char openMarker, char closeMarker)
    {
      if (this.IsInvalid)
      {
        // The invalid position prints as a word rather than "-1,-1", and TryParse recognises that
        // word and returns it as Invalid.
        return openMarker.ToString() + "Invalid" + closeMarker.ToString();
      }
      // Invariant culture keeps the output parseable by TryParse on any machine. There is no space
      // after the comma, so [3,7] stands for line 3, column 7, both zero-based.
      return string.Format(CultureInfo.InvariantCulture, "{0}{1},{2}{3}", new object[]
      {
        openMarker,
        this.Line,
        this.Column,
        closeMarker
      });
    }

    /// <summary>
    /// Attempts to create a new position object from a parsable representation string
    /// </summary>
    /// <param name="representation">A string in format generated by <see cref="ToString"/></param>
    /// <param name="position">The text position object represented by <paramref name="representation"/>. If parsing
    /// fails, this parameter will contain <see cref="TextPosition.Invalid"/>.</param>
    /// <returns>True if parsing was successful, false otherwise.</returns>
    public static bool TryParse(string representation, out TextPosition position)
    {
      return TryParse(representation, '[', ']', out position);
    }

    /// <summary>
    /// Attempts to create a new position object from a parsable representation string
    /// </summary>
    /// <param name="representation">A string in format generated by <see cref="TextPosition.ToString(char, char)"/></param>
    /// <param name="openMarker">The open marker that was used to serialize the text position</param>
    /// <param name="closeMarker">The close marker that was used to serialize the text position</param>
    /// <param name="position">The text position object left in by this method. If parsing fails this contains
    /// <see cref="TextPosition.Invalid"/>.</param>
    /// <returns>True if parsing was successful, false otherwise.</returns>
    public static bool TryParse(string representation, char openMarker, char closeMarker, out TextPosition position)
    {
      // Set up front so that every early return leaves the out value as Invalid.
      position = Invalid;

      if (string.IsNullOrWhiteSpace(representation))
      {
        return false;
      }

      representation = representation.Trim();

      int start = 0;
      int end = representation.Length - 1;

      // Check start and end characters
      if (openMarker != char.MinValue)
      {
        // After trimming the string is non-empty, so index 0 and Length - 1 both exist. A
        // one-character input such as "[" can still give end < start, and with both markers
        // present Substring then gets a length of -1.
        if (representation[start] != openMarker)
        {
          return false;
        }
        start++;
      }

      if (closeMarker != char.MinValue)
      {
        if (representation[end] != closeMarker)
        {
          return false;
        }
        end--;
      }

      string substr = representation.Substring(start, end - start + 1).Trim();

      // The parse returns true for the invalid form, and position is already Invalid from the
      // first step.
      if (substr == LocalizationHelpers.NotLocalized("Invalid"))
        return true;

      // Parse the remaining string. The string should be "{Line},{Column}" now.
      string[] parts = substr.Split(new char[]
      {
        ','
      });
      if (parts.Length != 2)
      {
        return false;
      }

      int line;
      int column;
      // Surrounding spaces on each part are tolerated, so "[ 3 , 7 ]" parses the same as "[3,7]".
      // Numbers that overflow int or are not integers make the parse fail.
      if (!int.TryParse(parts[0].Trim(), out line) || !int.TryParse(parts[1].Trim(), out column))
      {
        return false;
      }

      // Validate text position
      if (!TextPosition.CheckValidity(line, column, false))
      {
        return false;
      }

      position = new TextPosition(line, column);

      return true;
    }

    /// <summary>
    /// Checks if the two <see cref="TextPosition"/> refer to the same location.
    /// </summary>
    /// <param name="first">The first position</param>
    /// <param name="second">The second position</param>
    /// <returns>True if <paramref name="first"/> and <paramref name="second"/> refer to the same position,
    /// false otherwise.</returns>
    public static bool operator == (TextPosition first, TextPosition second)
    {
      return first.Line == second.Line && first.Column == second.Column;
    }

    /// <summary>
    /// Check if the two positions don't refer to the same location. This is shorthand for <code>!(first == second)</code>.
    /// </summary>
    /// <param name="first">The first position</param>
    /// <param name="second">The second position</param>
    /// <returns>True if the two state objects don't describe the same position, false otherwise.</returns>
    public static bool operator != (TextPosition first, TextPosition second)
    {
      return !(first == second);
    }

    /// <summary>
    /// Check if the position represented by <paramref name="first"/> is denotes a location before the position
    /// represented by <paramref name="second"/>.
    /// </summary>
    /// <param name="first">A position</param>
    /// <param name="second">Another position</param>
    /// <returns>True if <paramref name="first"/> occurs before the position denoted by <paramref name="second"/>,
    /// false otherwise.</returns>
    public static bool operator <(TextPosition first, TextPosition second)
    {
      return TextHelpers.ComparePositions(first, second) < 0;
    }

    /// <summary>
    /// Check if the position represented by <paramref name="first"/> is denotes a location before the position
    /// represented by <paramref name="second"/> or is the position denoted by <paramref name="second"/>.
    /// </summary>
    /// <param name="first">A position</param>
    /// <param name="second">Another position</param>
    /// <returns>True if <paramref name="first"/> occurs before the position denoted by <paramref name="second"/>
    /// or if <paramref name="first"/> denotes the same position as <paramref name="second"/>, false otherwise.</returns>
    public static bool operator <=(TextPosition first, TextPosition second)
    {
      return TextHelpers.ComparePositions(first, second) <= 0;
    }

    /// <summary>
    /// Check if the position represented by <paramref name="first"/> is denotes a location after the position
    /// represented by <paramref name="second"/>.
    /// </summary>
    /// <param name="first">A position</param>
    /// <param name="second">Another position</param>
    /// <returns>True if <paramref name="first"/> occurs after the position denoted by <paramref name="second"/>,
    /// false otherwise.</returns>
    public static bool operator >(TextPosition first, TextPosition second)
    {
      return TextHelpers.ComparePositions(first, second) > 0;
    }

    /// <summary>
    /// Check if the position represented by <paramref name="first"/> is denotes a location after the position
    /// represented by <paramref name="second"/> or is the position denoted by <paramref name="second"/>.
    /// </summary>
    /// <param name="first">A position</param>
    /// <param name="second">Another position</param>
    /// <returns>True if <paramref name="first"/> occurs after the position denoted by <paramref name="second"/>
    /// or if <paramref name="first"/> denotes the same position as <paramref name="second"/>, false otherwise.</returns>
    public static bool operator >=(TextPosition first, TextPosition second)
    {
      return TextHelpers.ComparePositions(first, second) >= 0;
    }

    /// <summary>
    /// Check whether the provided parameters describe a valid position.
    /// </summary>
    /// <param name="line">The line</param>
    /// <param name="column">The column</param>
    /// <param name="shouldThrow">True if the method should throw if the position is invalid, false otherwise</param>
    /// <returns>True if the position is valid, false otherwise.</returns>
    private static bool CheckValidity(int line, int column, bool shouldThrow)
    {
      // the invalid position (-1, -1) is accepted as well
      bool valid = column >= 0 || (column == -1 && line == -1);
      // When validating is off, an out-of-range position is only reported through the return
      // value, and the caller must act on it.
      if (!valid && shouldThrow)
      {
        throw new ArgumentOutOfRangeException("column", "The column must be positive");
      }
      return valid;
    }
  }
}
