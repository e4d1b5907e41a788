/*
 * Provides the design-time commands for picture controls: horizontal and vertical scroll bar
 * visibility, zoom factor and the erase-first toggle. Each command pairs a can-execute handler
 * with an execute handler. The can-execute handler always returns true and copies the selection's
 * current value into the command parameter: Chosen for the choice commands and IsChecked for the
 * check box. The execute handler reads that parameter and writes the value to every selected
 * PictureControlModel in one named transaction. The zoom choices are built once and cached in a
 * static field. The two scroll bar commands each get their own parameter instance.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Defines commands that can be invoked by users.
    /// </summary>
    public static class PictureControlCommands
    {
        /// <summary>
        /// Gets the ICommandParameter for choosing the horizontal ScrollBar visibility. The vertical command has its own
        /// instance, so the Chosen value written by one can-execute handler is not seen by the other.
        /// </summary>
        public static readonly ICommandParameter ScrollBarCommandParameter = CreateScrollBarCommandParameter();

        /// <summary>
        /// Returns a new instance on each call, so each scroll bar command owns its parameter. Only
        /// Hidden and Auto are offered.
        /// </summary>
        private static ICommandParameter CreateScrollBarCommandParameter()
        {
            return new ChoiceCommandParameter()
            {
                Choices = new ChoiceCommandParameterChoice[]
                {
                    new ChoiceCommandParameterChoice(ScrollBarVisibility.Hidden, null, LocalizedStrings.PictureControlCommands_ScrollBarVisibilityHiddenName),
                    new ChoiceCommandParameterChoice(ScrollBarVisibility.Auto, null, LocalizedStrings.PictureControlCommands_ScrollBarVisibilityAutoName),
                }
            };
        }

        /// <summary>
        /// Gets the Horizontal ScrollBarVisibility Command.
        /// </summary>
        public static readonly ICommandEx HorizontalScrollBarVisibilityCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(HandleSetHorizontalScrollBarVisibility, HandleCanSetHorizontalScrollBarVisibility)
            {
                LabelTitle = LocalizedStrings.PictureControlCommands_HorizontalScrollBarVisibilityCommandName,
                UniqueId = "NI.PictureControlCommands:HorizontalScrollBarVisibilityCommand"
            },
            ScrollBarCommandParameter);

        /// <summary>
        /// The chosen value is a WPF ScrollBarVisibility. ScrollBarVisibilityHelper maps it to the
        /// model's own visibility type before each selected model is updated. A null Chosen makes
        /// the unboxing throw.
        /// </summary>
        private static void HandleSetHorizontalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParam = (ChoiceCommandParameter)parameter;
            var visibility = (ScrollBarVisibility)choiceParam.Chosen;

            selection.GetSelectedModels<PictureControlModel>().TransactOnElements("Set Horizontal ScrollBar Visibility",
                model => model.HorizontalScrollBarVisibility = ScrollBarVisibilityHelper.GetSMScrollBarVisibility(visibility));
        }

        /// <summary>
        /// Always enabled. Chosen mirrors the HorizontalScrollBarVisibility the selected models
        /// report through GetSelectedValue.
        /// </summary>
        private static bool HandleCanSetHorizontalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = selection.GetSelectedValue((PictureControlModel model) => model.HorizontalScrollBarVisibility);
            return true;
        }

        /// <summary>
        /// Gets the Vertical ScrollBarVisibility Command.
        /// </summary>
        public static readonly ICommandEx VerticalScrollBarVisibilityCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(HandleSetVerticalScrollBarVisibility, HandleCanSetVerticalScrollBarVisibility)
            {
                LabelTitle = LocalizedStrings.PictureControlCommands_VerticalScrollBarVisibilityCommandName,
                UniqueId = "NI.PictureControlCommands:VerticalScrollBarVisibilityCommand"
            },
            CreateScrollBarCommandParameter());

        /// <summary>
        /// Same flow as the horizontal handler, but it writes VerticalScrollBarVisibility under its
        /// own transaction name.
        /// </summary>
        private static void HandleSetVerticalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParam = (ChoiceCommandParameter)parameter;
            var visibility = (ScrollBarVisibility)choiceParam.Chosen;
            selection.GetSelectedModels<PictureControlModel>().TransactOnElements("Set Vertical ScrollBar Visibility",
                model => model.VerticalScrollBarVisibility = ScrollBarVisibilityHelper.GetSMScrollBarVisibility(visibility));
        }

        /// <summary>
        /// Writes into the vertical command's own parameter, so the horizontal command's Chosen
        /// value is not disturbed.
        /// </summary>
        private static bool HandleCanSetVerticalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = selection.GetSelectedValue((PictureControlModel model) => model.VerticalScrollBarVisibility);
            return true;
        }

        /// <summary>
        /// Holds the zoom choices. It stays null until GetZoomValueChoices first runs and is then
        /// reused.
        /// </summary>
        private static IEnumerable<ChoiceCommandParameterChoice> _zoomValueChoices;
        private static IEnumerable<ChoiceCommandParameterChoice> GetZoomValueChoices()
        {
            // The first call builds the list and later calls return the same cached list.
            if (_zoomValueChoices == null)
            {
                var choices = new List<ChoiceCommandParameterChoice>();
                // The values are percentages stored as doubles. Each label is the value formatted
                // with the current culture plus a percent sign, for example 33 becomes "33%" and
                // 1000 becomes "1000%".
                new double[] { 25d, 33d, 50d, 67d, 75d, 100d, 125d, 150d, 200d, 250d, 500d, 750d, 1000d }.ForEach(
                    zoomValue =>
                    {
                        choices.Add(new ChoiceCommandParameterChoice(zoomValue, null, zoomValue.ToString(CultureInfo.CurrentCulture) + "%"));
                    });

                _zoomValueChoices = choices;
            }

            return _zoomValueChoices;
        }

        /// <summary>
        /// Gets the ICommandParameter for choosing ZoomFactor.
        /// </summary>
        public static readonly ICommandParameter ZoomFactorCommandParameter = new ChoiceCommandParameter()
        {
            Choices = GetZoomValueChoices()
        };

        /// <summary>
        /// Gets the ZoomFactorCommand.
        /// </summary>
        public static readonly ICommandEx ZoomFactorCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(SetZoomFactor, CanSetZoomFactor)
            {
                UniqueId = "NI.PictureControlCommands:ZoomFactorCommand",
                UIType = "comboBox",
                LabelTitle = LocalizedStrings.PictureControlCommands_ZoomFactorCommandName
            }, ZoomFactorCommandParameter);

        /// <summary>
        /// The selection is filtered to picture control view models before reading, so other
        /// selected items do not affect the ZoomFactor shown.
        /// </summary>
        private static bool CanSetZoomFactor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = selection.OfType<PictureControlViewModel>().GetSelectedValue((PictureControlModel model) => model.ZoomFactor);
            return true;
        }

        private static void SetZoomFactor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParam = (ChoiceCommandParameter)parameter;
            // In a combo box the chosen value must be one of the double choices; null or another
            // type makes the unboxing throw.
            var zoomValue = (double)choiceParam.Chosen;

            // Every selected picture control gets the same zoom factor in one transaction.
            selection.GetSelectedModels<PictureControlModel>().TransactOnElements("Set Zoom Factor",
                controlModel => controlModel.ZoomFactor = zoomValue);
        }

        /// <summary>
        /// Gets the EraseFirstCommand.
        /// </summary>
        public static readonly ICommandEx EraseFirstCommand =
                   new ShellSelectionRelayCommand(SetEraseFirst, CanSetEraseFirst)
                   {
                       UniqueId = "NI.PictureControlCommands:EraseFirstCommand",
                       LabelTitle = LocalizedStrings.PictureControlCommands_EraseFirstCommandName,
                       UIType = "checkBox"
                   };

        /// <summary>
        /// This command is not wrapped with a choice parameter, so the parameter the shell passes
        /// must implement ICheckableCommandParameter for the cast to succeed. IsChecked takes the
        /// EraseFirst value read through GetSelectedValue.
        /// </summary>
        private static bool CanSetEraseFirst(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = selection.GetSelectedValue((PictureControlModel model) => model.EraseFirst);
            return true;
        }

        /// <summary>
        /// Toggles EraseFirst. The current state is read from the selected models and every model
        /// is set to its opposite, for example all true becomes all false.
        /// </summary>
        private static void SetEraseFirst(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedModels = selection.GetSelectedModels<PictureControlModel>();
            // With no picture controls selected, nothing is read and no transaction is opened.
            if (selectedModels.Any())
            {
                // A null result from the helper counts as unchecked, so in that case every model
                // ends up with EraseFirst set to true.
                var setChecked = CommandHelpers.GetCheckedState(selectedModels, model => model.EraseFirst) ?? false;

                selectedModels.TransactOnElements("Set Erase First", model => model.EraseFirst = !setChecked);
            }
        }
    }
}
