using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// A special case of PropertySymbolCommand
	/// </summary>
	public class ArrayScrollBarVisibilityPropertySymbolCommand : PropertySymbolCommand
	{
		/// <summary>
		/// Constructor for ArrayScrollBarVisibilityPropertySymbolCommand
		/// </summary>
		/// <param name="targetProperty"></param>
		/// <param name="propertySymbolDataModelCreator"></param>
		/// <param name="converter">An optional IValueConverter that may be used to convert the SelectionCandidate<PropertySymbolData> from the PropertyEnumerable into the selected value</param>
		public ArrayScrollBarVisibilityPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator, IValueConverter converter) : base (targetProperty, propertySymbolDataModelCreator, converter)
		{
		}

		/// <inheritdoc />
		public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SMOrientation targetOrientation;
			// The horizontal scroll bar symbol maps to vertical orientation, because a
			// one-dimension array laid out vertically cannot use a horizontal scroll bar.
			if (ReferenceEquals(TargetProperty, ArrayViewerModel.HorizontalScrollBarVisibilitySymbol))
			{
				targetOrientation = SMOrientation.Vertical;
			}
			else
			{
				// Any other target property, including the vertical scroll bar symbol, maps to
				// horizontal orientation.
				targetOrientation = SMOrientation.Horizontal;
			}
			var arrays = selection.Select(viewModel => viewModel.Model).OfType<ArrayViewerModel>().WhereNotNull();
			// Enabled only when at least one selected model is an array viewer and every such
			// array either has more or fewer than one dimension or is not laid out across the
			// scroll bar. Selected items that are not arrays are ignored. With nothing selected,
			// or no arrays, the command is disabled.
			return arrays.Any() && arrays.All(model => model.Dimensions != 1 || !(model.Orientation == targetOrientation));
		}
	}
}
