using System.Collections;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
    public class DAQmxDeviceProvider : ItemListProvider
    {
        string _currentDevice = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQmxDeviceProvider"></see> class.
        /// </summary>
        public DAQmxDeviceProvider()
        {
            // Devices runs a new driver query on every read, so it is queried twice here. With no
            // devices, the selection stays an empty string and the expression becomes "".
            if (Devices.Length > 0)
            {
                _currentDevice = Devices[0];
            }
        }

		/// <summary>
		/// Gets the names of the DAQmx devices.
		/// </summary>
		public static string[] Devices
		{
			get
			{
				// Nothing is cached. Each read queries again, so Values lists devices that were
				// added or removed after this provider was built.
				return QueryList.GetDeviceQuery().GetNames();
			}
		}

		/// <summary>
		/// Gets the C++ representation of the selected DAQmx device.
		/// </summary>
		public override string CppExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		/// <summary>
		/// Gets the C# representation of the selected DAQmx device.
		/// </summary>
		public override string CSharpExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		/// <summary>
		/// Gets the names of the DAQmx devices.
		/// </summary>
		public override ICollection Values
		{
			get
			{
				return Devices;
			}
		}

		/// <summary>
		/// Gets a value indicating that the DAQmx device names
		/// are exclusive, meaning values outside that list are not valid
		/// devices.
		/// </summary>
		public override bool ValuesExclusive
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets and sets the selected DAQmx device.
		/// </summary>
		public override object Value
		{
			get
			{
				return _currentDevice;
			}
			set
			{
				// Assigning null is ignored and keeps the previous selection. Any other object is
				// stored through ToString, even if it is not in Devices.
				if (value != null)
				{
					_currentDevice = value.ToString();
				}
			}
		}

		/// <summary>
		/// Gets the Visual Basic representation of the selected DAQmx device.
		/// </summary>
		public override string VisualBasicExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		// Creates the expression based off the current selection
		private string CreateExpression()
		{
            // Used for all three language expressions, so changing Config.ExpFormat changes the
            // C++, C# and Visual Basic output together.
            return string.Format(Config.ExpFormat, _currentDevice);
		}
    }
}
