using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Represents the PolarPlot source for runtime serialization.
	/// </summary>
	public class PolarPlotModel : RenderablePlotModel, IXamlGenerable
	{
		/// <summary>
		/// The name of the PolarPlot element in xml.
		/// </summary>
		public const string PlotName = "PolarPlot";

		/// <summary>
		/// Generates the element for XmlSerializable.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(PlotName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Create factory method for PolarPlotModel.
		/// </summary>
		/// <param name="info"><see cref="IElementCreateInfo"/> of model.</param>
		/// <returns><see cref="PolarPlotModel"/>.</returns>
		[XmlParserFactoryMethod(PlotName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static PolarPlotModel Create(IElementCreateInfo info)
		{
			var result = new PolarPlotModel();
			result.Init(info);

			return result;
		}

		/// <summary>
		/// Default method for deriving xaml from the UIModel tree
		/// </summary>
		/// <returns>The xaml helper object</returns>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			get
			{
				// A new helper is created on every read.
				return new PolarPlotXamlHelper();
			}
		}

		#region XamlHelper
		/// <summary>
		/// Serialization helper for PolarPlot
		/// </summary>
		private class PolarPlotXamlHelper : RenderablePlotXamlHelper
		{
			/// <summary>
			/// Gets the string name of the underlying control associated with the model.
			/// </summary>
			public override Type ControlType
			{
				// Plots are written as runtime PolarPlot elements; everything else comes from the
				// renderable plot helper.
				get { return typeof(PolarPlot); }
			}
		}
		#endregion
	}
}
