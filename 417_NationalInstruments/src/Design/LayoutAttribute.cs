using System;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Marks a property whose change affects the layout of its element (written new: declared nowhere in the tree;
	/// CaptionElement marks its Position with it, and nothing reads it at run time).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal sealed class LayoutAttribute : Attribute
	{
		private readonly LayoutImpact impact;

		public LayoutAttribute(LayoutImpact impact)
		{
			this.impact = impact;
		}

		public LayoutImpact Impact
		{
			get { return impact; }
		}
	}

	/// <summary>What a property change does to the layout.</summary>
	internal enum LayoutImpact
	{
		None,
		LayoutChanged
	}

	/// <summary>
	/// A property category given by a resource key (written new). The tree holds no string table for these keys,
	/// so the key is the category shown.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class NICategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public NICategoryAttribute(string resourceKey)
			: base(resourceKey)
		{
		}
	}

	/// <summary>A property description given by a resource key (written new); the key is the text shown.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class NIDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		public NIDescriptionAttribute(string resourceKey)
			: base(resourceKey)
		{
		}
	}

	/// <summary>A property display name given by a resource key (written new); the key is the name shown.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class NIDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
	{
		public NIDisplayNameAttribute(string resourceKey)
			: base(resourceKey)
		{
		}
	}
}
