using System;
using System.Collections.Generic;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This is a wrapper around the system content's <see cref="IContextHelpDynamicContentService"/> implementation
    /// if it exists.
    /// </summary>
    public class SystemDiagramContextHelpDynamicContentService : IContextHelpDynamicContentService
    {
        private readonly ISystemDocumentContentViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of <see cref="SystemDiagramContextHelpDynamicContentService"/>.
        /// </summary>
        /// <param name="viewModel">The meta-diagram view model to associate this service with.</param>
        public SystemDiagramContextHelpDynamicContentService(ISystemDocumentContentViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <inheritdoc />
        public IEnumerable<Tuple<Object, Object>> ResourceProperties
        {
            get
            {
                // Passes through to the system content's own service; when that content provides
                // none, null is returned instead of an empty list.
                var systemModelService = _viewModel.SystemModelContent.GetContextHelpDynamicContent();
                if (systemModelService == null)
                    return null;

                return systemModelService.ResourceProperties;
            }
        }
    }
}
