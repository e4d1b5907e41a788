using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Represents a view model for composite subdiagram node.
    /// </summary>
    public class IndexStreamViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IndexStreamViewModel"/> class.
        /// </summary>
        /// <param name="node">The node represents the data for the view model.</param>
        public IndexStreamViewModel(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// The foreground image.
        /// </summary>
        protected virtual string ForegroundImage
        {
            // Virtual so a derived view model can swap the foreground image while keeping the
            // composite node image built in RenderData.
            get
            {
                return LocalizationHelpers.NotLocalized("IndexStream");
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Reads the virtual property, so an override of ForegroundImage takes effect here.
                return ViewModelUtilities.LoadCompositeNodeImage(this, ForegroundImage);
            }
        }
    }
}
