using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Represents a reference to a tinted <see cref="ResourceDictionary"/>.
	/// </summary>
	public class TintedResourceDictionaryReference : ThemedResourceDictionaryReference
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionaryReference"/> class.
		/// </summary>
		public TintedResourceDictionaryReference() : this(null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionaryReference"/> class.
		/// </summary>
		public TintedResourceDictionaryReference(ThemedResourceDictionaryReference sourceReference) : this(sourceReference, System.Windows.Media.Colors.Transparent, null, true) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionaryReference"/> class.
		/// </summary>
		internal TintedResourceDictionaryReference(ThemedResourceDictionaryReference sourceReference, System.Windows.Media.Color tintColor, ICollection<TintGroup> tintGroups, bool addNoTintGroup)
		{
			// A null source leaves location and themes unset, as the parameterless constructor
			// relies on.
			if (sourceReference != null)
			{
				this.AreThemesExclusive = sourceReference.AreThemesExclusive;
				this.LocationUri = sourceReference.LocationUri;
				// The themes are copied into a new list, so later changes to the source's list
				// don't reach this reference.
				var referenceThemes = sourceReference.Themes;
				if (referenceThemes != null)
					this.Themes = referenceThemes.ToList();
			}
			
			this.TintColor = tintColor;
			// The groups are copied into this reference's own collection; later edits to the
			// caller's collection don't affect it.
			this.TintGroups = new TintGroupCollection();
			this.TintGroups.AddRange(tintGroups);
			// NoTint is added only when missing, so a caller's set that already holds it gets no
			// duplicate.
			if (addNoTintGroup && !this.TintGroups.Contains(TintGroup.NoTint))
				this.TintGroups.Add(TintGroup.NoTint);
		}

		internal override ResourceDictionary GetResourceDictionary()
		{
			// Each call loads a new dictionary from LocationUri and wraps it with the current
			// colour and groups.
			return new TintedResourceDictionary(new ResourceDictionary() { Source = this.LocationUri }, this.TintColor, this.TintGroups, false);
		}

		/// <summary>
		/// Gets or sets the color with which to apply a <see cref="TintGroup"/>.
		/// </summary>
		/// <value>The color with which to apply a <see cref="TintGroup"/>.</value>
		public System.Windows.Media.Color TintColor { get; set; }

		/// <summary>
		/// Gets the collection of <see cref="TintGroup"/> instances that can be tinted.
		/// </summary>
		/// <value>The collection of <see cref="TintGroup"/> instances.</value>
		public TintGroupCollection TintGroups { get; private set; }

	}
}
