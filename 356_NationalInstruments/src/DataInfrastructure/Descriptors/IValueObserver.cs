using System;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// Watches one value and reports its changes, with the decomposed buffers when its data
    /// changed.
    /// </summary>
    public interface IValueObserver<TData>
    {
        TData ObservedValue { get; set; }

        Trait DecomposeOption { get; }

        event EventHandler<ObservedValueChangedEventArgs> ObservedValueChanged;
    }
}
