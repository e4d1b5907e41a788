using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// This class represents a 2 dimensional Smith chart plot element that can be used inside Smith chart graph control
	/// to display series data or create graphical renderings such as curves, points or area.
	/// </summary>
	public sealed class SmithPlot : RenderablePlot
	{
		/// <summary>
		/// The style key override lets the theme supply a default template for SmithPlot.
		/// </summary>
		static SmithPlot()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SmithPlot), new FrameworkPropertyMetadata(typeof(SmithPlot)));
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SmithPlot"/> class.
		/// </summary>
		public SmithPlot()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Plot class.
		/// </summary>
		/// <param name="label">Label for the plot.</param>
		public SmithPlot(object label)
			: base()
		{
			Label = label;
		}
		#endregion // Constructors

		/// <summary>
		/// This property indicates whether adjusting the horizontal scale based on the data is 
		/// possible and is enabled. true indicates yes, false indicates no.
		/// </summary>
		protected override bool AdjustHorizontalScaleCore => false;

		/// <summary>
		/// This property indicates whether adjusting the vertical scale based on the data is 
		/// possible and is enabled. true indicates yes, false indicates no.
		/// </summary>
		protected override bool AdjustVerticalScaleCore => false;
		
		/// <summary>
		/// This method is called after this object has been added to a collection.
		/// </summary>
		protected override void OnParentRegistered()
		{
			// Checks that the parent is a SmithChart before base registration; the result is used
			// only for its check.
			var typedParent = this.GraphParent.GuardParam("parent").Is<SmithChart>();
			base.OnParentRegistered();
		}
	}
}
