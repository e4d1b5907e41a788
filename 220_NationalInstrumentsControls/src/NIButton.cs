using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// NIButton is a simple button that can be data bound to a Boolean object and has states of on and off. If Latch is true then the value is toggled when the button is pressed. If Latch is false, then Value is set to true when the button is pressed but not released and Value is false when a button is released.
    /// </summary>
    public class NIButton : BooleanButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NIButton"/> class.
        /// </summary>
        public NIButton()
        {
            // Setting the key to this exact type makes the control pick up the NIButton default
            // style; a subclass that skips its own assignment inherits this look instead.
            DefaultStyleKey = typeof(NIButton);
        }
    }
}
