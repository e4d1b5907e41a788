using System.ComponentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    // Written new (declared in no part): a row of the RTSI cable's connected devices table, as RtsiCommandContentService
    // fills the table, compares its rows and listens to their check boxes.

    /// <summary>
    /// A device of the RTSI cable's desktop, shown in the cable's connected devices table with whether it is on the cable
    /// and whether it may be put on it.
    /// </summary>
    internal sealed class RtsiDeviceSelectionDataItem : INotifyPropertyChanged
    {
        private bool _isAttached;
        private bool _canAttach;

        /// <summary>
        /// Initializes a new instance of the <see cref="RtsiDeviceSelectionDataItem"/> class.
        /// </summary>
        /// <param name="device">The RTSI capable device.</param>
        /// <param name="rtsiCable">The RTSI cable the table shows.</param>
        /// <param name="isAttached">Whether the device is on the cable.</param>
        /// <param name="canAttach">Whether the device may be put on (or taken off) the cable.</param>
        public RtsiDeviceSelectionDataItem(ISystemModelContent device, ISystemModelContent rtsiCable, bool isAttached, bool canAttach)
        {
            Device = device;
            RtsiCable = rtsiCable;
            _isAttached = isAttached;
            _canAttach = canAttach;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the device.</summary>
        public ISystemModelContent Device { get; }

        /// <summary>Gets the RTSI cable.</summary>
        public ISystemModelContent RtsiCable { get; }

        /// <summary>Gets the name the table shows for the device (its hardware alias).</summary>
        public string DeviceName => Device.GetDiscoveryContentHardwareAlias();

        /// <summary>Gets or sets whether the device is on the cable (the table's check box).</summary>
        public bool IsAttached
        {
            get { return _isAttached; }
            set { SetField(ref _isAttached, value, nameof(IsAttached)); }
        }

        /// <summary>Gets or sets whether the check box is enabled.</summary>
        public bool CanAttach
        {
            get { return _canAttach; }
            set { SetField(ref _canAttach, value, nameof(CanAttach)); }
        }

        /// <summary>Gets or sets whether a change of <see cref="IsAttached"/> is still being written to the device.</summary>
        public bool IsAttachPending { get; set; }

        /// <summary>
        /// Gets whether another row shows the same device on the same cable with the same state.
        /// </summary>
        /// <param name="other">The other row.</param>
        /// <param name="compareIsAttached">Whether <see cref="IsAttached"/> is compared too (not while a change is pending).</param>
        /// <returns>Whether the rows are equivalent.</returns>
        public bool IsEquivalentTo(RtsiDeviceSelectionDataItem other, bool compareIsAttached)
        {
            return other != null
                && Equals(Device, other.Device)
                && Equals(RtsiCable, other.RtsiCable)
                && CanAttach == other.CanAttach
                && (!compareIsAttached || IsAttached == other.IsAttached);
        }

        private void SetField(ref bool field, bool value, string propertyName)
        {
            if (field != value)
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
