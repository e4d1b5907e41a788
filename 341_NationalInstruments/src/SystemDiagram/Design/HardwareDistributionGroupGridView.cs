using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// Represents the GridView that is used when a <see cref="HardwareDistributionGroup"/> is for the Design-time version
	/// of the Hardware Distribution Pane.
	/// </summary>
	public class HardwareDistributionGroupGridView : GridView
	{
		/// <summary>
		/// Styles come from ComponentResourceKeys keyed on this type, so the theme dictionary must
		/// define resources under these exact keys.
		/// </summary>
		protected override object DefaultStyleKey
		{
			get
			{
				return HardwareGridViewStyleKey;
			}
		}

		protected override object ItemContainerDefaultStyleKey
		{
			get
			{
				return HardwareGridViewItemContainerStyleKey;
			}
		}

		/// <summary>
		/// The ResourceKey for HardwareDistribution First Column Template.
		/// </summary>
		public static readonly ResourceKey ItemColumnTemplateKey = new ComponentResourceKey(typeof(HardwareDistributionGroupGridView), "HardwareDistributionItemColumnTemplate");
		/// <summary>
		/// The ResourceKey for the HardwareDistribution Second Column Template.
		/// </summary>
		public static readonly ResourceKey ItemSecondColumnTemplateKey = new ComponentResourceKey(typeof(HardwareDistributionGroupGridView), "HardwareDistributionItemSecondColumnTemplate");

		/// <summary>
		/// The ResourceKey for HardwareDistribution GridView Style.
		/// </summary>
		public static readonly ResourceKey HardwareGridViewStyleKey = new ComponentResourceKey(typeof(HardwareDistributionGroupGridView), "HardwareDistributionGroupGridViewStyleKey");

		/// <summary>
		/// The ResourceKey for HardwareDistribution GridViewItem Style.
		/// </summary>
		public static readonly ResourceKey HardwareGridViewItemContainerStyleKey = new ComponentResourceKey(typeof(HardwareDistributionGroupGridView), "HardwareDistributionGroupGridViewItemContainerStyleKey");
	}
}
