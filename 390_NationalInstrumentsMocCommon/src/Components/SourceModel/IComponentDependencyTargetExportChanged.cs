using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This interface is used to track dependency target changes for dynamically
    /// exposed export changes.
    /// </summary>
    public interface IComponentDependencyTargetExportChanged : IDependencyTargetExportChanged
    {
        /// <summary>
        /// The name of the component program definition.
        /// </summary>
        QualifiedName ComponentName { get; }
    }
}
