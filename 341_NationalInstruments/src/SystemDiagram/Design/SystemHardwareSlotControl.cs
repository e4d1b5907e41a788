/*
 * A sealed diagram control that adds no members of its own; its only behavior is giving WPF a
 * default style key of its own type, so its look comes from a theme style.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Control for the slot of a chassis that has a card.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "renaming")]
    internal sealed class SystemHardwareSlotControl : SystemHardwareItemDiagramControl
    {
        /// <summary>
        /// Initializes the <see cref="SystemHardwareSlotControl"/> class.
        /// </summary>
        static SystemHardwareSlotControl()
        {
            // Overriding the metadata makes WPF look up the theme style keyed by this type rather
            // than the one it would inherit from the base control; without it this control would
            // render with the base template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SystemHardwareSlotControl), new FrameworkPropertyMetadata(typeof(SystemHardwareSlotControl)));
        }
    }
}
