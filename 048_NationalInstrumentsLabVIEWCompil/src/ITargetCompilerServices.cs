using System;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Interface for describing all of the needed components for translating a Virtual Instrument from Source into Machine Code
    /// </summary>
    public interface ITargetCompilerServices : IDisposable
    {
        /// <summary>
        /// Groups the targets one compile passes through: compile, deploy, run and debug. Disposing
        /// the service should release them.
        /// </summary>
        ICompileTarget CompileTarget { get; }
        IDeployTarget DeployTarget { get; }
        IExecutionTarget ExecutionTarget { get; }
        IDebugTarget DebugTarget { get; }
    }
}
