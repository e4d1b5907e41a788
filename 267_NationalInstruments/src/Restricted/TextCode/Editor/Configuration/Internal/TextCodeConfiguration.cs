/*
 * Builds the configuration-pane command content for a text code editor. It covers the caret
 * position, comment and format commands, collapsible regions, code snippets, editor options,
 * terminals and terminal direction. Each method first opens the configuration pane content and a
 * named group on the presentation context, then adds command instances. Groups are closed by
 * disposing the handles that AddGroup returns, so whatever is added between opening and disposing
 * falls inside that group, and groups nest in the order they are opened. The only shared state is
 * the read-only caret range used by both numeric boxes.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Restricted.TextCode.Editor.Configuration.Internal
{
    /// <summary>
    /// Static configuration class.
    /// </summary>
    internal static class TextCodeConfiguration
    {
        /// <summary>
        /// Adds the menu items for commands that can be performed on the code.
        /// </summary>
        /// <param name="context"> The context to add commands to. </param>
        internal static void AddCodeCommandGroup(ICommandPresentationContext context, bool addAutomaticOutliningCommands)
        {
            // The cast on the next line depends on this check. If context were some other
            // ICommandPresentationContext, commandBuilder would be null and reading Selection
            // below would throw.
            Verifier.VerifyArgumentIsOfType<CommandContentBuilder>(context, "context");
            var commandBuilder = context as CommandContentBuilder;

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(TextCodeConfigurationCommands.CodeCommandsGroup))
            {
                // The caret boxes sit in a two-column generic group. Its handle is disposed in the
                // finally block so the group is closed even if adding a command throws. Closing it
                // there also puts the separator that follows at the code-commands group level.
                var genericGroup = context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), NColumnLayoutFactory.ForConfigurationPaneTwoColumn);
                try
                {
                    // An empty selection picks the plain caret command, and any selection picks
                    // the selection variant. Both boxes take Int32 values limited to 1 through
                    // int.MaxValue, so positions are one-based and a value of 0 is outside the
                    // range.
                    context.Add(commandBuilder.Selection.IsEmpty() ? TextCodeEditorCommands.CaretLineCommand : TextCodeEditorCommands.CaretLineSelectionCommand, new NumericTextBoxFactory(PFTypes.Int32, _validCaretRange));
                    context.Add(commandBuilder.Selection.IsEmpty() ? TextCodeEditorCommands.CaretColumnCommand : TextCodeEditorCommands.CaretColumnSelectionCommand, new NumericTextBoxFactory(PFTypes.Int32, _validCaretRange));
                }
                finally
                {
                    genericGroup?.Dispose();
                }
                context.Add(CommandHelpers.SeparatorItem);

                // The same genericGroup variable is reused for each titled section: selection,
                // format and regions. Each section is opened here and disposed in its own finally
                // block before the separator that follows it.
                genericGroup = context.AddGroup(TextCodeConfigurationCommands.SelectionCommandGroup);
                // innerGroup is declared once and reassigned for every nested two-column grid.
                // Each assignment is disposed in a matching finally block before the next one is
                // made, so no two grids are open at once.
                IDisposable innerGroup;
                try
                {
                    innerGroup = context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), NColumnLayoutFactory.ForConfigurationPaneTwoColumn);
                    try
                    {
                        // The comment and uncomment commands share one two-column grid. Both image
                        // sources are set to null on each instance rather than taking the
                        // command's own images.
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.CommentSelectionCommand) { LargeImageSource = null, SmallImageSource = null });
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.UncommentSelectionCommand) { LargeImageSource = null, SmallImageSource = null });
                    }
                    finally
                    {
                        innerGroup?.Dispose();
                    }
                }
                finally
                {
                    genericGroup?.Dispose();
                }
                context.Add(CommandHelpers.SeparatorItem);

                genericGroup = context.AddGroup(TextCodeConfigurationCommands.FormatCommandGroup);
                try
                {
                    // The format section follows the same shape as the selection section: a titled
                    // group that holds a two-column grid with whole-document and selection-only
                    // formatting.
                    innerGroup = context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), NColumnLayoutFactory.ForConfigurationPaneTwoColumn);
                    try
                    {
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.FormatDocumentCommand) { LargeImageSource = null, SmallImageSource = null });
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.FormatSelectionCommand) { LargeImageSource = null, SmallImageSource = null });
                    }
                    finally
                    {
                        innerGroup?.Dispose();
                    }
                }
                finally
                {
                    genericGroup?.Dispose();
                }
                context.Add(CommandHelpers.SeparatorItem);

                genericGroup = context.AddGroup(TextCodeEditorCommands.RegionsCommandGroup);
                try
                {
                    // The toggle is added directly to the regions group, ahead of any grid, and
                    // only when the caller asks for automatic-outlining commands.
                    if (addAutomaticOutliningCommands)
                    {
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.ToggleAutomaticOutliningModeCommand) { LargeImageSource = null, SmallImageSource = null });
                    }
                    // Creating and removing a collapsible region are always offered, whatever the
                    // flag says.
                    innerGroup = context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), NColumnLayoutFactory.ForConfigurationPaneTwoColumn);
                    try
                    {
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.CreateCollapsibleRegionCommand) { LargeImageSource = null, SmallImageSource = null });
                        context.Add(new ShellCommandInstance(TextCodeEditorCommands.RemoveCollapsibleRegionCommand) { LargeImageSource = null, SmallImageSource = null });
                    }
                    finally
                    {
                        innerGroup?.Dispose();
                    }
                    // When addAutomaticOutliningCommands is false, the regions section holds only
                    // the create and remove commands. When it is true, it holds the toggle, that
                    // grid, and this second grid with expand-all and collapse-all.
                    if (addAutomaticOutliningCommands)
                    {
                        innerGroup = context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), NColumnLayoutFactory.ForConfigurationPaneTwoColumn);
                        try
                        {
                            context.Add(new ShellCommandInstance(TextCodeEditorCommands.ExpandAllOutliningCommand) { LargeImageSource = null, SmallImageSource = null });
                            context.Add(new ShellCommandInstance(TextCodeEditorCommands.CollapseAllOutliningCommand) { LargeImageSource = null, SmallImageSource = null });
                        }
                        finally
                        {
                            innerGroup?.Dispose();
                        }
                    }
                }
                finally
                {
                    genericGroup?.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the same CodeCommandsGroup that AddCodeCommandGroup uses and adds the
        /// insert-snippet command to it. It is a separate method so callers can choose whether to
        /// include the command.
        /// </summary>
        internal static void AddInsertCodeSnippetCommandToCodeCommandGroup(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(TextCodeConfigurationCommands.CodeCommandsGroup))
            {
                context.Add(TextCodeEditorCommands.InsertCodeSnippetCommand);
            }
        }

        /// <summary>
        /// Follows the same pattern as the insert-snippet method, using the same group but adding
        /// the surround-with-snippet command.
        /// </summary>
        internal static void AddSurroundWithCodeSnippetCommandToCodeCommandGroup(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
                using (context.AddGroup(TextCodeConfigurationCommands.CodeCommandsGroup))
            {
                context.Add(TextCodeEditorCommands.SurroundWithCodeSnippetCommand);
            }
        }

        internal static void AddEditorCommandGroup(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(TextCodeConfigurationCommands.EditorCommandGroup))
            {
                // Reuses the shell Options command but passes the EditorPreferencesDialog type as
                // its parameter. Removing every underscore from the label turns a title such as
                // "_Options" into "Options", so no access-key marker remains.
                var options = new ShellCommandInstance
                {
                    Command = ShellCommands.Options,
                    CommandParameter = typeof(EditorPreferencesDialog),
                    SmallImageSource = ShellCommands.Options.SmallImageSource,
                    LargeImageSource = ShellCommands.Options.LargeImageSource,
                    LabelTitle = ShellCommands.Options.LabelTitle.Replace("_", string.Empty)
                };
                context.Add(options);
            }
        }

        /// <summary>
        /// Builds two split buttons, one for inputs and one for outputs, each with a drop-down
        /// entry for every name in its list. An empty list yields a split button with no entries. A
        /// null list throws as soon as its foreach starts.
        /// </summary>
        internal static void AddTerminalGroup(ICommandPresentationContext context, IList<string> availInputs, IList<string> availOutputs)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.TerminalsGroupCommand))
            {
                var addInput = new ShellCommandInstance(TextCodeEditorCommands.AddInputTerminalCommand)
                {
                    LargeImageSource = null,
                    SmallImageSource = null
                };

                // Items added while this handle is open become the drop-down entries of the
                // add-input split button.
                using (context.AddGroup(addInput, SplitButtonLayoutFactory.ForConfigurationPane))
                {
                    foreach (var availInput in availInputs)
                    {
                        // The label doubles every underscore so that a name like "in_1" is shown
                        // literally instead of "_1" being treated as an access key.
                        // CommandParameter keeps the unmodified name for the command to use.
                        var commandInstance = new ShellCommandInstance(TextCodeEditorCommands.AddInputTerminalSelectionCommand)
                        {
                            LabelTitle = availInput.Replace("_", "__"),
                            CommandParameter = availInput,
                            LargeImageSource = null,
                            SmallImageSource = null
                        };
                        context.Add(commandInstance);
                    }
                }

                var addOutput = new ShellCommandInstance(TextCodeEditorCommands.AddOutputTerminalCommand)
                {
                    LargeImageSource = null,
                    SmallImageSource = null
                };

                using (context.AddGroup(addOutput, SplitButtonLayoutFactory.ForConfigurationPane))
                {
                    foreach (var availOutput in availOutputs)
                    {
                        // The output entries mirror the input entries: the same label escaping and
                        // the raw name as the parameter.
                        var commandInstance = new ShellCommandInstance(TextCodeEditorCommands.AddOutputTerminalSelectionCommand)
                        {
                            LabelTitle = availOutput.Replace("_", "__"),
                            CommandParameter = availOutput,
                            LargeImageSource = null,
                            SmallImageSource = null
                        };
                        context.Add(commandInstance);
                    }
                }
            }
        }

        /// <summary>
        /// Nests a radio group inside the terminal-operation group so that the change-to-input and
        /// change-to-output commands appear as mutually exclusive radio buttons.
        /// </summary>
        internal static void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(TextCodeConfigurationCommands.TerminalOperationCommandGroup))
            {
                using (context.AddGroup(TextCodeEditorCommands.TerminalDirectionCommandGroup, RadioGroupLayoutFactory.ForConfigurationPane))
                {
                    context.Add(TextCodeEditorCommands.ChangeToInputCommand, RadioButtonFactory.ForConfigurationPane);
                    context.Add(TextCodeEditorCommands.ChangeToOutputCommand, RadioButtonFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Used to show valid Character and Line range of Text Code Editor.
        /// </summary>
        private static readonly IRange _validCaretRange = NationalInstruments.Controls.Range.Create(1, int.MaxValue);
    }
}
