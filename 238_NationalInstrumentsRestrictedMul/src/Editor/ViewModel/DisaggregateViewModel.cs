using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Represents a view model for configurable subdiagram node.
    /// </summary>
    public class DisaggregateViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisaggregateViewModel"/> class.
        /// </summary>
        /// <param name="node">The node represents the data for the view model.</param>
        public DisaggregateViewModel(Node node)
            : base(node)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The name is a resource key rather than user text, so it is marked not localized.
                // It is composed into the shared composite node image.
                return ViewModelUtilities.LoadCompositeNodeImage(this, LocalizationHelpers.NotLocalized("Disaggregate"));
            }
        }
    }
}
