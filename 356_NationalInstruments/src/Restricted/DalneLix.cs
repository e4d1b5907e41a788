namespace NationalInstruments.Restricted
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Threading;

  using NationalInstruments.DataInfrastructure;
  using NationalInstruments.Internal;

  /// <summary>
  /// Defines internal methods for validating code invariants and method argument values.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static partial class DalneLix
  {
    /// <summary>
    /// Defines the label for debug build symbols. It used with ConditionAttribute.
    /// </summary>
    public const string DebugBuildSymbol = "DEBUG";

#pragma warning disable CA1805
    /// <summary>
    /// Stores the format parameters to use when the debug check fails without specific format parameters.
    /// </summary>
    private static readonly object[] noFormatParameters = EnumerableExtensions.EmptyArray<object>();

    /// <summary>
    /// Stores an empty array to use when the debug check fails without specific supplemental information.
    /// </summary>
    private static readonly string[] noArgs = EnumerableExtensions.EmptyArray<string>();
#pragma warning restore CA1805

    /// <summary>
    /// Stores a thread-local unlimited list of assert strings. Using this ensures that the assert strings will appear in the expected user space for the viewed thread.
    /// </summary>
    private static readonly ThreadLocal<Queue<string>> performDistinctAssertForThisThread = new ThreadLocal<Queue<string>>(() => new Queue<string>());

    /// <summary>
    /// Used for a debug-only validation of state. This is the single unit that all other Debug routines must use to validate.
    /// </summary>
    /// <param name="condition">Predicate which must be true.</param>
    /// <param name="format">Format string used if condition is false.</param>
    /// <param name="args">Optional values used for any parameters in format string.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugCondition(bool condition, string format, params object[] args)
    {
      // Because of [Conditional("DEBUG")], calls to these Debug methods, including evaluation of
      // their arguments, are removed from callers compiled without DEBUG.
      InternalDebugCondition(condition, format, args, noArgs);
    }

    /// <summary>
    /// Used for a debug-only assertion of failed value of the given type that has no special validation.
    /// </summary>
    /// <typeparam name="T">Type of value.</typeparam>
    /// <param name="value">Value that was incorrect.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails", Justification = "Debug only.")]
    public static void DebugFail<T>(this T value, params string[] info)
    {
      // The value is boxed into an object array, so a null value has to be replaced by text before
      // formatting.
      InternalDebugCondition(false, "Unrecognized {0} value: {1}.", new object[] { typeof(T), value ?? (object)"<null>" }, info);
    }

    /// <summary>
    /// Used for a debug-only validation of an object reference.
    /// </summary>
    /// <typeparam name="T">Reference type to check.</typeparam>
    /// <param name="value">Value to check for null.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugNotNull<T>(this T value, params string[] info)
      where T : class
    {
      InternalDebugNotNull(value, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a reference type value that expects to be null.
    /// </summary>
    /// <typeparam name="T">Type of reference.</typeparam>
    /// <param name="value">Reference to validate.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugIsNull<T>(this T value, params string[] info)
      where T : class
    {
      bool isNull = null == value;
      // A failing check logs a warning and raises Debug.Assert; it never throws on its own.
      InternalDebugCondition(isNull, typeof(T).Name + " should be null.", noFormatParameters, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a collection to return not null or empty.
    /// </summary>
    /// <typeparam name="T">An IEnumerable type.</typeparam>
    /// <param name="value">The value to validate.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugNotNullOrEmpty<T>(this IEnumerable<T> value, params string[] info)
    {
      InternalDebugNotNull(value, info);
      // IsEmpty is called only after the null check. In a debug build a null value still reaches
      // this line and throws if the assert is dismissed.
      bool isNotEmpty = !value.IsEmpty();
      // The message uses the runtime collection type here, not typeof(T) as DebugIsNullOrEmpty
      // does.
      InternalDebugCondition(isNotEmpty, value.GetType().Name + " should not be empty.", noFormatParameters, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a collection to return not null or empty.
    /// </summary>
    /// <typeparam name="T">An IEnumerable type.</typeparam>
    /// <param name="value">The value to validate.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugIsNullOrEmpty<T>(this IEnumerable<T> value, params string[] info)
    {
      bool isNullOrEmpty = value == null || value.IsEmpty();
      InternalDebugCondition(isNullOrEmpty, typeof(T).Name + " should be empty.", noFormatParameters, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a string to return not null or empty.
    /// </summary>
    /// <param name="value">The value to validate.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugNotNullOrEmpty(this string value, params string[] info)
    {
      InternalDebugNotNull(value, info);
      // A null string fails the assert above, then throws NullReferenceException here once the
      // assert returns.
      bool notEmpty = value.Length > 0;
      InternalDebugCondition(notEmpty, value.GetType().Name + " should not be empty.", noFormatParameters, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a string to return not null or empty.
    /// </summary>
    /// <param name="value">The value to validate.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugIsNullOrEmpty(this string value, params string[] info)
    {
      bool isNullOrEmpty = string.IsNullOrEmpty(value);
      InternalDebugCondition(isNullOrEmpty, typeof(string).Name + " should be empty.", noFormatParameters, info);
    }

    /// <summary>
    /// Used for a debug-only validation of an enumeration to guarantee it has no null references. The enumeration must not be null itself.
    /// </summary>
    /// <typeparam name="T">Reference type to check for.</typeparam>
    /// <param name="value">Enumerator to check. It cannot itself be null.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugNoNullElements<T>(this IEnumerable<T> value, params string[] info)
      where T : class
    {
      InternalDebugNotNull(value, info);
      // IndexOf returns a negative value when no null is present. The index is reported only when
      // the check fails.
      int index = value.IndexOf((T)null);
      InternalDebugCondition(index < 0, "Collection contained unexpected null element at index {0}.", new object[] { index }, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a value to equal that of the second value.
    /// </summary>
    /// <typeparam name="T">A value type.</typeparam>
    /// <param name="value">The value to validate.</param>
    /// <param name="expected">The expected test value.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugEqualTo<T>(this T value, T expected, params string[] info)
    {
      bool isEqual = object.Equals(value, expected); // value.Equals(expected); would fail when value is null.
      InternalDebugCondition(isEqual, "Expected {0} to equal value {1}, instead of {2}.", new object[] { typeof(T).Name, expected ?? (object)"<null>", value ?? (object)"<null>" }, info);
    }

    /// <summary>
    /// Used for a debug-only validation of a value to not equal that of the second value.
    /// </summary>
    /// <typeparam name="T">A value type.</typeparam>
    /// <param name="value">The value to validate.</param>
    /// <param name="expected">The test value that the first parameter should not equal.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugNotEqualTo<T>(this T value, T expected, params string[] info)
    {
      bool isNotEqual = !object.Equals(value, expected); // value.Equals(expected); would fail when value is null.
      InternalDebugCondition(isNotEqual, "Expected {0} to not equal value {1}.", new object[] { typeof(T).Name, expected ?? (object)"<null>" }, info);
    }

    /// <summary>
    /// Used for a debug-only validation of values to be non-negative.
    /// </summary>
    /// <param name="value">The value to be tested.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugNonNegative(this int value, params string[] info)
    {
      bool isNotNegative = value >= 0;
      InternalDebugCondition(isNotNegative, "Expected {0} value {1} to be non-negative.", new object[] { typeof(int).Name, value }, info);
    }

    /// <summary>
    /// Used for a debug-only validation of an index to be within a given collection count.
    /// </summary>
    /// <param name="index">Index to validate.</param>
    /// <param name="count">Number of elements in a collection.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugIndexInRange(this int index, int count, params string[] info)
    {
      bool inRange = index >= 0 && index < count;
      // The range is 0 inclusive to count exclusive, so zero is valid despite the message text. A
      // count of 0 rejects every index.
      InternalDebugCondition(inRange, "Index {0} must be greater than zero and less than collection count {1}.", new object[] { index, count }, info);
    }

    /// <summary>
    /// Used for debug-only validation of types to ensure they are assignable.
    /// </summary>
    /// <param name="type">The type being tested.</param>
    /// <param name="expected">The destination type to test for assignability.</param>
    /// <param name="info">Extra information.</param>
    [Conditional(DebugBuildSymbol)]
    public static void DebugAssignableTo(this Type type, Type expected, params string[] info)
    {
      InternalDebugNotNull(type, info);
      InternalDebugNotNull(expected, info);
      bool isAssignable = type.IsAssignableTo(expected);
      InternalDebugCondition(isAssignable, "Expected {0} to be assignable to type {1}.", new object[] { type, expected }, info);
    }

    /// <summary>
    /// Returns the value of a given nullable. If it has no value, the default invalid operation exception is thrown.
    /// </summary>
    /// <param name="value">Value to test for non-null.</param>
    /// <param name="info">Extra information.</param>
    /// <typeparam name="T">A boxed value type.</typeparam>
    /// <returns>The underlying value.</returns>
    internal static T AssertValue<T>(this T? value, params string[] info) where T : struct
    {
      // A null value throws InvalidOperationException from Nullable.Value; info is not used.
      return value.Value;
    }

    /// <summary>
    /// Casts a given value to type T. If the cast fails, the default invalid cast exception is thrown.
    /// </summary>
    /// <param name="value">Value to cast.</param>
    /// <param name="info">Extra information.</param>
    /// <typeparam name="T">The type to cast the provided value to.</typeparam>
    /// <returns>the value cast to type T</returns>
    internal static T AssertType<T>(this object value, params string[] info)
    {
      // A null value cast to a value type throws NullReferenceException. A null value cast to a
      // reference type returns null.
      return (T)value;
    }

    /// <summary>
    /// Casts a given value to type T. Null values return null; values of another type throw the default invalid cast exception.
    /// </summary>
    /// <typeparam name="T">The type to cast the provided value to.</typeparam>
    /// <param name="value">The value to cast.</param>
    /// <param name="info">Extra information.</param>
    /// <returns>The value cast to type T</returns>
    internal static T AssertTypeOrNull<T>(this object value, params string[] info) where T : class
    {
      return (T)value;
    }

    /// <summary>
    /// Used for a debug-only validation of non null argument.
    /// </summary>
    /// <typeparam name="T">A reference type.</typeparam>
    /// <param name="value">The value to validate.</param>
    /// <param name="info">Extra information.</param>
    [ContractAnnotation("value:null => void")]
    [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails", Justification = "Debug only.")]
    private static void InternalDebugNotNull<T>([NoEnumeration] T value, params string[] info)
      where T : class
    {
      // The format is built only on failure, so the success path does not concatenate strings.
      bool notNull = value != null;
      if (!notNull)
      {
        InternalDebugCondition(notNull, typeof(T).Name + " should not be null.", noFormatParameters, info);
      }
    }

    /// <summary>
    /// Perform the debug condition check. If the invariant fails, a warning is logged and a debug assertion is raised.
    /// </summary>
    /// <param name="condition">Predicate which must be true.</param>
    /// <param name="format">Format string used if condition is false.</param>
    /// <param name="args">Values used for any parameters in format string.</param>
    /// <param name="info">Supplemental information used if condition is false.</param>
    private static void InternalDebugCondition(bool condition, string format, object[] args, string[] info)
    {
      if (condition)
      {
        return;
      }

      // The info lines follow a "----" separator line, so the assert text shows the formatted
      // message above the caller's extra details.
      var message = string.Format(CultureInfo.InvariantCulture, format, args);
      var detailed = message + Environment.NewLine +
        "----" + Environment.NewLine +
        string.Join(Environment.NewLine, info);
      // The warning goes to the log before the assert dialog, so it is recorded even when no
      // debugger or UI is present.
      Log.Warning("Debug Condition", detailed);

      // The per-thread queue handles re-entrancy. If showing an assert triggers another failed
      // check on the same thread, the nested call only enqueues its text. The outer loop then
      // shows it next, numbered [1], [2] and so on.
      Queue<string> threadRepeatAssertThrottle = performDistinctAssertForThisThread.Value;
      threadRepeatAssertThrottle.Enqueue(detailed);

      // Since this is likely to be viewed on a GUI, if we are the first enqueuer in the thread, handle the display.
      // Also, we're really only enqueueing/dequeueing to deal with re-entrancy from the thread asserting.
      if (threadRepeatAssertThrottle.Count == 1)
      {
        int i = 0;
        do
        {
          string output = "[" + i + "] " + threadRepeatAssertThrottle.Peek();
          try
          {
            Debug.Assert(condition, output);
          }
          finally
          {
            // Dequeuing in finally keeps the queue consistent if Debug.Assert throws. Otherwise
            // the thread would keep a stale entry and never show an assert again.
            threadRepeatAssertThrottle.Dequeue();
            i++;
          }
        }
        while (threadRepeatAssertThrottle.Count > 0);
      }
    }

    /// <summary>
    /// Checks a given value for non-null when the condition fails, and checks that a non-null value has type T.
    /// </summary>
    /// <param name="value">Value to test.</param>
    /// <param name="condition">When false, the value is checked for non-null.</param>
    /// <param name="info">Extra information.</param>
    /// <typeparam name="T">The expected type of the value.</typeparam>
    [Conditional(DebugBuildSymbol)]
    private static void InternalDebugAssert<T>(object value, bool condition, string[] info)
    {
      if (!condition)
      {
        // Under a false condition a null value fails. Under a true condition null is allowed and
        // skips the type check.
        InternalDebugNotNull(value, info);
      }

      if (null != value)
      {
        InternalDebugCondition(value is T, "Expected {0} to have type {1}, but was {2}.", new object[] { typeof(T).Name, typeof(T), value.GetType() }, info);
      }
    }
  }
}
