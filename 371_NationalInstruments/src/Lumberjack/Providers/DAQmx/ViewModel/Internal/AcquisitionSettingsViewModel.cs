/*
 * Builds the configuration-pane content for acquisition timing: a two-column group pairing a value
 * editor with a units combo box for the slow, medium, fast and digital levels, then a separator
 * and a second two-column group with the same pair for the counter level. Every command is given
 * the same timing owner, which both carries the edits and decides, per level, which value editor
 * is shown. One column layout factory and one units combo box factory are reused across both
 * groups. The layout factory's margin is reassigned between the groups, so the analog group must
 * be added before the counter group.
 */
using System;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Shell;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Supplies custom command content; it holds no state beyond the timing owner passed in.
    /// </summary>
    internal class AcquisitionSettingsViewModel : ICreateCustomCommandContent
    {
        #region Constructor

        /// <summary>
        /// The timing owner is kept for the object's lifetime and handed to every value and units
        /// command built below.
        /// </summary>
        public AcquisitionSettingsViewModel(ITimingOwner timingOwner)
        {
            _timingOwner = timingOwner;
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public void CreateCustomCommandContent(ICommandPresentationContext context)
        {
            // All groups and commands added inside this block go into the main content shared by
            // all tabs.
            using (context.AddAllTabsMainContentBuilder())
            {
                // Analog group
                NColumnLayoutFactory analogColumnLayoutFactory = new NColumnLayoutFactory
                {
                    NumberOfColumns = 2,
                    ColumnSpacing = 10,
                    Margin = _topColumnLayoutMargin
                };

                // A single factory instance serves all five units combo boxes, so changing its
                // width or margin changes every one of them.
                ChoiceComboBoxFactory analogUnitsComboBoxFactory = new ChoiceComboBoxFactory
                {
                    CreateLabel = false,
                    Margin = _unitsComboBoxMargin,
                    Width = UnitsComboBoxWidth
                };

                // The outer group uses the two-column layout, so the two inner groups added inside
                // it fill its columns: values first, units second.
                using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), analogColumnLayoutFactory))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new PanelContentLayoutFactory
                    {                                                                                CreateLabel = false
                                                                                                }))
                    {
                        // The value rows run slow, medium, fast, digital. The units rows below use
                        // the same order so that each value sits beside its units.
                        context.Add(new SetSlowTimingValueCommand(_timingOwner), GetValueNumericFactory(SampleRateLevel.Slow));
                        context.Add(new SetMediumTimingValueCommand(_timingOwner), GetValueNumericFactory(SampleRateLevel.Medium));
                        context.Add(new SetFastTimingValueCommand(_timingOwner), GetValueNumericFactory(SampleRateLevel.Fast));
                        context.Add(new SetDigitalTimingValueCommand(_timingOwner), GetValueNumericFactory(SampleRateLevel.Digital));
                    }
                    using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new PanelContentLayoutFactory
                                                                                                       {
                                                                                                           CreateLabel = false
                                                                                                       }))
                    {
                        // The units commands are added as enum commands, so each one is shown
                        // through the shared combo box factory.
                        context.AddEnumCommand(new SetSlowTimingUnitsCommand(_timingOwner), analogUnitsComboBoxFactory);
                        context.AddEnumCommand(new SetMediumTimingUnitsCommand(_timingOwner), analogUnitsComboBoxFactory);
                        context.AddEnumCommand(new SetFastTimingUnitsCommand(_timingOwner), analogUnitsComboBoxFactory);
                        context.AddEnumCommand(new SetDigitalTimingUnitsCommand(_timingOwner), analogUnitsComboBoxFactory);
                    }
                }

                // Counter group
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem), SeparatorFactory.ForConfigurationPane);
                // The margin is switched from the top margin to the bottom margin before the
                // counter group is added, giving that group different spacing from the analog
                // group above it.
                analogColumnLayoutFactory.Margin = _bottomColumnLayoutMargin;
                using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), analogColumnLayoutFactory))
                {
                    using (
                        context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(),
                                         new PanelContentLayoutFactory
                                         {
                                             CreateLabel = false
                                         }))
                    {
                        // The counter group holds a single level, yet it keeps the same value and
                        // units column arrangement as the analog group.
                        context.Add(new SetCounterTimingValueCommand(_timingOwner), GetValueNumericFactory(SampleRateLevel.Counter));
                    }
                    using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new PanelContentLayoutFactory
                                                                                                       {
                                                                                                           CreateLabel = false
                                                                                                       }))
                    {
                        context.AddEnumCommand(new SetCounterTimingUnitsCommand(_timingOwner), analogUnitsComboBoxFactory);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the editor for one level's value. A numeric text box is returned when the owner
        /// reports that level's timing as available, and a plain text box otherwise. For example,
        /// if the digital level reports Available as false, its row shows a text box rather than a
        /// numeric entry.
        /// </summary>
        private ICommandVisualFactory GetValueNumericFactory(SampleRateLevel level)
        {
            // Both candidate factories are built on every call, and only one of them is returned.
            // Each is wrapped in an error factory and marked for the configuration pane.
            ICommandVisualFactory numericTextBox = new ErrorNumericTextBoxFactory(new NumericTextBoxFactory(SolvaNia.Double, null, null, false)
                                                                                   {
                                                                                       Width = ValueTextBoxWidth
                                                                                   })
            {
                IsForConfigurationPane = true
            };

            ICommandVisualFactory textBlock = new ErrorTextBoxFactory(new TextBoxFactory
                                                                          {
                                                                              Width = ValueTextBoxWidth
                                                                          })
            {
                IsForConfigurationPane = true
            };

            // Availability is read at the moment the content is created, so a change to Available
            // only shows up when the content is built again.
            return _timingOwner.GetTimingForLevel(level).Available ? numericTextBox : textBlock;
        }
        #endregion

        #region Fields
        private readonly ITimingOwner _timingOwner;
        #endregion

        #region Constants
        private static readonly SMThickness _unitsComboBoxMargin = new SMThickness(0, 21, 0, 3);
        private static readonly SMThickness _topColumnLayoutMargin = new SMThickness(10, 5, 10, 7);
        private static readonly SMThickness _bottomColumnLayoutMargin = new SMThickness(10, 3, 10, 7);
        /// <summary>
        /// Used by both the numeric and the plain text box, so a row keeps the same width whichever
        /// editor is chosen.
        /// </summary>
        private const double ValueTextBoxWidth = 217;
        private const double UnitsComboBoxWidth = 65;
        #endregion
    }
}
