/*
 * Describes a plain data table control type for a button selector, giving its display name,
 * selector image and weight.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.ContextHelp;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public sealed class SimplePlainDataTableControlType : SimpleControlType<SimplePlainDataTableControl>, ISimpleControlButtonSelectorsType
    {
        /// <summary>
        /// Name and image path are fixed, so every instance shows the same label and the same
        /// selector icon.
        /// </summary>
        public SimplePlainDataTableControlType()
        {
            Name = "Plain Data Table";
            SelectorImagePath = "Resources/simple-control-data-table.png";
        }

        /// <summary>
        /// Explicit implementation that only returns the inherited Weight, so the selector sees the
        /// same value as the base type.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get
            {
                return Weight;
            }
        }
    }
}
