namespace NationalInstruments.X3.Base
{
    using System.ComponentModel;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// More powerful interface for projects provided by the project manager, giving
    /// more access to the ActiveProject.
    /// </summary>
    public interface ITopLevelProjectProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the active project.
        /// </summary>
        Project ActiveProject { get; }

        /// <summary>
        /// Gets the active X3 project instance.
        /// </summary>
        X3ProjectInstance ActiveX3ProjectInstance { get; }

        /// <summary>
        /// Gets the exported value of T from the active X3 project instance.
        /// </summary>
        /// <typeparam name="T">Type of the export</typeparam>
        /// <returns>The export value</returns>
        T GetActiveX3ProjectInstanceExportedValue<T>();
    }
}
