using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Extensions;
using System.Linq;
using System.Collections.Specialized;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Represents a <see cref="ResourceDictionary"/> that supports tinting.
	/// </summary>
	public class TintedResourceDictionary : ResourceDictionary
	{

		private ResourceDictionary sourceDictionary;
		private Color tintColor;

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionary"/> class.
		/// </summary>
		public TintedResourceDictionary() : this(null, Colors.Transparent, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionary"/> class.
		/// </summary>
		/// <param name="sourceDictionary">The source <see cref="ResourceDictionary"/> value to tint.</param>
		/// <param name="tintColor">The <see cref="Color"/> to use when tinting.</param>
		public TintedResourceDictionary(ResourceDictionary sourceDictionary, Color tintColor) : this(sourceDictionary, tintColor, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionary"/> class.
		/// </summary>
		/// <param name="sourceDictionary">The source <see cref="ResourceDictionary"/> value to tint.</param>
		/// <param name="tintColor">The <see cref="Color"/> to use when tinting.</param>
		/// <param name="tintGroups">An <see cref="ICollection{T}"/> of <see cref="TintGroup"/> objects.</param>
		public TintedResourceDictionary(ResourceDictionary sourceDictionary, Color tintColor, ICollection<TintGroup> tintGroups) : this(sourceDictionary, tintColor, tintGroups, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionary"/> class.
		/// </summary>
		/// <param name="sourceDictionary">The source <see cref="ResourceDictionary"/> value to tint.</param>
		/// <param name="tintColor">The <see cref="Color"/> to use when tinting.</param>
		/// <param name="tintGroups">An <see cref="ICollection{T}"/> of <see cref="TintGroup"/> objects.</param>
		internal TintedResourceDictionary(ResourceDictionary sourceDictionary, Color tintColor, ICollection<TintGroup> tintGroups, bool addNoTintGroup)
		{
			// Set properties
			this.sourceDictionary = sourceDictionary;
			this.tintColor = tintColor;
			TintGroups = new TintGroupCollection();
			// The handler is attached only after the initial groups and NoTint are added, so
			// construction tints once rather than once per group.
			TintGroups.AddRange(tintGroups);

			// Add default NoTint group
			if (addNoTintGroup)
				if (!TintGroups.Contains(TintGroup.NoTint))
					TintGroups.Add(TintGroup.NoTint);

			// Hook events
			TintGroups.CollectionChanged += new NotifyCollectionChangedEventHandler(OnTintGroupsCollectionChanged);

			// Tint the dictionary
			TintDictionary();
		}

		/// <summary>
		/// Occurs when the <see cref="TintGroups"/> collection has changed.
		/// </summary>
		private void OnTintGroupsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Any change, including a move or replace, rebuilds the whole tinted copy from the
			// source.
			TintDictionary();
		}

		/// <summary>
		/// Tints this dictionary.
		/// </summary>
		private void TintDictionary()
		{
			// Drops the copy made by the previous pass, so re-tinting replaces it instead of
			// stacking; merged dictionaries of any other type stay.
			MergedDictionaries.RemoveAll(d => d is ThemedResourceDictionary);
			if (sourceDictionary != null)
			{

				// Cache the group names for speed
				Dictionary<string, TintGroup> groupTable = new Dictionary<string, TintGroup>();
				// A group later in the collection wins over an earlier one with the same name;
				// groups with a null name never match a resource.
				foreach (TintGroup tintGroup in TintGroups)
					if (tintGroup.Name != null)
						groupTable[tintGroup.Name] = tintGroup;

				// Tint the master dictionary
				ResourceDictionary tintedDictionary = TintDictionary(sourceDictionary, TintColor, groupTable);
				MergedDictionaries.Add(tintedDictionary);

			}
		}

		/// <summary>
		/// Tints the specified dictionary.
		/// </summary>
		/// <param name="dictionaryToTint">The dictionary to tint.</param>
		/// <param name="defaultTintColor">The default <see cref="Color"/> value to use when tinting.</param>
		/// <returns>The tinted <see cref="ResourceDictionary"/> instance.</returns>
		private static ResourceDictionary TintDictionary(ResourceDictionary dictionaryToTint, Color defaultTintColor, Dictionary<string, TintGroup> tintGroupTable)
		{
			// Every copy is a ThemedResourceDictionary, which is how the removal step recognises
			// its own output.
			ThemedResourceDictionary result = new ThemedResourceDictionary();

			// First tint merged dictionaries
			foreach (ResourceDictionary mergedDictionary in dictionaryToTint.MergedDictionaries)
			{
				// Merged dictionaries are copied in their original order and keys go into the copy
				// itself, keeping the source's lookup precedence.
				ResourceDictionary tintedMergedDictionary = TintDictionary(mergedDictionary, defaultTintColor, tintGroupTable);
				result.MergedDictionaries.Add(tintedMergedDictionary);
			}

			// Now tint items
			foreach (object key in dictionaryToTint.Keys)
			{
				object value = dictionaryToTint[key];

				// Determine the color to use when tinting
				Color tintColor = defaultTintColor;
				DependencyObject obj = value as DependencyObject;
				if (obj != null)
				{
					// Resources without a group name look up the empty name, so a group named ""
					// sets their colour; an unmatched name keeps the default colour.
					string tintGroupName = TintGroup.GetName(obj) ?? string.Empty;
					if (tintGroupTable.ContainsKey(tintGroupName))
						tintColor = tintGroupTable[tintGroupName].TintColor;
				}

				// Only brushes and pens are tinted; every other value goes into the copy as the
				// same instance.
				Brush brush = value as Brush;
				if (brush != null)
					result.Add(key, brush.Tint(tintColor));
				else
				{
					Pen pen = value as Pen;
					if (pen != null)
						result.Add(key, pen.Tint(tintColor));
					else
						result.Add(key, value);
				}

			}

			return result;
		}

		/// <summary>
		/// Gets or sets the source <see cref="ResourceDictionary"/> value to tint.
		/// </summary>
		public ResourceDictionary SourceDictionary
		{
			get { return sourceDictionary; }
			set
			{
				// Only assigning a different reference re-tints; later edits made inside the
				// source dictionary are not seen.
				if (sourceDictionary == value)
					return;
				sourceDictionary = value;
				TintDictionary();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Color"/> to use when tinting.
		/// </summary>
		public Color TintColor
		{
			get { return tintColor; }
			set
			{
				if (tintColor == value)
					return;
				tintColor = value;
				TintDictionary();
			}
		}

		/// <summary>
		/// Returns an <see cref="TintGroupCollection"/> instance that contains <see cref="TintGroup"/> objects.
		/// </summary>
		public TintGroupCollection TintGroups { get; private set; }

	}
}
