using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Heap;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining
{
    /// <summary>
    /// Describes one terminal of the temporary node used for inlining, with a fixed name, direction
    /// and index instead of ones read from a connector pane.
    /// </summary>
    internal class PropertyItemInliningTerminalInfo : InliningTerminalInfo
    {
        #region Fields

        /// <summary>
        /// One shared signal object serves as the default owner for every instance; setting
        /// OwnerSignal to null on one instance detaches only that instance.
        /// </summary>
        private static Signal _dummySignal = new Signal();
        private Direction _direction;
        private string _name;

        #endregion

        #region Construction

        public PropertyItemInliningTerminalInfo(Terminal terminal, int index, Direction direction, string name) 
            : base(terminal, index)
        {
            _direction = direction;
            _name = name;

            // Terminals start out bound to the shared dummy signal, and callers clear it when a
            // terminal should count as unwired.
            OwnerSignal = _dummySignal;
        }

        #endregion

        #region InliningTerminalInfo Overrides

        internal override string TerminalName
        {
            get 
            { 
                return _name; 
            }
        }

        internal override Direction Direction
        {
            get 
            { 
                return _direction; 
            }
        }

        internal override bool IsValid
        {
            get
            {
                // StrictVIs used for property nodes are slim (no connector pane and etc.), so all terminals are always valid in the VI.
                return true;
            }
        }

        /// <summary>
        /// Returns the signal of the inlining terminal. This is expected to be <c>null</c> or a dummy value for 
        /// property terminals.
        /// </summary>
        internal override Signal OwnerSignal { get; set; }

        #endregion
    }
}
