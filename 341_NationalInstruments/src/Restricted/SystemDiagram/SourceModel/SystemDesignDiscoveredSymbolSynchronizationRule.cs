using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemManagement;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Rule to update the discovered representation (<see cref="IDiscoveredRepresentation"/>)
    /// of the hardware in the document when the discovered system (<see cref="ReferenceSymbol"/>) changes.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(FilteredRule))]
    [RequiredKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal class SystemDesignDiscoveredSymbolSynchronizationRule : DiscoveredSymbolSynchronizationRule<SystemDesignDefinition>
    {
    }
}
