using System.ComponentModel;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.HtmlVI.Server
{
    /// <summary>
    /// Interface for Vireo execution engine.
    /// </summary>
    public interface IVireoExecutable : IExecutable, INotifyPropertyChanged
    {
        /// <summary>
        /// package of a Vireo target/env and emitted clump
        /// </summary>
        IBuiltPackage BuiltPackage { get; }

        /// <summary>
        /// Gets the generated engine code as text. This interface exposes it read-only, with no
        /// setter.
        /// </summary>
        string ViaCode { get; }
    }
}
