using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class that holds information about the mouse.
    /// </summary>
    public class MousePositionInfo
    {
        /// <summary>
        /// Construct a MousePositionInfo with the given position.
        /// </summary>
        /// <param name="position">Position of the mouse.</param>
        public MousePositionInfo(UIPosition position)
        {
            // The constructor always overwrites the field initializer, so a caller must pass
            // InvalidPosition explicitly to mean no position.
            _position = position;
        }

        /// <summary>
        /// Property representing the position of the mouse.
        /// </summary>
        public UIPosition Position
        {
            get
            {
                return _position;
            }
        }

        UIPosition _position = UIPosition.InvalidPosition;
    }
}
