using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides access to the general plot interface (e.g., the common properties
	/// on plot interfaces).
	/// </summary>
	public interface IPlot
	{
		/// <summary>
		/// Gets the index of the plot in the parent graph.
		/// </summary>
		int Index { get; }

		/// <summary>
		/// Gets or sets the label content of the plot.
		/// </summary>
		object Label { get; set; }

		/// <summary>
		/// Gets or sets the template used to display the <see cref="Label">Label</see>.
		/// </summary>
		DataTemplate LabelTemplate { get; set; }

		/// <summary>
		/// Gets or sets a value indicating the visible state of the plot.
		/// </summary>
		Visibility Visibility { get; set; }

		/// <summary>
		/// Gets a value indicating whether the plot is interested in having the
		/// horizontal scale that it is associated with adjusted automatically.
		/// </summary>
		bool AdjustHorizontalScale { get; }

		/// <summary>
		/// Gets a value indicating whether the plot is interested in having the
		/// vertical scale that it is associated with adjusted automatically.
		/// </summary>
		bool AdjustVerticalScale { get; }
	}
}
