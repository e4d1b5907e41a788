using System;
using System.ComponentModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A system diagram service.
    /// </summary>
    public interface ISystemDiagramService : IDisposable
    {
        /// <summary>
        /// Starts a system diagram service.
        /// </summary>
        void Start();

        /// <summary>
        /// Gets a bool indicating if the service has been started.
        /// </summary>
        bool IsRunning { get; }
    }

    /// <summary>
    /// Metadata that can start a system diagram service.
    /// </summary>
    public interface ISystemDiagramServiceMetadata
    {
        /// <summary>
        /// Gets the point during user experience start up this service should be started.
        /// </summary>
        [DefaultValue(typeof(ServiceStart), "PaletteCreate")]
        ServiceStart Start { get; }
    }

    /// <summary>
    /// Options for the start point for the system diagram.
    /// </summary>
    public enum ServiceStart
    {
        /// <summary>
        /// Has the service start when the shell user experience is initializing.
        /// </summary>
        ShellInitialize,

        /// <summary>
        /// Tells us to start the service when the palettes are being created.
        /// </summary>
        PaletteCreate
    }
}
