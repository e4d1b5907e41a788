/*
 * A filtered rule, exported through MEF and marked with the system diagram definition keyword,
 * that uses the generic discovered-symbol synchronization rule for system design definitions. It
 * adds no members of its own. The non-shared creation policy gives each importer its own instance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal sealed class SystemDesignDiscoveredSymbolSynchronizationRule : DiscoveredSymbolSynchronizationRule<SystemDesignDefinition>
    {
    }
}
