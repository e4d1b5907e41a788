using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Represents variables that hold values that are valid in limited regions of code
	/// </summary>
	/// <typeparam name="T">Type of underlying variable</typeparam>
	internal class ScopedVariable<T>
	{
		private readonly string m_name;
		private readonly T m_defaultValue;
		private T m_value;

		/// <summary>
		/// Constructs a new variable with the given name and initializes the default value
		/// </summary>
		/// <param name="name">Name of the scoped variable</param>
		/// <param name="defaultValue">The default value for the scoped variable</param>
		public ScopedVariable(string name, T defaultValue)
		{
			m_name = name;
			m_defaultValue = defaultValue;
			// Starting at the default means IsSet is false until SetValue is called.
			m_value = defaultValue;
		}

		/// <summary>
		/// Gets the name of the scoped variable
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// Gets the default value of the scoped variable
		/// </summary>
		public T DefaultValue
		{
			get { return m_defaultValue; }
		}

		/// <summary>
		/// Gets the current value of the scoped variable
		/// </summary>
		public T Value
		{
			get { return m_value; }
		}

		/// <summary>
		/// Gets a variable indicating if the scoped variable has been set.  This is determined
		/// by comparing the <see cref="Value"/> and the <see cref="DefaultValue"/>
		/// </summary>
		public bool IsSet
		{
			// A value explicitly set equal to the default still reads as not set, because only the
			// comparison with the default decides.
			get { return !EqualityComparer<T>.Default.Equals(this.Value, this.DefaultValue); }
		}

		/// <summary>
		/// Sets the value in the form of an <see cref="IDisposable"/> block.  Within the scope of the
		/// <b>using</b> block, the value is available.
		/// </summary>
		/// <param name="newValue">The value to set</param>
		/// <returns>A disposable object which when disposed restores the value to the default value</returns>
		public IDisposable SetValue(T newValue)
		{
			// The value changes immediately, before the caller enters the using block, and stays
			// changed until the returned object is disposed.
			m_value = newValue;
			// Disposing restores the default rather than the previous value, so nested blocks do
			// not stack: disposing an inner block ends an outer one early.
			return new ResetValue(this);
		}

		/// <summary>
		/// Overrides ToString
		/// </summary>
		/// <returns>A user-friendly string that represents the object</returns>
		public override string ToString()
		{
			return "{0} {1}: Value={2}, IsSet={3}".FormatWithCurrentCulture(GetType().GetDisplayName(), Name, Value, IsSet);
		}

		/// <summary>
		/// Resets the scoped variable value to its original state
		/// </summary>
		private sealed class ResetValue : IDisposable
		{
			private ScopedVariable<T> m_variable;

			public ResetValue(ScopedVariable<T> variable)
			{
				m_variable = variable;
			}

			public void Dispose()
			{
				// Clearing the reference makes a second Dispose do nothing, so it cannot reset a
				// value that a later SetValue call has set.
				if (m_variable != null)
				{
					m_variable.m_value = m_variable.DefaultValue;
					m_variable = null;
				}
			}
		}
	}

	/// <summary>
	/// Flag variant whose default is false, so IsSet is true only while a SetFlag block is open.
	/// </summary>
	internal sealed class ScopedFlag : ScopedVariable<bool>
	{
		/// <summary>
		/// Constructs a new variable with the given name
		/// </summary>
		/// <param name="name">Name of the scoped variable</param>
		public ScopedFlag(string name) : 
			base(name, false)
		{
		}

		/// <summary>
		/// Sets the value in the form of an <see cref="IDisposable"/> block.  Within the scope of the
		/// <b>using</b> block, the value is available.
		/// </summary>
		/// <returns>A disposable object which when disposed restores the value to the default value (false)</returns>
		public IDisposable SetFlag()
		{
			return SetValue(true);
		}
	}
}
