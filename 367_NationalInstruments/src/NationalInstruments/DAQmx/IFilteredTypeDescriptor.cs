namespace NationalInstruments.DAQmx
{
    using System.ComponentModel;

    /// <summary>
    /// Gives a property editor the descriptor of an object's properties, filtered by type and flags
    /// (the DAQmx objects build it with Internal.DaqFilteredTypeDescriptor).
    /// </summary>
    public interface IFilteredTypeDescriptor
    {
        ICustomTypeDescriptor GetFilteredTypeDescriptor(PropertyFilterType filterType);

        ICustomTypeDescriptor GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags);
    }
}
