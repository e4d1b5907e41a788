using NationalInstruments.ExecutionFramework;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides access to an unmanaged DataWrapper for the underlying bindable data.
    /// </summary>
    [ConsumedByApplication]
    public interface IUnmanagedBindableData : INotifyPropertyChanged
    {
        /// <summary>
        /// The underlying IBindableData.
        /// </summary>
        IBindableData BindableData { get; }
        /// <summary>
        /// Get or set the value of the underlying unmanaged DataWrapper.
        /// </summary>
        UnmanagedDataWrapper Value { get; set; }
    }
}
