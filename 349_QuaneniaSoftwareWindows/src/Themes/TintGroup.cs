using System;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Represents a group of <see cref="ThemedResource"/> instances that have the same tint color.
	/// </summary>
	public class TintGroup
	{

		/// <summary>
		/// A <see cref="TintGroup"/> value that represents a group that is untinted.
		/// </summary>
		public static readonly TintGroup NoTint = new TintGroup("NoTint", Colors.Transparent) { isSealed = true };

		/// <summary>
		/// Set only by the initializer of NoTint, one instance shared by every dictionary that adds
		/// it, so nobody can alter it for all of them.
		/// </summary>
		private bool isSealed;
		/// <summary>
		/// Equals is not overridden, so collections match groups by reference; two groups with one
		/// name are separate items.
		/// </summary>
		private string name;
		private Color tintColor;

		/// <summary>
		/// Identifies the "Name" attached dependency property.
		/// </summary>
		private static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached("Name", typeof(string), typeof(TintGroup), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Initializes a new instance of the <see cref="TintGroup"/> class.
		/// </summary>
		public TintGroup() : this(null, Colors.Transparent)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintGroup"/> class.
		/// </summary>
		/// <param name="name">The CLS-compliant system name for the group.</param>
		/// <param name="tintColor">The <see cref="Color"/> to use when tinting.</param>
		public TintGroup(string name, Color tintColor)
		{
			// Set values
			this.name = name;
			this.tintColor = tintColor;
		}

		/// <summary>
		/// Gets or sets the CLS-compliant system name for the group.
		/// </summary>
		public string Name
		{
			get { return name; }
			set
			{
				// Throws only for NoTint, the one sealed instance.
				if (isSealed)
					throw new InvalidOperationException("Cannot modify TintGroup after it has been sealed.");
				name = value;
			}
		}

		/// <summary>
		/// Gets the value of the "Name" attached dependency property.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> from which to read the property value.</param>
		/// <returns>
		/// The value of the "Name" attached dependency property.
		/// </returns>
		public static string GetName(DependencyObject obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			// Returns null when the property was never set, the registered default.
			return (string)obj.GetValue(TintGroup.NameProperty);
		}

		/// <summary>
		/// Sets the value of the "Name" attached dependency property.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">The property value to set.</param>
		public static void SetName(DependencyObject obj, string value)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			obj.SetValue(TintGroup.NameProperty, value);
		}

		/// <summary>
		/// Gets or sets the <see cref="Color"/> to use when tinting.
		/// </summary>
		public Color TintColor
		{
			get { return tintColor; }
			set
			{
				if (isSealed)
					throw new InvalidOperationException("Cannot modify TintGroup after it has been sealed.");
				tintColor = value;
			}
		}

	}
}
