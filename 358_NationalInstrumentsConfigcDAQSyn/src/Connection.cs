/*
 * Holds one sync connection as an input terminal and an output terminal (strings of the form
 * module/port) plus a status. It raises PropertyChanged so bound views refresh. The constructor
 * chooses the input end from a terminal's suffix. ModuleA/ModuleB and PortA/PortB split the
 * terminals at their last slash. The static comparers treat a connection as undirected, and
 * ConnectionList and Model rely on that for their lookups.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.Config.cDAQSync
{
	public class Connection : INotifyPropertyChanged
	{
		private string _inputConnection;
		private string _outputConnection;
		private ConnectionStatus _status;
		
		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Only connectionA's suffix is checked: if it ends in "/port0" it becomes the input,
		/// otherwise connectionB is taken as the input whatever its own suffix. Example:
		/// ("Mod1/port1", "Mod2/port0") gives input "Mod2/port0" and output "Mod1/port1".
		/// </summary>
		public Connection(string connectionA, string connectionB)
		{
			var portDirection = GetConnectionDirectionFromString(connectionA);
			if (portDirection == PortDirection.Input)
			{
				_inputConnection = connectionA;
				_outputConnection = connectionB;				
			}
			else
			{
				_inputConnection = connectionB;
				_outputConnection = connectionA;
			}
		}
		
		public Connection(string connectionA, string connectionB, ConnectionStatus status) : this(connectionA, connectionB)
		{
			this._status = status;
		}
		
		/// <summary>
		/// Compares the text from the last slash onward, slash included, with "/port0" using
		/// ordinal, case-sensitive equality; the string must contain a slash.
		/// </summary>
		private PortDirection GetConnectionDirectionFromString(string portString)
		{
		    const string inputPortSuffix = "/port0";
		    var lastIndexOf = portString.LastIndexOf("/", StringComparison.Ordinal);
		    var portSuffix = portString.Substring(lastIndexOf);
            return portSuffix == inputPortSuffix ? PortDirection.Input : PortDirection.Output;
		}
	
		public string InputConnection
		{
			get { return _inputConnection; }
            set
            {
                _inputConnection = value;
                RaisePropertyChanged("InputConnection");
                // InputDataGridConnection is computed from this value, so its binding needs its
                // own notification to refresh.
                RaisePropertyChanged("InputDataGridConnection");
            }
		}
		
		public string OutputConnection
		{
			get { return _outputConnection; }
            set
            {
                _outputConnection = value;
                RaisePropertyChanged("OutputConnection");
                // The grid wrapper is derived from this value, so it is notified too.
                RaisePropertyChanged("OutputDataGridConnection");
            }
		}

        /// <summary>
        /// Returns a new wrapper on each read, so the grid sorts this column with the wrapper's
        /// comparison rather than plain string order.
        /// </summary>
        public DataGridSortableConnectionPort InputDataGridConnection
        {
            get { return new DataGridSortableConnectionPort(InputConnection); }
        }

        public DataGridSortableConnectionPort OutputDataGridConnection
        {
            get { return new DataGridSortableConnectionPort(OutputConnection); }
        }

		public ConnectionStatus Status
		{
			get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
		}
		
		/// <summary>
		/// True when both ends match directly or crosswise, so A→B equals B→A; string comparison
		/// here is ordinal and case-sensitive.
		/// </summary>
		public static bool AreConnectionsEqual(Connection connection1, Connection connection2)
		{
			return ((connection1.InputConnection == connection2.InputConnection) && (connection1.OutputConnection == connection2.OutputConnection)) ||
					((connection1.InputConnection == connection2.OutputConnection) && (connection1.OutputConnection == connection2.InputConnection));
		}
		
		public static bool AreConnectionsBetweenSameModules(Connection connection1, Connection connection2)
		{
			return ((connection1.ModuleA == connection2.ModuleA) && (connection1.ModuleB == connection2.ModuleB)) ||
					((connection1.ModuleA == connection2.ModuleB) && (connection1.ModuleB == connection2.ModuleA));
		}
		
		/// <summary>
		/// Everything before the last slash of the input terminal, e.g. "cDAQ1Mod2/port0" gives
		/// "cDAQ1Mod2"; ModuleB does the same for the output.
		/// </summary>
		public string ModuleA
		{
			get { return this.InputConnection.Substring(0, InputConnection.LastIndexOf("/", StringComparison.Ordinal)); }
		}
		
		public string ModuleB
		{
			get { return this.OutputConnection.Substring(0, OutputConnection.LastIndexOf("/", StringComparison.Ordinal)); }
		}
		
		/// <summary>
		/// Parses only the final character of the input terminal: "Mod1/port1" gives 1, and a
		/// non-digit final character gives 0.
		/// </summary>
		public uint PortA
		{
		    get
		    {
		        var portNum = this.InputConnection.Substring(InputConnection.Length - 1);
		        uint portNumber;
		        var success = uint.TryParse(portNum, out portNumber);
		        return success ? portNumber : 0;
            }
            
		}
		
		public uint PortB
		{
            get
            {
                var portNum = this.OutputConnection.Substring(OutputConnection.Length - 1);
                uint portNumber;
                var success = uint.TryParse(portNum, out portNumber);
                return success ? portNumber : 0;
            }
            
		}
	}
}
