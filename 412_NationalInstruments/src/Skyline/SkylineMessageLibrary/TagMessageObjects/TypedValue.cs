namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System;
  using Newtonsoft.Json;
  using System.Globalization;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// A data object that contains a value, along with its type.
  /// </summary>
  public class TypedValue
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TypedValue" /> class.
    /// </summary>
    [JsonConstructor]
    public TypedValue()
    {
    }

    /// <summary>
    /// Gets or sets the data type of the value.
    /// </summary>
    [JsonProperty("type")]
    public DataType Type { get; set; }

    /// <summary>
    /// Gets or sets the value in a serializable form.
    /// </summary>
    [JsonProperty("value")]
    public string Value { get; set; }

    /// <summary>
    /// Gets or sets the value. Throws an exception if the Type is not known.
    /// </summary>
    [JsonIgnore]
    [SuppressMessage("Naming", "CA1720:Identifier contains type name", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    public object Object
    {
      get
      {
        switch (Type)
        {
          case DataType.Double:
            double d;
            // The Float style accepts a sign, a decimal point, an exponent and whitespace but no
            // thousands separators. The invariant culture makes "." the only decimal point.
            if (!double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
              throw new InvalidOperationException("Not a valid double");
            }

            return d;
          case DataType.Int:
            int i;
            if (!int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
              throw new InvalidOperationException("Not a valid int");
            }

            return i;
          case DataType.String:
            return Value;
          case DataType.Boolean:
            bool b;
            // bool.TryParse ignores case and surrounding whitespace. It accepts only "true" or
            // "false", not "1" or "0".
            if (!bool.TryParse(Value, out b))
            {
              throw new InvalidOperationException("Not a valid bool");
            }

            return b;
          case DataType.UInt64:
            ulong u;
            // This accepts only digits with surrounding whitespace. A sign, decimal point or
            // thousands separator fails, so "-1" and "1.0" throw.
            if (!ulong.TryParse(Value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out u))
            {
              throw new InvalidOperationException("Not a valid ulong");
            }

            return u;
          case DataType.DateTime:
            // With NoCurrentDateDefault, a time-only string gets the date 0001-01-01 instead of
            // today's date, so the result does not depend on when it is parsed.
            if (!DateTime.TryParse(Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind | DateTimeStyles.NoCurrentDateDefault, out DateTime dt))
            {
              throw new InvalidOperationException("Not a valid DateTime");
            }

            // RoundtripKind reads a "Z" suffix as Utc and an offset as Local. A string with
            // neither is Unspecified and is treated as UTC here, so the getter always returns a
            // Utc-kind value.
            if (dt.Kind == DateTimeKind.Unspecified)
            {
                dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
            }
            else if (dt.Kind == DateTimeKind.Local)
            {
                // Local values came from an explicit offset. Converting them gives the same
                // instant in UTC.
                dt = TimeZoneInfo.ConvertTimeToUtc(dt);
            }

            return dt;
          // Type None, or any other unlisted type, has no parsed form, so reading Object throws.
          default:
            throw new NotSupportedException();
        }
      }

      set
      {
        // The first assignment to a value whose Type is None fixes the Type. After that, assigning
        // a different CLR type throws and leaves Type and Value unchanged.
        if (value is double doubleValue)
        {
          if (Type != DataType.Double)
          {
            if (Type == DataType.None)
            {
              Type = DataType.Double;
            }
            else
            {
              throw new InvalidOperationException("Type is not a double");
            }
          }

          // G17 keeps enough digits for the string to parse back to the same double, so 0.1 is
          // stored as "0.10000000000000001". A shorter format could lose precision on the round
          // trip.
          Value = doubleValue.ToString("G17", CultureInfo.InvariantCulture);
        }
        else if (value is int intValue)
        {
          if (Type != DataType.Int)
          {
            if (Type == DataType.None)
            {
              Type = DataType.Int;
            }
            else
            {
              throw new InvalidOperationException("Type is not an int");
            }
          }

          Value = intValue.ToString(CultureInfo.InvariantCulture);
        }
        else if (value is string stringValue)
        {
          if (Type != DataType.String)
          {
            if (Type == DataType.None)
            {
              Type = DataType.String;
            }
            else
            {
              throw new InvalidOperationException("Type is not a string");
            }
          }

          Value = stringValue;
        }
        else if (value is bool boolValue)
        {
          if (Type != DataType.Boolean)
          {
            if (Type == DataType.None)
            {
              Type = DataType.Boolean;
            }
            else
            {
              throw new InvalidOperationException("Type is not a bool");
            }
          }

          // This writes "True" or "False", which the getter reads back without regard to case.
          Value = boolValue.ToString(CultureInfo.InvariantCulture);
        }
        else if (value is ulong ulongValue)
        {
          if (Type != DataType.UInt64)
          {
            if (Type == DataType.None)
            {
              Type = DataType.UInt64;
            }
            else
            {
              throw new InvalidOperationException("Type is not a ulong");
            }
          }

          Value = ulongValue.ToString("G", CultureInfo.InvariantCulture);
        }
        else if (value is DateTime dt)
        {
          if (Type != DataType.DateTime)
          {
            if (Type == DataType.None)
            {
              Type = DataType.DateTime;
            }
            else
            {
              throw new InvalidOperationException("Type is not a DateTime");
            }
          }

          // The "O" format keeps the Kind, either as "Z" or as an offset, so the getter can
          // restore it as UTC.
          Value = dt.ToString("O", CultureInfo.InvariantCulture);
        }
        else
        {
          // A null value, or any other CLR type such as long, float or decimal, matches no branch
          // and ends up here.
          throw new NotSupportedException();
        }
      }
    }

    /// <summary>
    /// Gets or sets the value if <see cref="Type" /> is a double, otherwise an exception is thrown.
    /// </summary>
    [JsonIgnore]
    [SuppressMessage("Naming", "CA1720:Identifier contains type name", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    public double Double
    {
      get
      {
        // Checking Type first gives a clear InvalidOperationException instead of an
        // InvalidCastException from unboxing the parsed object.
        if (Type != DataType.Double)
        {
          throw new InvalidOperationException("Type is not a double");
        }

        // This reparses Value on every read, so a malformed stored string throws here rather than
        // when it was assigned.
        return (double)Object;
      }

      set
      {
        Object = value;
      }
    }

    /// <summary>
    /// Gets or sets the value if <see cref="Type" /> is an int, otherwise an exception is thrown.
    /// </summary>
    [JsonIgnore]
    [SuppressMessage("Naming", "CA1720:Identifier contains type name", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    public int Int
    {
      get
      {
        if (Type != DataType.Int)
        {
          throw new InvalidOperationException("Type is not an int");
        }

        return (int)Object;
      }

      set
      {
        Object = value;
      }
    }

    /// <summary>
    /// Gets or sets the value if <see cref="Type" /> is a string, otherwise an exception is thrown.
    /// </summary>
    [JsonIgnore]
    [SuppressMessage("Naming", "CA1720:Identifier contains type name", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    public string String
    {
      get
      {
        if (Type != DataType.String)
        {
          throw new InvalidOperationException("Type is not a string");
        }

        return (string)Object;
      }

      set
      {
        Object = value;
      }
    }

    /// <summary>
    /// Gets or sets the value if <see cref="Type" /> is a bool, otherwise an exception is thrown.
    /// </summary>
    [JsonIgnore]
    public bool Boolean
    {
      get
      {
        if (Type != DataType.Boolean)
        {
          throw new InvalidOperationException("Type is not a bool");
        }

        return (bool)Object;
      }

      set
      {
        Object = value;
      }
    }

    /// <summary>
    /// Gets or sets the value if <see cref="Type" /> is a ulong, otherwise an exception is thrown.
    /// </summary>
    [JsonIgnore]
    [SuppressMessage("Naming", "CA1720:Identifier contains type name", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    public ulong UInt64
    {
      get
      {
        if (Type != DataType.UInt64)
        {
          throw new InvalidOperationException("Type is not a ulong");
        }

        return (ulong)Object;
      }

      set
      {
        Object = value;
      }
    }

    /// <summary>
    /// Gets or sets the value if <see cref="Type" /> is a DateTime, otherwise an exception is thrown.
    /// </summary>
    [JsonIgnore]
    public DateTime DateTime
    {
      get
      {
        if (Type != DataType.DateTime)
        {
          throw new InvalidOperationException("Type is not a DateTime");
        }

        return (DateTime)Object;
      }
      
      set
      {
        Object = value;
      }
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The object with which to compare the current object.</param>
    /// <returns>
    /// Returns true if the specified object is equal to the current object; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      // If parameter is null return false.
      if (obj == null)
      {
        return false;
      }

      // If parameter is not of the same type return false.
      if (!GetType().Equals(obj.GetType()))
      {
        return false;
      }

      // Return true if the fields match:
      var otherTv = (TypedValue)obj;
      // Values with different Types are never equal, and values with Type None have no parsed
      // form, so their stored strings are compared.
      if (Type != otherTv.Type)
      {
        return false;
      }

      if (Type == DataType.None)
      {
        return string.Equals(Value, otherTv.Value, StringComparison.Ordinal);
      }

      // Equality goes through Compare, so it compares parsed values rather than the stored
      // strings.
      return this == otherTv;
    }

    /// <summary>
    /// Returns the hash code for this object.
    /// </summary>
    /// <returns>
    /// The hash code for this object.
    /// </returns>
    public override int GetHashCode()
    {
      // The usual 17/23 multiply-add scheme is used. Arithmetic is unchecked by default, so
      // overflow wraps instead of throwing.
      int hash = 17;
      int factor = 23;
      hash = (hash * factor) + Type.GetHashCode();
      // A null Value adds no term, so the hash then depends only on Type. Parsed types hash the
      // parsed value so that strings Equals treats as equal give the same hash.
      if (Value != null)
      {
        object hashed = Value;
        if (Type == DataType.Double || Type == DataType.Int || Type == DataType.Boolean || Type == DataType.UInt64 || Type == DataType.DateTime)
        {
          try
          {
            hashed = Object;
          }
          catch (InvalidOperationException)
          {
            hashed = Value;
          }
        }

        hash = (hash * factor) + hashed.GetHashCode();
      }

      return hash;
    }

    /// <summary>
    /// Compares this TypedValue to another to determine which is less than the other.
    /// </summary>
    /// <param name="other">The other TypedValue to compare against.</param>
    /// <returns>An integer indicating the comparison: -1 if this is less than `other`, 1 if this is greater than other, and zero if they are equal.</returns>
    public int Compare(TypedValue other)
    {
      if (other is null)
      {
        // Any value sorts after null, which matches the null handling in the operators.
        return 1;
      }

      // Values of different Types have no ordering, so mixing them throws instead of returning a
      // result.
      if (Type != other.Type)
      {
        throw new InvalidOperationException($"Parameters have different Types - {Type.ToString()} != {other.Type.ToString()}");
      }

      switch (Type)
      {
        case DataType.Double:
          return Double.CompareTo(other.Double);
        case DataType.Int:
          return Int.CompareTo(other.Int);
        case DataType.UInt64:
          return UInt64.CompareTo(other.UInt64);
        case DataType.DateTime:
          // DateTime.CompareTo compares ticks and ignores Kind. This works because the getter
          // always returns UTC.
          return DateTime.CompareTo(other.DateTime);
        case DataType.Boolean:
          // false sorts before true.
          return Boolean.CompareTo(other.Boolean);
        case DataType.String:
          // The ordinal comparison is culture-independent and goes by UTF-16 code unit, so "B"
          // sorts before "a".
          return string.Compare(String, other.String, StringComparison.Ordinal);
        default:
          throw new InvalidOperationException($"Operator not valid for TypedValues with the {Type.ToString()} DataType.");
      }
    }

    /// <summary>
    /// Checks if TypedValue x is less than TypedValue y.
    /// </summary>
    /// <param name="x">The first TypedValue.</param>
    /// <param name="y">The second TypedValue.</param>
    /// <returns>The result of the comparison.</returns>
    public static bool operator <(TypedValue x, TypedValue y)
    {
      if (x is null && y is null) {
        // These values are equal
        return false;
      }

      // A null operand sorts below every non-null value.
      if (x is null) {
        return true;
      }

      return x.Compare(y) < 0;
    }

    /// <summary>
    /// Checks if TypedValue x is less than or equal to TypedValue y.
    /// </summary>
    /// <param name="x">The first TypedValue.</param>
    /// <param name="y">The second TypedValue.</param>
    /// <returns>The result of the comparison.</returns>
    public static bool operator <=(TypedValue x, TypedValue y)
    {
      if (x is null && y is null) {
        return true;
      }

      if (x is null) {
        return true;
      }

      return x.Compare(y) <= 0;
    }

    /// <summary>
    /// Checks if TypedValue x is greater than TypedValue y.
    /// </summary>
    /// <param name="x">The first TypedValue.</param>
    /// <param name="y">The second TypedValue.</param>
    /// <returns>The result of the comparison.</returns>
    public static bool operator >(TypedValue x, TypedValue y)
    {
      if (x is null)
      {
        // A null x is never greater. A non-null x against a null y reaches Compare, which returns
        // 1.
        return false;
      }

      return x.Compare(y) > 0;
    }

    /// <summary>
    /// Checks if TypedValue x is greater than or or equal to TypedValue y.
    /// </summary>
    /// <param name="x">The first TypedValue.</param>
    /// <param name="y">The second TypedValue.</param>
    /// <returns>The result of the comparison.</returns>
    public static bool operator >=(TypedValue x, TypedValue y)
    {
      if (x is null && y is null) {
        return true;
      }

      if (x is null) {
        return false;
      }

      return x.Compare(y) >= 0;
    }

    /// <summary>
    /// Checks if TypedValue x is equal to TypedValue y.
    /// </summary>
    /// <param name="x">The first TypedValue.</param>
    /// <param name="y">The second TypedValue.</param>
    /// <returns>The result of the comparison.</returns>
    public static bool operator ==(TypedValue x, TypedValue y)
    {
      // The casts to object force a reference comparison. Using == on TypedValue here would call
      // this operator again and recurse. This also returns true when both operands are null.
      if ((object)x == (object)y) {
        return true;
      }

      if (x is null || y is null) {
        return false;
      }

      return x.Compare(y) == 0;
    }

    /// <summary>
    /// Checks if TypedValue x is not equal to TypedValue y.
    /// </summary>
    /// <param name="x">The first TypedValue.</param>
    /// <param name="y">The second TypedValue.</param>
    /// <returns>The result of the comparison.</returns>
    public static bool operator !=(TypedValue x, TypedValue y)
    {
      // Defining != as the negation of == keeps the two operators consistent.
      return !(x == y);
    }
  }
}
