using NationalInstruments.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Represents a digital pin's logic level state
    /// </summary>
    public class DigitalLogicLevelState
    {
        /// <summary>
        /// Constructs an instance of DigitalLogicLevelState
        /// </summary>
        /// <param name="name">The name of the property</param>
        /// <param name="value">The selector list representing the value of the state</param>
        public DigitalLogicLevelState(string name, SelectorList value)
        {
            // Both values are stored as given; null is not rejected here.
            Name = name;
            // The selector list is held by reference, so selection changes made through it show
            // through Value.
            Value = value;
        }

        /// <summary>
        /// The name of the property
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The selector list representing the value of the state
        /// </summary>
        public SelectorList Value { get; }
    }
}
