using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how <see cref="BitSwitch"/> controls are given labels.
    /// </summary>
    public enum BitLabelModeOption
    {
        /// <summary>
        /// The control has no label.
        /// </summary>
        None,
        
        /// <summary>
        /// The control is labeled by its <see cref="BitSwitch.BitPosition"/>.
        /// </summary>
        BitPosition,
        
        /// <summary>
        /// The control is labeled by the hexadecimal representation of its value.
        /// </summary>
        BitValueHex,
        
        /// <summary>
        /// The control is labeled by the base-10 representation of its value.
        /// </summary>
        BitValueDecimal, 
        
        /// <summary>
        /// The control is given a custom label.
        /// </summary>
        Custom
    }
}
