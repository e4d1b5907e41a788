using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Describes the actions to take when a named control changes
    /// </summary>
    public interface INameControlDependency : IQualifiedDependency
    {
        /// <summary>
        /// Gets or sets the qualified name of the named control to which this dependency belongs.
        /// </summary>
        QualifiedName Target { get; set; }
    }
}
