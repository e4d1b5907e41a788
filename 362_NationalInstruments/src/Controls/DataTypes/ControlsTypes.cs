using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.DataTypes
{
    /// <summary>
    /// A container for LabVIEW types created by the controls team.
    /// </summary>
    public static class ControlsTypes
    {
        // In merge conflicts with the same type in the same location, this will cause the types to be merged and not duplicated in the same VI.
        private const string ColorTypeDefName = "Color.gtype";
        /// <summary>
        /// The typedef file names identify the types, so renaming them stops saved files from
        /// matching these types.
        /// </summary>
        private const string StatusIndicatorTypeDefName = "Status Indicator.gtype";

        /// <summary>
        /// Type of Color control
        /// </summary>
        public static readonly ValriTor Color = ValriTorExtensions.AddNamespaceName(
             ValriTorExtensions.MakeTypedef(PFTypes.UInt32, ColorTypeDefName, true), new QualifiedName(new[] { "NI", "G Core", "Color Picker" }));

        /// <summary>
        /// The enum values are stored by position, with "&lt;Blank&gt;" as 0 and "Pass" as 1, so
        /// new names must only be appended to keep saved values meaning the same.
        /// </summary>
        private static readonly ValriTor StatusIndicatorType = ValriTorExtensions.MakeEnumeration(PFTypes.UInt32, new string[] { LocalizationHelpers.NotLocalized("<Blank>"),
                                                                                           LocalizationHelpers.NotLocalized("Pass"),
                                                                                           LocalizationHelpers.NotLocalized("Fail"),
                                                                                           LocalizationHelpers.NotLocalized("Processing"),
                                                                                           LocalizationHelpers.NotLocalized("Warning"),
                                                                                           LocalizationHelpers.NotLocalized("Connected"),
                                                                                           LocalizationHelpers.NotLocalized("Disconnected")
                                                                                         });

        /// <summary>
        /// Type of the Status Indicator, the control of the Status Indicator.
        /// </summary>
        public static readonly ValriTor StatusIndicatorTypedef =
            ValriTorExtensions.AddNamespaceName(ValriTorExtensions.MakeTypedef(ControlsTypes.StatusIndicatorType, StatusIndicatorTypeDefName, false),
                                              new QualifiedName(new[] { "NI", "G Core", "User Interface" }));
    }
}
