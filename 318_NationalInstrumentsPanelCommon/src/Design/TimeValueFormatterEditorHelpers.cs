using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    ///  Provides methods to add commands to the VD time value formatter editor.
    /// </summary>
    public static class TimeValueFormatterEditorHelpers
    {
        /// <summary>
        ///  Adds commands for editing the time value formatter to the given presentation context.
        /// </summary>
        ///  <param name="context">The context to build the UI into.</param>
        ///  <param name="command">The command whose parameter is being edited.</param>
        public static void AddTimeValueFormatEditor
            (this NationalInstruments.Core.ICommandPresentationContext context, EditTimeValueFormatterCommand command)
        {
            using (context.AddGroup(command, TimeValueFormatterEditorLayoutFactory.ForConfigurationPane))
            {
                // Commands are added in display order, so each format choice appears right after
                // the checkbox that turns its part of the format on.
                context.Add(TimeValueFormatterEditorViewModel.IncludeDateCommand, CheckBoxFactory.ForConfigurationPane);
                context.Add(TimeValueFormatterEditorViewModel.DateFormatCommand);
                context.Add(TimeValueFormatterEditorViewModel.YearDigitsCommand);
                context.Add(TimeValueFormatterEditorViewModel.IncludeTimeCommand, CheckBoxFactory.ForConfigurationPane);
                context.Add(TimeValueFormatterEditorViewModel.TimeFormatCommand);
                // The 0 to 7 range matches the one to seven 'f' characters the parser accepts for
                // fractional seconds; zero means no fraction is written.
                context.Add(TimeValueFormatterEditorViewModel.FractionalSecondsCommand, new NumericTextBoxFactory(SolvaNia.Int32, new Controls.Range<int>(0, 7)));
                context.Add(TimeValueFormatterEditorViewModel.ClockCommand);
            }
        }
    }
}
