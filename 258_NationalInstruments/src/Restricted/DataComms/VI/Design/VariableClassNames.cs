/*
 * Gathers the display names for the variable class choices in the variable right rail, each read
 * from LocalizedStrings when the static fields are initialized.
 */
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// The fields are static readonly rather than const, so each value is fixed on the class's
    /// first use and does not change afterwards.
    /// </summary>
    internal static class VariableClassNames
		{
            // NOTE LabelFilters LOOK FOR CLASSNAME IN LABEL. CHANGING THESE STRINGS WILL BREAK FILTERS!!!!!!
            internal static readonly string VariableObject = LocalizedStrings.VariableRailClassSelection_VariableObject;
            /// <summary>
            /// Each kind comes in three roles (variable, container and engine), with a general, PSP
            /// and IO form for each role.
            /// </summary>
            internal static readonly string Variable = LocalizedStrings.VariableRailClassSelection_Variable;
            internal static readonly string PSPVariable = LocalizedStrings.VariableRailClassSelection_PSPVariable;
            internal static readonly string IOVariable = LocalizedStrings.VariableRailClassSelection_IOVariable;
            internal static readonly string VariableContainer = LocalizedStrings.VariableRailClassSelection_VariableContainer;
            internal static readonly string PSPVariableContainer = LocalizedStrings.VariableRailClassSelection_PSPVariableContainer;
            internal static readonly string IOVariableContainer = LocalizedStrings.VariableRailClassSelection_IOVariableContainer;
            internal static readonly string VariableEngine = LocalizedStrings.VariableRailClassSelection_VariableEngine;
            internal static readonly string PSPVariableEngine = LocalizedStrings.VariableRailClassSelection_PSPVariableEngine;
            internal static readonly string IOVariableEngine = LocalizedStrings.VariableRailClassSelection_IOVariableEngine;
        }
}
