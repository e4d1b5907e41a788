using System;
using NationalInstruments.PanelCommon.SourceModel;
using System.Windows.Controls;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A helper-class to convert a label model into a control.
    /// </summary>
    public class HtmlLabelXamlHelper : LabelXamlHelper
    {
        /// <summary>
        /// Gets the type of the control to be created.
        /// </summary>
        /// <returns>The control type.</returns>
        public override Type ControlType 
        {
            get
            {
                // Labels are shown as a plain WPF TextBlock.
                return typeof(TextBlock);
            }
        }
    }
}
