using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityPlot"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXPlotConverter specifically covers the XXPlots")]
	internal class IntensityPlotConverter : ControlEntityConverter
	{
		private static readonly Type ComponentType = typeof(IntensityPlot);

		public IntensityPlotConverter() : this(ComponentType)
		{
		}

		/// <summary>
		/// Lets subclasses pass their own type to the base. Type still reports IntensityPlot unless
		/// overridden, so collection items are checked against IntensityPlot.
		/// </summary>
		public IntensityPlotConverter(Type componentType) : base(componentType)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "Plots";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
