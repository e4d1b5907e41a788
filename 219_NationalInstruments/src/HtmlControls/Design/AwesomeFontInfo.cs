using System;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>Represents information about an Awesome Font symbol</summary>
    public class AwesomeFontInfo
    {
        /// <summary>Constructor</summary>
        /// <param name="value">Encoded icon value</param>
        /// <param name="label">Label</param>
        /// <param name="permitted">Flags of this icon is visible to user by default</param>
        public AwesomeFontInfo(int value, string label, bool permitted)
        {
            // No checks are made, so any int value and a null label are stored as given; the
            // private setters keep all three fixed after construction.
            Value = value;
            Label = label;
            Permitted = permitted;
        }

        /// <summary>Gets encoded icons value</summary>
        public int Value { get; private set; }

        /// <summary>Icon label</summary>
        public string Label { get; private set; }

        /// <summary>Icon visibility state in the palette</summary>
        public bool Permitted { get; private set; }
    }
}
