/*
 * Exposes context help resource properties for a system document view model. Each time the
 * property is read, it asks the context help helper for dynamic content about the view model's
 * system model content.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class SystemDiagramContextHelpDynamicContentService : IContextHelpDynamicContentService
    {
        private readonly ISystemDocumentContentViewModel _viewModel;

        public SystemDiagramContextHelpDynamicContentService(ISystemDocumentContentViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public IEnumerable<Tuple<object, object>> ResourceProperties
        {
            get
            {
                var envoy = ContextHelpHelper.GetContextHelpDynamicContent(_viewModel.SystemModelContent);
                // This yields null when no dynamic content is found.
                return envoy?.ResourceProperties;
            }
        }
    }
}
