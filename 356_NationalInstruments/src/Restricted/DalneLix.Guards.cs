namespace NationalInstruments.Restricted
{
  using NationalInstruments.DataInfrastructure;

  /// <content>
  /// Contains nested types.
  /// </content>
  public static partial class DalneLix
  {
    /// <summary>
    /// Returns a new context for guarding execution.
    /// </summary>
    /// <typeparam name="T">The type of parameter to validate.</typeparam>
    /// <param name="parameterValue">The parameter's value.</param>
    /// <param name="parameterName">The parameter's name.</param>
    /// <returns>A new context with which to guard execution.</returns>
    public static Guard<T> GuardParam<T>(this T parameterValue, string parameterName)
    {
      // IsParam is true here, which lets the checks choose argument exception types such as
      // ArgumentNullException. GuardValue passes false and gets the generic value exception
      // instead.
      return new Guard<T>(true, parameterValue, parameterName);
    }

    /// <summary>
    /// Returns a new context for guarding execution.
    /// </summary>
    /// <typeparam name="T">The type of value to validate.</typeparam>
    /// <param name="variableValue">The value to be validate.</param>
    /// <param name="variableDescription">A description of the value being validated.</param>
    /// <returns>A new context with which to guard execution.</returns>
    public static Guard<T> GuardValue<T>(this T variableValue, string variableDescription)
    {
      return new Guard<T>(false, variableValue, variableDescription);
    }

    /// <summary>
    /// Validates that a given value is not negative.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<int> NonNegative(this Guard<int> guard)
    {
      if (guard.Value < 0)
      {
        // For a parameter this throws ArgumentOutOfRangeException. For a value guard it throws the
        // generic exception.
        guard.IsInRange(false, "Value must be non-negative.");
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given value is not negative.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<double> NonNegative(this Guard<double> guard)
    {
      // NaN compares false with 0.0, so NaN passes this check. NotSpecialValue is the guard that
      // rejects NaN.
      if (guard.Value < 0.0)
      {
        guard.IsInRange(false, "Value must be non-negative.");
      }

      return guard;
    }

    /// <summary>
    /// Validate that a given index is in range according to the provided range.
    /// </summary>
    /// <param name="guard">A context used to guard execution.</param>
    /// <param name="scope">The range of indexes to which the index must conform.</param>
    /// <returns>The guard context.</returns>
    public static Guard<int> IndexInRange(this Guard<int> guard, TraitScope scope)
    {
      var index = guard.Value;
      if (!scope.Contains(index))
      {
        guard.IsInRange(false, "Index is not in the scope's range.");
      }

      return guard;
    }

    /// <summary>
    /// Validate that a given index is in range according to the provided range.
    /// </summary>
    /// <param name="guard">A context used to guard execution.</param>
    /// <param name="count">The number of indexes to which the index must conform.</param>
    /// <returns>The guard context.</returns>
    public static Guard<int> IndexInRange(this Guard<int> guard, int count)
    {
      return guard.IndexInRange(count, false);
    }

    /// <summary>
    /// Validate that a given index is in range in the collection. If configured to allow an empty index, 0 will be allowed when it is outside of the provided range.
    /// </summary>
    /// <param name="guard">A context used to guard execution.</param>
    /// <param name="count">The number of indexes to which the index must conform.</param>
    /// <param name="allowEmptyIndex">False if the index must always be in range, true if 0 should be allowed even if it is not in range.</param>
    /// <returns>The guard context.</returns>
    public static Guard<int> IndexInRange(this Guard<int> guard, int count, bool allowEmptyIndex)
    {
      var index = guard.Value;
      // With allowEmptyIndex, 0 is accepted even when count is 0, so an empty collection can be
      // addressed at its start.
      var isValidEmptyIndex = allowEmptyIndex && index == 0;
      if (!isValidEmptyIndex)
      {
        if (index < 0 || index >= count)
        {
          // Valid indexes run from 0 to count - 1. Example: count 3 accepts 0, 1 and 2, and
          // rejects 3 and -1.
          guard.IsInRange(false, "Value must be non-negative and less than the size of the collection.");
        }
      }

      return guard;
    }

    /// <summary>
    /// Validate that a given index and count will copy to a collection of sufficient size.
    /// </summary>
    /// <param name="guard">A context used to guard execution.</param>
    /// <param name="collectionCount">The number of elements in the collection.</param>
    /// <param name="copyCount">The number of elements to be copied to the collection.</param>
    /// <param name="message">The message when validation fails.</param>
    /// <returns>The guard context.</returns>
    public static Guard<int> CopyToSufficientSize(this Guard<int> guard, int collectionCount, int copyCount, string message = "Destination size and index must be large enough to hold all copied elements.")
    {
      // Not dealing with intermediate integer overflows.
      var awayFromEnd = collectionCount - guard.Value;
      // Example: collectionCount 10 at index 7 leaves 3 slots, so copyCount 4 fails and copyCount
      // 3 passes.
      if (copyCount > awayFromEnd)
      {
        guard.Satisfies(false, message);
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given reference is not null.
    /// </summary>
    /// <typeparam name="T">The value type (usually a class) to test for null.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> NotNull<T>(this Guard<T> guard) where T : class
    {
      if (null == guard.Value)
      {
        // A parameter gets ArgumentNullException named after it. The " " is passed as the message
        // text.
        return guard.IsParam ? guard.Satisfies(false, GuardExceptions.CreateArgumentNullException, " ") : guard.Satisfies(false, "Value cannot be null: {0}", guard.Name);
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given object is not disposed.
    /// </summary>
    /// <typeparam name="T">Object type.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> NotDisposed<T>(this Guard<T> guard) where T : IIndicateDisposed
    {
      var value = guard.Value;
      if (value.IsDisposed)
      {
        // The mapping is the reverse of NotNull. A disposed parameter gets the generic exception,
        // while a disposed value gets ObjectDisposedException.
        return guard.IsParam ? guard.Satisfies(false, "Argument cannot be disposed: {0}", guard.Name) : guard.Satisfies(false, GuardExceptions.CreateObjectDisposedException, " ");
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given reference enumerable value is not empty.
    /// </summary>
    /// <typeparam name="T">The enumerable type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> NotEmpty<T>(this Guard<T> guard) where T : System.Collections.IEnumerable
    {
      // A null value is not checked here. Chain NotNull first.
      if (guard.Value.IsEmpty())
      {
        guard.Satisfies(false, "{0} cannot be empty: {1}", typeof(T) == typeof(string) ? "String" : "Collection", guard.Name);
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given array is not empty.
    /// </summary>
    /// <typeparam name="T">The enumerable type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T[]> NotEmpty<T>(this Guard<T[]> guard)
    {
      if (guard.Value.Length == 0)
      {
        // Delegates to the IEnumerable overload so that arrays and strings report failures with
        // the same message.
        guard.NotEmpty<T[]>();
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given string is not empty.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<string> NotEmpty(this Guard<string> guard)
    {
      if (guard.Value.Length == 0)
      {
        guard.NotEmpty<string>();
      }

      return guard;
    }

    /// <summary>
    /// Validate that all of a reference enumerable value's elements are not null.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <param name="firstInvalidElement">The index of the first invalid element, or -1 if the condition is satisfied.</param>
    /// <param name="format">The message format.</param>
    /// <param name="args">The message arguments.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> ElementSatisfies<T>(this Guard<T> guard, int firstInvalidElement, string format, params object[] args) where T : System.Collections.IEnumerable
    { 
      if (firstInvalidElement >= 0)
      {
        // Append element index
        var fullFormat = format + " {0}[{1}]".FormatWithCurrentCulture(guard.Name, firstInvalidElement);
        // The element index goes after the caller's message, for example "... items[2]". The index
        // text is formatted here, before args are applied.
        guard.Satisfies(false, fullFormat, args);
      }

      return guard;
    }

    /// <summary>
    /// Validates that all of a reference enumerable value's elements are not null.
    /// </summary>
    /// <typeparam name="T">The enumerable type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    [System.Obsolete("Use the array or list overload to validate collection arguments.", true)]
    public static Guard<T> NoNullElements<T>(this Guard<T> guard) where T : System.Collections.IEnumerable
    {
      int index = 0;
      foreach (var item in guard.Value)
      {
        if (item == null)
        {
          // The obsolete attribute is set as an error, so any call to this overload fails to
          // compile.
          guard.ElementSatisfies(index, "Collection cannot contain null elements.");
        }

        index++;
      }

      return guard;
    }

    /// <summary>
    /// Validates that a reference list's element are not null.
    /// </summary>
    /// <typeparam name="T">The enumerable type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<System.Collections.Generic.IList<T>> NoNullElements<T>(this Guard<System.Collections.Generic.IList<T>> guard)
    {
      var list = guard.Value;
      for (var index = 0; index < list.Count; index++)
      {
        var item = list[index];
        if (item == null)
        {
          // The guard fails at the first null element, so later nulls are not reported.
          guard.ElementSatisfies(index, "Collection cannot contain null elements.");
        }
      }

      return guard;
    }

    /// <summary>
    /// Validates that an array's element are not null.
    /// </summary>
    /// <typeparam name="T">The enumerable type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T[]> NoNullElements<T>(this Guard<T[]> guard)
    {
      var array = guard.Value;
      for (var index = 0; index < array.Length; index++)
      {
        var item = array[index];
        if (item == null)
        {
          guard.ElementSatisfies(index, "Collection cannot contain null elements.");
        }
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given value is not NaN, -Inf, or +Inf.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<double> NotSpecialValue(this Guard<double> guard)
    {
      // Rejects NaN and both infinities. NonNegative alone would let NaN and positive infinity
      // through.
      if (CommonExtensions.IsSpecialValue(guard.Value))
      {
        guard.IsInRange(false, "Value cannot be NaN, NegativeInfinity, or PositiveInfinity.");
      }

      return guard;
    }

    /// <summary>
    /// Validates that a value is equal to the expected value.
    /// </summary>
    /// <typeparam name="T">The argument type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <param name="expected">The expected value.</param>
    /// <param name="format">The message format.</param>
    /// <param name="args">The message arguments.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> IsEqualTo<T>(this Guard<T> guard, T expected, string format, params object[] args)
    {
      // object.Equals is used so that a null guard value compares without throwing.
      if (!object.Equals(guard.Value, expected))
      {
        guard.Satisfies(false, format, args);
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given value is within an acceptable range.
    /// </summary>
    /// <typeparam name="T">The argument type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <param name="isInRange">Whether or not the value is in range.</param>
    /// <param name="format">The message format.</param>
    /// <param name="args">The message arguments.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> IsInRange<T>(this Guard<T> guard, bool isInRange, string format, params object[] args)
    {
      if (!isInRange)
      {
        return guard.IsParam ? guard.Satisfies(false, GuardExceptions.CreateArgumentOutOfRangeException, format, args) : guard.Satisfies(false, format, args);
      }

      return guard;
    }

    /// <summary>
    /// Validate that a given enumeration value is in range.
    /// </summary>
    /// <typeparam name="T">The enumeration type to validate.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> EnumIsDefined<T>(this Guard<T> guard) where T : struct
    {
      // Boxing to System.Enum throws InvalidCastException if T is a non-enum struct, because the
      // struct constraint cannot exclude those types.
      var enumValue = AssertType<System.Enum>(guard.Value);
      if (!EnumUtility.IsDefined(enumValue))
      {
        return guard.IsParam ? guard.Satisfies(false, GuardExceptions.CreateInvalidEnumArgumentException, " ") : guard.Satisfies(false, "Undefined {0} enumeration value: {1}", typeof(T), guard.Value);
      }

      return guard;
    }

    /// <summary>
    /// Validate that a given <see cref="ScopeComparison"/> enumeration value is in range.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<ScopeComparison> EnumIsDefined(this Guard<ScopeComparison> guard)
    {
      switch (guard.Value)
      {
        // Listing the known members gives a fast path that avoids the reflection-based check in
        // the generic overload, which still handles undefined values.
        case ScopeComparison.Equals:     // fall to end
        case ScopeComparison.Overlaps:   // fall to end
        case ScopeComparison.Contains:   // fall to end
        case ScopeComparison.ContainedBy:
          return guard;
        default:
          return guard.EnumIsDefined<ScopeComparison>();
      }
    }

    /// <summary>
    /// Validate that a given <see cref="Monotonicity"/> enumeration value is in range.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<Monotonicity> EnumIsDefined(this Guard<Monotonicity> guard)
    {
      switch (guard.Value)
      {
        // Listing the known members gives a fast path that avoids the reflection-based check in
        // the generic overload, which still handles undefined values.
        case Monotonicity.NonMonotonic:   // fall to end
        case Monotonicity.Increasing:     // fall to end
        case Monotonicity.Decreasing:
          return guard;
        default:
          return guard.EnumIsDefined<Monotonicity>();
      }
    }

    /// <summary>
    /// Validates that a given string is a valid format.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <returns>The guard context.</returns>
    public static Guard<string> FormatSuccessful(this Guard<string> guard)
    {
      // A null value here means the formatting step failed. Any non-null string, even an empty
      // one, passes.
      if (null == guard.Value)
      {
        var emptyArgs = noFormatParameters;
        guard.FormatSatisfies(false, "Format specifier was invalid.", emptyArgs);
      }

      return guard;
    }

    /// <summary>
    /// Validates that a given string is a valid format.
    /// </summary>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <param name="condition">The condition that must be satisfied.</param>
    /// <param name="format">The message format.</param>
    /// <param name="args">The message arguments.</param>
    /// <returns>The guard context.</returns>
    public static Guard<string> FormatSatisfies(this Guard<string> guard, bool condition, string format, params object[] args)
    {
      if (!condition)
      {
        guard.Satisfies(false, GuardExceptions.CreateFormatException, format, args);
      }

      return guard;
    }

    /// <summary>
    /// Validates that a string converts to an object of type T.
    /// </summary>
    /// <typeparam name="T">The type of the converted object.</typeparam>
    /// <param name="guard">A context used for guarding execution.</param>
    /// <param name="sourceValue">The string being converted.</param>
    /// <param name="targetType">The target value of the conversion.</param>
    /// <returns>The guard context.</returns>
    public static Guard<T> ParseSuccessful<T>(this Guard<T> guard, string sourceValue, System.Type targetType)
    {
      if (null == guard.Value)
      {
        // The exception reports the parameter name "value" with the source string, not the name
        // stored in this guard.
        var valueGuard = sourceValue.GuardParam("value");
        valueGuard.FormatSatisfies(false, "Could not convert string value '{0}' to an instance of {1}.", sourceValue, targetType);
      }

      return guard;
    }
  }
}
