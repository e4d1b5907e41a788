using NationalInstruments.Internal;
using System;
using System.Globalization;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Specifies a parameter or value to protect from invalid usage.
	/// </summary>
	/// <typeparam name="T">The type of <see cref="Guard{T}.Value"/></typeparam>

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public struct Guard<T>
	{
		/// <summary>
		/// Whether the guard block is protecting a parameter or value.
		/// </summary>
		public readonly bool IsParam;

		/// <summary>
		/// The parameter or value being guarded.
		/// </summary>
		public readonly T Value;

		/// <summary>
		/// The name of the parameter or value being protected from invalid usage.
		/// </summary>
		public readonly string Name;

		/// <summary>
		/// Creates a new guard block.
		/// </summary>
		/// <param name="isParam">Whether the value is a parameter.</param>
		/// <param name="value">The value to guard.</param>
		/// <param name="name">The name of the value being guarded.</param>
		public Guard(bool isParam, T value, string name)
		{
			// The struct is readonly, so each guard's state is fixed when it is created.
			this.IsParam = isParam;
			this.Value = value;
			this.Name = name;
		}

		/// <summary>
		/// Raises an exception created by a factory if the specified condition is <see langword="false"/>.
		/// </summary>
		/// <param name="condition">A condition to check.</param>
		/// <param name="exceptionCreator">A factory.</param>
		/// <param name="format">A format expression for the exception message.</param>
		/// <param name="args">The format expression parameters.</param>
		/// <returns>The same guard, if not the specified condition throws.</returns>
		/// <remarks>
		/// These methods only need to be public until all type libraries are sealed.
		/// </remarks>
		public Guard<T> Satisfies(bool condition, Func<object, string, string, Exception> exceptionCreator, string format, params object[] args)
		{
			if (!condition)
			{
				// A format string with no args still goes through string.Format, so a literal
				// brace in it throws FormatException.
				string message = string.Format(CultureInfo.InvariantCulture, format, args);
				Exception exception = exceptionCreator(this.Value, this.Name, message);

				// The exception is logged before it is thrown, so every failed guard is logged.
				Log.Error(exception);

				// The exception comes from the factory, so its type depends on which creator the
				// caller passed.
				throw exception;
			}

			// Returning the guard allows checks to be chained.
			return this;
		}

		/// <summary>
		/// Raises an exception if the specified condition is <see langword="false"/>.
		/// </summary>
		/// <param name="condition">A condition to check.</param>
		/// <param name="format">A format expression for the exception message.</param>
		/// <param name="args">The format expression parameters.</param>
		/// <returns>The same guard, if not the specified condition throws.</returns>
		/// <remarks>
		/// These methods only need to be public until all type libraries are sealed.
		/// </remarks>
		public Guard<T> Satisfies(bool condition, string format, params object[] args)
		{
			if (condition)
			{
				return this;
			}

			// A parameter guard throws ArgumentException and a value guard throws
			// InvalidOperationException.
			var creator = this.IsParam ? GuardExceptions.DefaultParamExceptionCreator : GuardExceptions.DefaultValueExceptionCreator;

			// Passing false here forces the throwing path.
			return this.Satisfies(false, creator, format, args);
		}

		/// <summary>
		/// Attempts a cast on a guarded value, asserting that it is derived from the specified type.
		/// </summary>
		/// <typeparam name="TTarget">A type to cast to.</typeparam>
		/// <returns>
		/// A new guard block of the specified type, suitable for calling <see cref="Satisfies(bool, string, object[])" /> on.
		/// </returns>
		/// <remarks>
		/// If the current cast is allowed, the returned guard preserves the state making it applicable for checking additional conditions.
		/// If the current cast is not allowed, an exception is raised.
		/// </remarks>
		public Guard<TTarget> Is<TTarget>()
		{
			// A null value fails this test, so a null input always throws.
			bool isInstance = this.Value is TTarget;

			if (!isInstance)
			{
				// This call always throws, so the cast below runs only for a matching instance.
				this.Satisfies(false, "Expected {0} instance to derive from {1}.", typeof(T), typeof(TTarget));
			}

			// Going through object lets the compiler accept a cast between unrelated generic
			// types.
			return new Guard<TTarget>(this.IsParam, (TTarget)(object)this.Value, this.Name);
		}
	}
}
