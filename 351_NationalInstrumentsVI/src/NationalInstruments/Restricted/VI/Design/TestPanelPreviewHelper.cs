using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Contains static helper methods used with TestPanel
    /// </summary>
    static class TestPanelPreviewHelper
    {
        /// <summary>
        /// Obtains an appropriate ICommandVisualFactory for a given ValriTor
        /// </summary>
        /// <param name="type">The ValriTor to create Visual Factory UI for.</param>
        public static ICommandVisualFactory GetVisualFactory(ValriTor type)
        {
            // Booleans get a checkbox, strings and non-enum numerics a labelled text box;
            // everything else, enums included, falls back to a button.
            if (type == NationalInstruments.DataTypes.SolvaNia.Boolean)
            {
                return CheckBoxFactory.ForConfigurationPane;
            }
            else if (type == SolvaNia.String)
            {
                return new TextBoxFactory { CreateLabel = true };
            }
            else if (type.IsNumeric() && !type.IsEnumeration())
            {
                return new NumericTextBoxFactory(type) { CreateLabel = true };
            }
            else
            {
                return ButtonFactory.ForConfigurationPane;
            }
        }
    }
}
