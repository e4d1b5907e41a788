/*
 * Registers one context help service for VI-kind content; its two callbacks always return
 * ContextHelpHelper.DomainId and the fixed, non-localized string "VIDiagram", whatever they are
 * passed.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.VI.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.VI.SystemModel;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Builder for VI Process Kind.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
    internal class VirtualInstrumentProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>See <see cref="IProcessServiceBuilder.Build"/></summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Both lambdas ignore their arguments, so every domain and every content item gets the
            // same pair of values.
            ContextHelpProcessService contextHelpProcessService = new ContextHelpProcessService((domain, _) => ContextHelpHelper.DomainId, content => NotLocalized("VIDiagram"));
            // Only VIKind content receives this service from this builder.
            helper.RegisterContextHelpService<VIKind>(contextHelpProcessService);
        }
    }
}
