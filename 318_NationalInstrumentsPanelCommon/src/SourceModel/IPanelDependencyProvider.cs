using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides runtime dependencies to Panel users.
    /// </summary>
    public interface IPanelDependencyProvider
    {
        /// <summary>
        /// Runtime dependencies.
        /// </summary>
        IEnumerable<Dependency> RuntimeDependencies { get; }
    }
}
