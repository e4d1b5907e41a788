using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.CalibrationToolbar;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Design;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{

    /// <summary>
    /// Supplies the shunt calibration toolbar content. A single shared instance serves every
    /// toolbar, so any state it keeps is shared too.
    /// </summary>
    internal sealed class ShuntCalibrationToolBarCommandStrategy : ICalibrationToolBarCommandStrategy
    {
        /// <summary>
        /// Stays null until the content is first built; RefreshCommandContent checks for that. Each
        /// build replaces it, so only the most recently built status command is refreshed.
        /// </summary>
        private ShuntCalibrationStatusCommand _shuntCalibrationStatusCommand = null;

        public static ShuntCalibrationToolBarCommandStrategy Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to get this strategy.
        /// </summary>
        private ShuntCalibrationToolBarCommandStrategy()
        {
        }

        /// <summary>
        /// Populates a command presentation context with the commands that will appear in a calibration
        /// toolbar's associated ribbon when it is open.
        /// </summary>
        /// <param name="context">The command presentation context to populate.</param>
        /// <param name="host">The composition host to use when creating the commands.</param>
        public void CreateCommandContentForCalibrationToolBar(ICommandPresentationContext context, ICompositionHost host)
        {
            using (CalibrationToolBarContentBuilderHelpers.AddCalibrationToolBarContent(context))
            {
                //Left
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    context.Add(new CalibrationToolBarLabelCommand(), CalibrationToolBarLabelCommand.GetVisualFactory(LocalizedStrings.ShuntCalibrate_ToolBarLabel));                    
                    
                    context.Add(new SetShuntCalibrationSourceCommand(), ToolBarChoiceComboBoxFactory.ForToolBar);

                    context.Add(new SetShuntCalibrationLocationCommand(), ToolBarChoiceComboBoxFactory.ForToolBar);

                    context.Add(new SetShuntCalibrationResistanceCommand(), SetShuntCalibrationResistanceCommand.VisualFactory);

                    context.Add(new CalibrationToolBarCalculateShuntCommand(), ToolBarTextButtonFactory.ForToolBar);

                    context.Add(new CalibrationToolBarApplyShuntCommand(), ToolBarTextButtonFactory.ForToolBar);

                    // Kept in a field so RefreshCommandContent can reach this same instance later.
                    _shuntCalibrationStatusCommand = new ShuntCalibrationStatusCommand(host);
                    context.Add(_shuntCalibrationStatusCommand, ImageAndTextVisualFactory.ForToolBar);
                }

                //Right
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    context.Add(new ShuntCalibrationMoreInformationCommand(), new HyperlinkButtonFactory());

                    context.Add(new CloseCalibrationToolBarCommand());
                }
            }            
        }
          
        /// <summary>
        /// Gets the property names which cause RefreshCommandContent to be called when the ViewModel raises a property change for that property.
        /// </summary>
        public IReadOnlyCollection<string> PropertiesCausingRefresh
        {
            get
            {
                // These names must match the properties the view model raises. nameof keeps them
                // in step if those properties are renamed. A new array is returned on each read.
                return new[] { nameof(Model.Sensor.BridgeSensorModel.CalculatedShuntGain), nameof(Core.ProcessingElementManagerFramework.BaseIOChannelViewModel.Configured)};
            }
        }

        /// <summary>
        /// Refreshes the command content when the channel calibration checker identifies data has been
        /// changed which impacts its commands.
        /// </summary>
        public void RefreshCommandContent()
        {
            // Sharing this command with the default command presentation context allows it to work on the editor and associate tabs. For this command
            // to work on these, it must also be updated or refreshed when the channel calibration changes.
            _shuntCalibrationStatusCommand?.Refresh();
        }

        /// <summary>
        /// The default Lazy mode creates the instance only once, even when Instance is first read
        /// from several threads at the same time.
        /// </summary>
        private static readonly Lazy<ShuntCalibrationToolBarCommandStrategy> _instance = new Lazy<ShuntCalibrationToolBarCommandStrategy>(() => new ShuntCalibrationToolBarCommandStrategy());

    }
}
