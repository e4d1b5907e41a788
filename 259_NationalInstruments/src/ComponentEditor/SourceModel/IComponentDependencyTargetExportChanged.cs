using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This event is fired when domain specific data changes.
    /// </summary>
    public interface IComponentDependencyTargetExportChanged : IDependencyTargetExportChanged
    {
        /// <summary>
        /// The name of the component whose instructions have changed.
        /// </summary>
        QualifiedName ComponentName { get; }
    }
}
