/*
 * Defines two panel-theme shell commands: a labelled group command and a combo-box command whose
 * handlers read and write a panel's ThemeName. Both handlers take the ControlPanelModel from the
 * command parameter's services and do nothing unless the parameter is a ChoiceCommandParameter.
 * The update handler fills the choice list once and copies the current theme into the selection.
 * The execute handler writes the chosen value back inside a user transaction.
 */
namespace NationalInstruments.PanelCommon.Design
{
    #region using directives
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.PanelCommon.Resources;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;

    #endregion

    /// <summary>
    /// Class that holds panel designer commands.
    /// </summary>
    public static class PanelDesignCommands
    {
        /// <summary>
        /// Current panel is required as a CommandParameter to run this function.
        /// </summary>
        private static void OnChoosePanelTheme(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
            // FirstOrDefault yields null when the parameter offers no panel model, and the guard
            // below treats that the same as a parameter of the wrong type.
            ControlPanelModel panelModel = parameter.QueryService<ControlPanelModel>().FirstOrDefault();
            if (choiceParameter != null && panelModel != null)
            {
                // The theme is set inside a user-purpose transaction, which is committed before
                // the using block disposes it, so the change is recorded as one named step in the
                // panel's transaction manager.
                using (var transaction = panelModel.TransactionManager.BeginTransaction("Set Panel Theme", TransactionPurpose.User))
                {
                    // The cast expects Chosen to hold a string, such as the empty string of the
                    // Default entry or one of the control design names supplied by the update
                    // handler.
                    panelModel.ThemeName = (string)choiceParameter.Chosen;
                    transaction.Commit();
                }
            }
        }

        private static bool OnUpdateChoosePanelTheme(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
            ControlPanelModel panelModel = parameter.QueryService<ControlPanelModel>().FirstOrDefault();
            if (choiceParameter != null && panelModel != null)
            {
                // Choices are built only while the list is null or empty, so once filled it is
                // kept as is, and design names that appear later are not added on later updates.
                if (choiceParameter.Choices == null || !choiceParameter.Choices.Any())
                {
                    // The first entry has an empty-string value labelled Default. It comes ahead
                    // of one entry per design name, whose value and label are both that name.
                    var choices = new List<ChoiceCommandParameterChoice>
                    {
                        new ChoiceCommandParameterChoice(string.Empty, PlatformImage.NullImage, "Default")
                    };

                    // We use GetAllControlDesignNames instead of GetPanelControlComponentNames so that the
                    // command parameter is initialized consistently (regardless of what document is in focus
                    // at application launch).
                    var controlDesignManager = host.GetSharedExportedValue<ControlDesignManager>();
                    foreach (var controlName in controlDesignManager.GetAllControlDesignNames())
                    {
                        choices.Add(new ChoiceCommandParameterChoice(controlName, PlatformImage.NullImage, controlName));
                    }

                    choiceParameter.Choices = choices;
                }

                // This runs on every update, even when the list already existed, so the shown
                // selection follows the panel's current ThemeName.
                choiceParameter.Chosen = panelModel.ThemeName;
                return true;
            }

            // False is reported when the parameter is not a choice parameter or no panel model is
            // available.
            return false;
        }


        #region Theme Commands

        /// <summary>
        /// Panel Theme command category command.
        /// </summary>
        public static readonly ICommandEx PanelThemeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.PanelThemeCommands_PanelThemeGroupCommandName
        };

        /// <summary>
        /// Panel Theme command to be placed inside PanelThemeGroupCommand.
        /// </summary>
        public static readonly ICommandEx ChoosePanelCommand = new ShellRelayCommand(OnChoosePanelTheme, OnUpdateChoosePanelTheme)
        {
            LabelTitle = LocalizedStrings.PanelThemeCommands_ChoosePanelCommandName,
            UIType = "comboBox"
        };
        #endregion
    }
}
