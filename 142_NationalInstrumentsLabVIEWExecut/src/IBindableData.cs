#region Using

using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;


#endregion

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Name identifies the control, and ShouldUpdateBinding decides whether a UI refresh may run.
    /// </summary>
    public interface IBindableData
    {
        #region Interface
        /// <summary>
        /// This will get the name of the control object
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Called by DataBindingRefresher when tis indicates it is okay to possibly call NotifyPropertyChanged to update the UI
        /// </summary>
        /// <returns></returns>
        bool ShouldUpdateBinding();
        #endregion
    }
}
