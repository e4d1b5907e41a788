using System.ComponentModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Interface that allows for locking components.
    /// </summary>
    internal interface IComponentLockService : ILockDocument, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets a value indicating whether the component is reserved.
        /// </summary>
        bool IsComponentReserved { get; }
    }
}
