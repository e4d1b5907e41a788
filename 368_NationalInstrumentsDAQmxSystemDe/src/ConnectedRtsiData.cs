using System.ComponentModel;
using System.Windows.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    // Written new (declared in no part): what ConnectedRtsiCommands puts in the connected RTSI cable control's data
    // context (the cable's name, the module it is shown for, the command that finds the cable on the diagram).

    /// <summary>
    /// The data of the connected RTSI cable control (<see cref="ConnectedRtsiControl"/>).
    /// </summary>
    internal sealed class ConnectedRtsiData : INotifyPropertyChanged
    {
        private string _cableName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedRtsiData"/> class.
        /// </summary>
        /// <param name="cableName">The name of the RTSI cable the module is on.</param>
        /// <param name="findCableCommand">The command that finds the cable (its parameter is this data).</param>
        public ConnectedRtsiData(string cableName, ICommand findCableCommand)
        {
            _cableName = cableName;
            FindCableCommand = findCableCommand;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets the name of the RTSI cable.</summary>
        public string CableName
        {
            get { return _cableName; }
            set
            {
                if (_cableName != value)
                {
                    _cableName = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CableName)));
                }
            }
        }

        /// <summary>Gets or sets the module the control is shown for.</summary>
        public ISystemModelContent Module { get; set; }

        /// <summary>Gets the command that finds the cable on the diagram.</summary>
        public ICommand FindCableCommand { get; }
    }
}
