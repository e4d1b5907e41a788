using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is a Boolean button with a rounded face. On mouse down the button face is translated on the Z axis.
    /// </summary>
    public class RoundButton : NIButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundButton"/> class.
        /// </summary>
        public RoundButton()
        {
            // Replaces the key set by the NIButton constructor, which runs first, so the round
            // style wins.
            DefaultStyleKey = typeof(RoundButton);
        }
    }
}
