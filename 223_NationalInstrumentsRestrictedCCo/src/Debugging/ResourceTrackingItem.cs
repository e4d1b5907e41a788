/*
 * Represents one tracked native resource row for display. It holds a category, an address, a name,
 * a source frame and range, and the owning debugger. All fields except BreakOnFree are fixed at
 * construction. Changing BreakOnFree raises PropertyChanged, and the shared data listens for that
 * event to forward the new state to the debugger.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    internal sealed class ResourceTrackingItem : INotifyPropertyChanged
    {
        private readonly string _category;
        private readonly UInt64 _address;
        private readonly string _name;
        private bool _breakOnFree;
        private readonly DebuggerResourceFrameMessage _frame;
        private readonly string _fileName;
        private readonly PositionRange _range;
        private readonly string _location;
        /// <summary>
        /// The owning debugger is kept so that break-on-free changes and debugger disposal can be
        /// matched back to this row.
        /// </summary>
        private readonly CCodeDebugger _debugger;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a concurrent unsubscribe cannot null it
            // between the check and the call.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        public string Category { get { return _category; } }
        public UInt64 Address { get { return _address; } }
        public string Name { get { return _name; } }
        public bool BreakOnFree
        {
            get { return _breakOnFree; }
            set
            {
                // An event is raised only on a real change, so setting the same value again does
                // not resend the state to the debugger.
                if (value != _breakOnFree)
                {
                    _breakOnFree = value;
                    OnPropertyChanged("BreakOnFree");
                }
            }
        }
        public DebuggerResourceFrameMessage Frame { get { return _frame; } }
        public string FileName { get { return _fileName; } }
        public PositionRange Range { get { return _range; } }
        public string Location { get { return _location; } }
        public CCodeDebugger Debugger { get { return _debugger; } }

        public ResourceTrackingItem(string category, UInt64 address, string name, bool breakOnFree, DebuggerResourceFrameMessage frame, string fileName, PositionRange range, CCodeDebugger debugger)
        {
            _category = category;
            _address = address;
            _name = name;
            _fileName = fileName;
            _range = range;
            _location = string.Empty;
            _breakOnFree = breakOnFree;
            _frame = frame;

            // Builds the displayed location text from the file name and the range.
            _location = fileName ?? string.Empty;
            var rangeString = string.Format(CultureInfo.InvariantCulture,
                "({0},{1}) - ({2},{3})", range.Start.DisplayLine, range.Start.DisplayColumn, range.End.DisplayLine, range.End.DisplayColumn);
            // With no file name, the location is just the range text.
            if (_location.IsEmpty())
            {
                _location = rangeString;
            }
            else
            {
                // With a file name, the two parts are joined; for example "main.c, (3,1) -
                // (3,10)".
                _location = _location + ", " + rangeString;
            }

            _debugger = debugger;
        }
    }
}
