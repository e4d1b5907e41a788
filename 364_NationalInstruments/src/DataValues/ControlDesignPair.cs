using System;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// A pair representing a control design and themeVariation.
	/// </summary>
	public class ControlDesignPair : IEquatable<ControlDesignPair>
	{
		/// <summary>
		/// Initializes a new instance of the ControlDesignPair class.
		/// </summary>
		/// <param name="controlDesignName">Name of the control design specification.</param>
		/// <param name="themeName">Name of the theme variation specification.</param>
		public ControlDesignPair(string controlDesignName, string themeName)
		{
			this.ControlDesignName = controlDesignName;
			this.ThemeVariationName = themeName;
		}

		/// <summary>
		/// The name of the control design string.
		/// </summary>
		public string ControlDesignName { get; set; }

		/// <summary>
		/// the name of the theme variation string.
		/// </summary>
		public string ThemeVariationName { get; set; }

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>True if the current object is equal to the <paramref name="other"/> parameter, otherwise false.</returns>
		public bool Equals(ControlDesignPair other)
		{
			//Even though ControlDesignName and ThemeName are the state of the object, currently we see no need to do
			//case sensitive comparisons with either Invariant or CurrentCulture, and currently we expect that all instances
			//of design type types should have their name assigned at creation time and never change. Even if we were to
			//support some type of renaming, the design time equality and runtime equality could be considered different.
			//If any of the above assumptions change, additional inspections to check culture is needed here.
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// Ordinal comparison, so names that differ only in case or culture are not equal.
			return string.Equals(ControlDesignName, other.ControlDesignName, StringComparison.Ordinal) &&
			       string.Equals(ThemeVariationName, other.ThemeVariationName, StringComparison.Ordinal);
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
			// Null and other types return false, which keeps this in line with
			// Equals(ControlDesignPair).
			return (obj is ControlDesignPair) && Equals((ControlDesignPair)obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 before the XOR makes swapped names hash differently;
				// unchecked lets the product wrap around instead of throwing.
				return ((ControlDesignName != null) ? ControlDesignName.GetHashCode() : 0)*397 ^
				       ((ThemeVariationName != null) ? ThemeVariationName.GetHashCode() : 0);
			}
		}
	}
}
