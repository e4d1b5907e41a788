using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Class for html styling commands.
    /// </summary>
    public static class HtmlStylingCommands
    {
        #region Html Styling Commands To Support Css
        /// <summary>
        /// Label command for the custom class attributes
        /// </summary>
        public static readonly ICommandEx HtmlClassAttributeLabelCommand;
        /// <summary>
        /// Command to set custom class attributes
        /// </summary>
        public static readonly ICommandEx HtmlClassAttributeCommand;

        static HtmlStylingCommands()
        {
            // This label command has no execute or can-execute handler. It only places the label
            // beside the value text box.
            HtmlClassAttributeLabelCommand = new ShellSelectionRelayCommand(null, null)
            {
                UniqueId = "NI.HtmlControls:HtmlClassAttributeLabelCommand",
                Weight = 0.1d,
                UIType = "textBox"
            };
            HtmlClassAttributeCommand = new ShellSelectionRelayCommand(OnExecuteCustomClassesChange, CanExecuteCustomClasses)
            {
                UniqueId = "NI.HtmlControls:HtmlClassAttributeCommand",
                Weight = 0.1d,
                UIType = "textBox"
            };
        }

        /// <summary>
        /// This always returns true, but it also refreshes the text box from the selection on each
        /// query. It requires a TextCommandParameter and at least one selected VisualModel, or the
        /// cast or First throws.
        /// </summary>
        private static bool CanExecuteCustomClasses(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter textCommandParameter = (TextCommandParameter)parameter;
            var models = selection.GetSelectedModels<VisualModel>();
            textCommandParameter.Text = CompareAndSetCustomClassesForSelectedModels(models.ToList());
            return true;
        }


        /// <summary>
        /// Called when the class name list change.
        /// </summary>
        /// <param name="parameter">- parameter passed in by command.</param>
        /// <param name="selection">- selection from shell.</param>
        /// <param name="host">- the composition host which this command run under.</param>
        /// <param name="site">The document editing site for the editor that is invoking this command</param>
        private static void OnExecuteCustomClassesChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The transaction comes from the first model's manager, so every selected model is
            // edited in that one transaction. An empty selection makes First throw.
            var models = selection.GetSelectedModels<VisualModel>();
            IEnumerable<string> allClassAttributes = (parameter as TextCommandParameter).Text.GetNormalizedClassAttributes();

            // We need to start a transaction to update the custom css property
            using (var transaction = models.First().TransactionManager.BeginTransaction("Set custom classes for selected models", TransactionPurpose.User))
            {
                List<string> customClasses = new List<string>();
                foreach (var css in allClassAttributes)
                {
                    customClasses.Add(css);
                }
                // The whole class list of each selected model is replaced, not merged.
                models.SetHtmlBehaviorProperty(htmlBehavior => htmlBehavior.ClassAttributes = customClasses);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Compares the custom classes of the selected models.
        /// Returns the class attributes if they are the same for all models; otherwise returns an empty string.
        /// </summary>
        /// <param name="models">selection from shell.</param>
        /// <returns>return normalized classAttributes if all classAttributes of the models are the same; otherwise return an empty string</returns>
        private static string CompareAndSetCustomClassesForSelectedModels(ICollection<VisualModel> models)
        {
            // The first model's classes are the reference. If its html behavior is missing or it
            // has no classes, the box shows empty text.
            var htmlBehaviorMain = models.First().QueryService<IHtmlBehavior>().FirstOrDefault();
            if (htmlBehaviorMain == null || !htmlBehaviorMain.ClassAttributes.Any())
            {
                return string.Empty;
            }

            // Both sides go through the same join-and-normalize, so models are compared on
            // normalized text and not on raw lists.
            string mainCustomClasses = NormalizeCssCustomClasses(String.Join(" ", htmlBehaviorMain.ClassAttributes));
            // If normalizing leaves nothing, the loop is skipped and the empty text is returned.
            if (!string.IsNullOrEmpty(mainCustomClasses))
            {
                // The first model is also compared with itself. Any model lacking an html
                // behavior, or with different classes, yields empty text. For example, "a b" and
                // "a" show an empty box.
                foreach (var model in models)
                {
                    var htmlBehavior = model.QueryService<IHtmlBehavior>().FirstOrDefault();
                    if (htmlBehavior != null)
                    {
                        var tempCustomClasses = NormalizeCssCustomClasses(String.Join(" ", htmlBehavior.ClassAttributes));
                        if (mainCustomClasses.Equals(tempCustomClasses))
                        {
                            continue;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return mainCustomClasses;
        }

        /// <summary>
        /// Normalize the custom classes of the selected elements.
        /// </summary>
        /// <param name="userDefinedCustomClasses">Css custom from element.</param>
        internal static string NormalizeCssCustomClasses(string userDefinedCustomClasses)
        {
            // The normalized class names are joined with single spaces.
            return string.Join(" ", userDefinedCustomClasses.GetNormalizedClassAttributes());
        }


        /// <summary>
        /// Add the custom class commands to command context, if needed include label to the commands
        /// </summary>    
        public static void AddHtmlStylingContent(this ICommandPresentationContext context)
        {
            AddHtmlStylingContent(context, transformSelectionCommand: null);
        }

        /// <summary>
        /// Add the custom class commands to command context, if needed include label to the commands
        /// </summary> 
        public static void AddHtmlStylingContent(this ICommandPresentationContext context, Func<ISelectionCommand, ISelectionCommand> transformSelectionCommand)
        {
            var commandText = new StaticTextFactory()
            {
                Text = LocalizedStrings.HtmlPanelControl_HtmlClassAttributeLabelCommand,
                LabelOrientation = System.Windows.Controls.Orientation.Vertical,
                FontWeight = FontWeights.Normal,
                CreateLabel = false
            };
            var commandHtmlValue = new TextBoxFactory() { CreateLabel = false };
            ICommandEx command;

            // The transform may replace each command. A missing transform, or a null result from
            // it, falls back to the static command. Both casts succeed, because both commands are
            // built as ShellSelectionRelayCommand.
            command = transformSelectionCommand != null ? transformSelectionCommand(HtmlClassAttributeLabelCommand as ShellSelectionRelayCommand) : null;
            command = command ?? HtmlClassAttributeLabelCommand;
            // The label is added before the text box, so it is presented ahead of it.
            context.Add(command, commandText);

            command = transformSelectionCommand != null ? transformSelectionCommand(HtmlClassAttributeCommand as ShellSelectionRelayCommand) : null;
            command = command ?? HtmlClassAttributeCommand;
            context.Add(command, commandHtmlValue);
        }
        #endregion
    }
}
