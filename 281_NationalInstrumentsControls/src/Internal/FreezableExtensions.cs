using System.Windows;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>Contains extensions methods related to Freezable objects.</summary>
	internal static class FreezableExtensions
	{
		/// <summary>Freezes the given value.</summary>
		/// <typeparam name="T">The type of value to freeze.</typeparam>
		/// <param name="value">The value to freeze.</param>
		/// <returns>The given value.</returns>
		public static T SafeFreeze<T>(this T value)
			where T : Freezable
		{
			// A null value is returned unchanged; a value that cannot be frozen makes Freeze
			// throw.
			value.IfNotNull(f => f.Freeze());
			return value;
		}

		/// <summary>Returns whether or not the given value is frozen.</summary>
		/// <typeparam name="T">The type of value to evaluate.</typeparam>
		/// <param name="value">The value to evaluate.</param>
		/// <returns><see langword="true" /> if the given value is frozen; otherwise, <see langword="false" />.</returns>
		/// <summary>
		/// Subscribes the handler to, or unsubscribes it from, the changes inside the value: a WPF
		/// <see cref="Freezable"/> that is not frozen reports them through Changed, an
		/// <see cref="IFreezable"/> through SubpropertyChanged. Any other value, or null, is ignored.
		/// </summary>
		public static void SafeSubpropertyChanged(this object value, System.EventHandler handler, bool subscribe)
		{
			if (value is IFreezable freezable)
			{
				if (subscribe)
				{
					freezable.SubpropertyChanged += handler;
				}
				else
				{
					freezable.SubpropertyChanged -= handler;
				}
			}
			else if (value is Freezable wpfFreezable && !wpfFreezable.IsFrozen)
			{
				if (subscribe)
				{
					wpfFreezable.Changed += handler;
				}
				else
				{
					wpfFreezable.Changed -= handler;
				}
			}
		}

		public static bool SafeIsFrozen<T>(this T value)
			where T : Freezable
		{
			return value != null && value.IsFrozen;
		}

		/// <summary>Returns a clone of the given freezable by using the specified clone method.</summary>
		/// <typeparam name="T">The type of value to clone.</typeparam>
		/// <param name="freezable">The value to clone.</param>
		/// <param name="cloneType">The clone method to use for cloning the given freezable.</param>
		/// <returns>A clone of the given freezable by using the specified clone method.</returns>
		public static T GetClone<T>(this T freezable, CloneType cloneType)
			where T : Freezable
		{
			// Unknown clone types fall back to a plain Clone; the frozen variants may return a
			// shared instance rather than a fresh copy.
			switch (cloneType)
			{
				case CloneType.Clone:
					return freezable.Clone().AssertType<T>();
				case CloneType.CloneCurrentValue:
					return freezable.CloneCurrentValue().AssertType<T>();
				case CloneType.GetAsFrozen:
					return freezable.GetAsFrozen().AssertType<T>();
				case CloneType.GetCurrentValueAsFrozen:
					return freezable.GetCurrentValueAsFrozen().AssertType<T>();
				default:
					return freezable.Clone().AssertType<T>();
			}
		}

		/// <summary>Specifies the clone method to use when cloning.</summary>
		public enum CloneType
		{
			/// <summary>Use the <see cref="Freezable.Clone" /> method.</summary>
			Clone,

			/// <summary>Use the <see cref="Freezable.CloneCurrentValue" /> method.</summary>
			CloneCurrentValue,

			/// <summary>Use the <see cref="Freezable.GetAsFrozen" /> method.</summary>
			GetAsFrozen,

			/// <summary>Use the <see cref="Freezable.GetCurrentValueAsFrozen" /> method.</summary>
			GetCurrentValueAsFrozen
		}
	}
}
