/*
 * Builds, once, the shared shell commands for the text code editor: comment and uncomment,
 * snippets, formatting, outlining regions, the find box, caret line and column boxes, and adding,
 * removing, renaming and re-siding terminals. Each command pairs an execute delegate with an
 * optional can-execute delegate. Most of them first resolve the active editor view or the text
 * code node document view model from the composition host, and do nothing or report false when it
 * is missing. Editor work is handed to syntax editor edit actions and commands, while terminal
 * work edits the source model inside transactions. The command fields are static readonly, so they
 * are assigned only in the static constructor and every caller shares the same instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;
using QuaneniaSoftware.Text;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.TextCode.Resources;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Static class container for textcode shell commands.
    /// </summary>
    internal static class TextCodeEditorCommands
    {
        /// <summary>
        /// Runs once before the class is first used and must assign every readonly field. The
        /// comment and uncomment actions are created last, after the commands whose delegates use
        /// them. This order works because those delegates read the fields only when they are
        /// invoked later, never while the commands are being built.
        /// </summary>
        static TextCodeEditorCommands()
        {
            // Built without any delegates. It carries only an id and a label, which serve as the
            // parent entry for the comment and uncomment commands.
            CommentsCommandGroup = new ShellRelayCommand
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CommentsGroup"),
                LabelTitle = TextCodeStrings.Comments
            };

            // The method groups are passed directly. Both handlers return early, or report false,
            // when there is no active editor view, and can-execute also requires a non-empty
            // snapshot.
            CommentSelectionCommand = new ShellRelayCommand(ExecuteCommentSelection, CanExecuteCommentSelection)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CommentSelection"),
                LabelTitle = TextCodeStrings.CommentSelection,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/comment_lines_16x16.png"))
            };

            // Mirrors the comment command but drives the shared uncomment action instance instead
            // of the comment one.
            UncommentSelectionCommand = new ShellRelayCommand(ExecuteUncommentSelection, CanExecuteUncommentSelection)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:UncommentSelection"),
                LabelTitle = TextCodeStrings.UncommentSelection,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/uncomment_lines_16x16.png"))
            };

            // No can-execute delegate is passed, so only the execute path guards against a missing
            // view. It opens the IntelliPrompt insert-snippet session on the active view.
            InsertCodeSnippetCommand = new ShellRelayCommand((param, host, site) =>
            {
                // Looked up fresh on every invocation, so the command always follows whichever
                // editor view is active at that moment.
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return;
                // A new action object is created for each call, and nothing is kept between
                // invocations.
                new RequestIntelliPromptInsertSnippetSessionAction().Execute(editView);
            })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:InsertCodeSnippet"),
                LabelTitle = TextCodeStrings.InsertCodeSnippet,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/InsertCodeSnippet_32x32.png")),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/InsertCodeSnippet_16x16.png"))
            };

            // Same shape as the insert-snippet command, but it requests a surround-with snippet
            // session on the active view.
            SurroundWithCodeSnippetCommand = new ShellRelayCommand((param, host, site) =>
            {
                // When no editor view is active, the click is ignored rather than reported.
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return;
                new RequestIntelliPromptSurroundWithSessionAction().Execute(editView);
            })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:SurroundWithCodeSnippet"),
                LabelTitle = TextCodeStrings.SurroundWithCodeSnippet,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/SurroundWithCodeSnippet_16x16.png")),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/SurroundWithCodeSnippet_16x16.png"))
            };

            // Document and selection formatting share ExecuteFormatting and CanExecuteFormatting.
            // They differ only in which editor command they forward to the syntax editor.
            FormatDocumentCommand = new ShellRelayCommand(
                (param, host, site) => ExecuteFormatting(host, EditorCommands.FormatDocument),
                (param, host, site) => CanExecuteFormatting(host, EditorCommands.FormatDocument))
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:FormatDocument"),
                LabelTitle = TextCodeStrings.FormatDocument,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/FormatDocument_16x16.png")),
            };

            // Forwards EditorCommands.FormatSelection. Enablement goes through the same formatter
            // and view checks as document formatting.
            FormatSelectionCommand = new ShellRelayCommand(
                (param, host, site) => ExecuteFormatting(host, EditorCommands.FormatSelection),
                (param, host, site) => CanExecuteFormatting(host, EditorCommands.FormatSelection))
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:FormatSelection"),
                LabelTitle = TextCodeStrings.FormatSelection,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/FormatSelection_16x16.png"))
            };

            // Behaves exactly like FormatDocumentCommand, running the same editor command through
            // the same helpers; only the label text differs.
            FormatDocumentConfigCommand = new ShellRelayCommand(
                (param, host, site) => ExecuteFormatting(host, EditorCommands.FormatDocument),
                (param, host, site) => CanExecuteFormatting(host, EditorCommands.FormatDocument))
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:FormatDocument"),
                LabelTitle = TextCodeStrings.FormatDocumentConfig,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/FormatDocument_16x16.png")),
            };

            // Behaves exactly like FormatSelectionCommand; only the label text differs.
            FormatSelectionConfigCommand = new ShellRelayCommand(
                (param, host, site) => ExecuteFormatting(host, EditorCommands.FormatSelection),
                (param, host, site) => CanExecuteFormatting(host, EditorCommands.FormatSelection))
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:FormatSelection"),
                LabelTitle = TextCodeStrings.FormatSelectionConfig,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/FormatSelection_16x16.png"))
            };

            // HandleNoop as the execute delegate makes this a pure container entry for the region
            // commands.
            RegionsCommandGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
            {
                LabelTitle = TextCodeStrings.Regions,
                UniqueId = "NI.TextFrameworkCommands:RegionsCommandGroup"
            };

            // Both delegates create a fresh CreateCollapsibleRegionAction. Whether the command is
            // enabled therefore comes straight from that action's own CanExecute on the active
            // view.
            CreateCollapsibleRegionCommand = new ShellRelayCommand(
                (param, host, site) =>
                {
                    IEditorView editView = host.GetActiveEditorView();
                    if (editView == null)
                        return;
                    new CreateCollapsibleRegionAction().Execute(editView);
                },
                (param, host, site) =>
                {
                    IEditorView editView = host.GetActiveEditorView();
                    if (editView == null)
                        return false;
                    return new CreateCollapsibleRegionAction().CanExecute(editView);
                })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CreateCollapsibleRegion"),
                LabelTitle = TextCodeStrings.CreateRegion,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/CreateRegion_16x16.png"))
            };

            // Expand and collapse share one execute handler that toggles the region at the caret.
            // Their can-execute checks differ, so only the one that matches the caret region's
            // current state is enabled.
            ExpandRegionCommand = new ShellRelayCommand(ExecuteToggleRegionExpansion, CanExecuteExpandRegion)
            {
                UniqueId = "NI.TextFrameworkCommands:ExpandCollapsibleRegion",
                LabelTitle = TextCodeStrings.ExpandRegion,
                SmallImageSource = ToggleOutliningSelectionCommand.ExpandImage
            };

            // Enabled only when the caret is inside an expanded region; see
            // CanExecuteCollapseRegion.
            CollapseRegionCommand = new ShellRelayCommand(ExecuteToggleRegionExpansion, CanExecuteCollapseRegion)
            {
                UniqueId = "NI.TextFrameworkCommands:CollapseCollapsibleRegion",
                LabelTitle = TextCodeStrings.CollapseRegion,
                SmallImageSource = ToggleOutliningSelectionCommand.CollapseImage
            };

            // A single toggle whose can-execute also rewrites its label and icon each time it is
            // evaluated. The menu therefore shows Expand or Collapse to match the region under the
            // caret.
            ToggleCollapsedRegionCommand = new ShellRelayCommand((param, host, site) =>
            {
                TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();
                if (textCodeNodeDocumentViewModel == null)
                    return;
                // The toggle acts on the region found from the caret position of the resolved
                // document view model.
                ToggleOutliningSelectionCommand.ToggleOutliningExpansion(textCodeNodeDocumentViewModel);
            },
            (param, host, site) =>
            {
                TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();
                if (textCodeNodeDocumentViewModel == null)
                    return false;
                // Describes where the caret sits relative to outlining regions. The same helper
                // feeds the expand and collapse checks further down.
                var positionInfo = ToggleOutliningSelectionCommand.GetCaretOutliningPosition(textCodeNodeDocumentViewModel);
                // Outside any region there is nothing to toggle, so the command is disabled and
                // the label and icon are left as they were.
                if (ToggleOutliningSelectionCommand.IsNotInRegion(positionInfo))
                    return false;

                bool collapsed = ToggleOutliningSelectionCommand.InCollapsedRegion(positionInfo);
                // The label is written to the parameter passed to this query, so it is refreshed
                // every time enablement is evaluated. The initializer below supplies only the
                // first label.
                param.LabelTitle = collapsed ? TextCodeStrings.ExpandRegion : TextCodeStrings.CollapseRegion;

                // The icon follows the same choice as the label: a collapsed region offers the
                // expand image, and an expanded one offers the collapse image.
                if (collapsed)
                {
                    param.SmallImageSource = ToggleOutliningSelectionCommand.ExpandImage;
                }
                else
                {
                    param.SmallImageSource = ToggleOutliningSelectionCommand.CollapseImage;
                }
                return true;
            })
            {
                // These defaults match the expanded-region case until can-execute runs for the
                // first time.
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ToggleCollapsedRegion"),
                LabelTitle = TextCodeStrings.CollapseRegion,
                SmallImageSource = ToggleOutliningSelectionCommand.CollapseImage
            };

            // Uses StopHidingCurrentAction on the active view for both running and enabling the
            // command.
            RemoveCollapsibleRegionCommand = new ShellRelayCommand((param, host, site) =>
            {
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return;
                new StopHidingCurrentAction().Execute(editView);
            },
            (param, host, site) =>
            {
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return false;
                return new StopHidingCurrentAction().CanExecute(editView);
            })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:RemoveCollapsibleRegion"),
                LabelTitle = TextCodeStrings.RemoveRegion,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/RemoveRegion_16x16.png"))
            };

            // Wraps the shared outlining-mode toggle, passing it a one-element list with the
            // document view model as the selection it expects.
            ToggleAutomaticOutliningModeCommand = new ShellRelayCommand((param, host, site) =>
            {
                TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();
                if (textCodeNodeDocumentViewModel == null)
                    return;
                // The host and site are passed through unchanged, so the wrapped command sees the
                // same context as this one.
                ToggleOutliningModeCommand.Execute(param, host, site, new List<IViewModel> { textCodeNodeDocumentViewModel });
            },
            (param, host, site) =>
            {
                TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();
                if (textCodeNodeDocumentViewModel == null)
                    return false;
                // The wrapped command's own check runs first. The label and icon are refreshed
                // only when that check passes.
                if (!ToggleOutliningModeCommand.CanExecute(param, host, site, new List<IViewModel> { textCodeNodeDocumentViewModel }))
                    return false;

                var outliningMode = ToggleOutliningModeCommand.GetCurrentOutliningMode(textCodeNodeDocumentViewModel);
                // The label names the action a click would take: Stop while the mode is Automatic,
                // and Start for any other mode.
                param.LabelTitle = outliningMode == OutliningMode.Automatic ? TextCodeStrings.StopAutomaticOutlining : TextCodeStrings.StartAutomaticOutlining;
                if (outliningMode == OutliningMode.Automatic)
                {
                    param.SmallImageSource = ToggleOutliningModeCommand.StopAutomaticOutliningImage;
                }
                else
                {
                    param.SmallImageSource = ToggleOutliningModeCommand.StartAutomaticOutliningImage;
                }
                return true;
            })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ToggleAutomaticOutliningMode"),
                LabelTitle = TextCodeStrings.StartAutomaticOutlining,
                SmallImageSource = ToggleOutliningModeCommand.StartAutomaticOutliningImage
            };

            // Execute switches the document to automatic outlining before collapsing. CanExecute
            // checks only the editor view, so if the view model or document is null at execute
            // time, the click does nothing.
            CollapseToDefinitionsCommand = new ShellRelayCommand((param, host, site) =>
            {
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return;
                var textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();
                if (textCodeNodeDocumentViewModel == null)
                    return;
                var textCodeDocument = textCodeNodeDocumentViewModel.TextCodeContentDocument;
                if (textCodeDocument == null)
                    return;
                // Set first, so the collapse action runs with the document already in automatic
                // mode.
                textCodeDocument.OutliningMode = OutliningMode.Automatic;
                new CollapseToDefinitionsAction().Execute(editView);
            },
            (param, host, site) =>
            {
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return false;
                return new CollapseToDefinitionsAction().CanExecute(editView);
            })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CollapseToDefinitions"),
                LabelTitle = TextCodeStrings.CollapseToDefinitions,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/CollapseToDefinition_16x16.png"))
            };

            // Delegates both running and enabling to ToggleAllOutliningExpansionAction on the
            // active view.
            ToggleAllOutliningCommand = new ShellRelayCommand((param, host, site) =>
            {
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return;
                new ToggleAllOutliningExpansionAction().Execute(editView);
            },
            (param, host, site) =>
            {
                IEditorView editView = host.GetActiveEditorView();
                if (editView == null)
                    return false;
                return new ToggleAllOutliningExpansionAction().CanExecute(editView);
            })
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ToggleAllOutlining"),
                LabelTitle = TextCodeStrings.ToggleAllOutlining,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/ToggleAllOutlining_16x16.png"))
            };

            // Collapse-all and expand-all use named methods because they walk the outlining node
            // tree themselves instead of relying on a library action.
            CollapseAllOutliningCommand = new ShellRelayCommand(CollapseAll, CanCollapseAll)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CollapseAllOutlining"),
                LabelTitle = TextCodeStrings.CollapseAllOutlining,
                SmallImageSource = ToggleOutliningSelectionCommand.CollapseImage
            };

            // Expands only top-level nodes; see ExpandAll.
            ExpandAllOutliningCommand = new ShellRelayCommand(ExpandAll, CanExpandAll)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ExpandAllOutlining"),
                LabelTitle = TextCodeStrings.ExpandAllOutlining,
                SmallImageSource = ToggleOutliningSelectionCommand.ExpandImage
            };

            // The find box is offered only when a node document commands view model can be
            // resolved from the host.
            DisplayFindBoxCommand = new ShellRelayCommand(ExecuteShowFindBox, CanExecuteIfSingleAndNotReadOnly)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:DisplayFindBox"),
                LabelTitle = TextCodeStrings.FindCommandText,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/Find_32x32.png")),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/Find_16x16.png"))
            };

            // No can-execute delegate is passed; the handler itself tolerates a missing find view
            // model.
            HideFindBoxCommand = new ShellRelayCommand(ExecuteHideFindBox)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:HideFindBox"),
                LabelTitle = TextCodeStrings.HideFindCommandText
            };

            // A shortcut-style command with no label or image. It moves keyboard focus into the
            // caret line box.
            ActivateLineTextBoxCommand = new ShellRelayCommand(ExecuteActivateLineTextBox)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ActivateLineTextBox")
            };

            // Like the command above, but it focuses the line box inside the edit control's status
            // bar instead of the highlighted command visual.
            ActivateStatusBarLineTextBoxCommand = new ShellRelayCommand(ExecuteActivateStatusBarLineTextBox)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ActivateStatusBarLineTextBox")
            };

            // Grouping entry only; its execute delegate does nothing.
            NodeAppearanceCommandGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
            {
                LabelTitle = TextCodeStrings.NodeAppearanceCommandGroup,
                UniqueId = "NI.TextFrameworkCommands:NodeAppearanceCommandGroup"
            };

            // Grouping entry for terminal operations; its execute delegate does nothing.
            TerminalCommandGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
            {
                LabelTitle = TextCodeStrings.TerminalOperationsGroup,
                UniqueId = "NI.TextFrameworkCommands:TerminalCommandGroup"
            };

            // Grouping entry for text operations; its execute delegate does nothing.
            TextOperationsCommandGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
            {
                LabelTitle = TextCodeStrings.TextOperationsGroup,
                UniqueId = "NI.TextFrameworkCommands:TextOperationsCommandGroup"
            };

            // A selection-based group built without delegates, used only as a container for the
            // direction commands.
            TerminalDirectionCommandGroup = new ShellSelectionRelayCommand()
            {
                LabelTitle = TextCodeStrings.TerminalDirectionGroup,
                UniqueId = "NI.TextFrameworkCommands:TerminalDirectionCommandGroup"
            };

            // Its can-execute also fills the parameter's text with the current terminal name, so
            // the edit box shows that name before the user types.
            EditTerminalNameCommand = new ShellSelectionRelayCommand(OnEditTerminalName, OnCanEditTerminalName)
            {
                UniqueId = "NI.TextFrameworkCommands:EditTerminalName",
                LabelTitle = TextCodeStrings.EditTerminalName
            };

            // Passes null for execute, so this entry only shows the type text and italic style
            // that CanExecuteTypeName writes into the parameter.
            TypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteTypeName)
            {
                UniqueId = "NI.TextFrameworkCommands:TypeNameCommand",
                LabelTitle = TextCodeStrings.EditTerminalType
            };

            // Built from an id, a label, two image paths and the direction; the command's behavior
            // comes from AddTerminalsSelectionCommand.
            AddInputTerminalSelectionCommand = new AddTerminalsSelectionCommand
                (
                    LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:AddInputTerminal"),
                    TextCodeStrings.AddInputTerminal,
                    LocalizationHelpers.NotLocalized("Images/AddInputTerminals_32x32.png"),
                    LocalizationHelpers.NotLocalized("Images/AddInputTerminals_16x16.png"),
                    Direction.Input
                );

            // The per-name variant. The name comes from the parameter, and the command adds the
            // terminal to each selected text node that accepts that name as an input.
            AddInputTerminalCommand = new ShellSelectionRelayCommand(ExecuteAddInputTerminal, CanAddInputTerminal)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:AddSpecificInputTerminal"),
                LabelTitle = TextCodeStrings.AddInputTerminal,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/AddInputTerminals_32x32.png")),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/AddInputTerminals_16x16.png")),
                UIType = "button"
            };

            // Output counterpart of the input selection command, built with Direction.Output.
            AddOutputTerminalSelectionCommand = new AddTerminalsSelectionCommand
                (
                    LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:AddOutputTerminal"),
                    TextCodeStrings.AddOutputTerminal,
                    LocalizationHelpers.NotLocalized("Images/AddOutputTerminals_32x32.png"),
                    LocalizationHelpers.NotLocalized("Images/AddOutputTerminals_16x16.png"),
                    Direction.Output
                );

            // The per-name output variant. It checks the node's output terminals and available
            // output variables instead of the input ones.
            AddOutputTerminalCommand = new ShellSelectionRelayCommand(ExecuteAddOutputTerminal, CanAddOutputTerminal)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:AddSpecificOutputTerminal"),
                LabelTitle = TextCodeStrings.AddOutputTerminal,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/AddOutputTerminals_32x32.png")),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/AddOutputTerminals_16x16.png")),
                UIType = "button"
            };

            // Enabled only when the selection is non-empty and every item is a writable variable
            // view model. It reuses the Delete command's small icon.
            RemoveTerminalCommand = new ShellSelectionRelayCommand(HandleRemoveTerminal, HandleCanRemoveTerminal)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:DisabledRemoveTerminal"),
                LabelTitle = TextCodeStrings.RemoveTerminal,
                SmallImageSource = DocumentCommands.Delete.SmallImageSource
            };

            // The base command's handlers cast parameter.Parameter to Direction. Its radioButton
            // UI type pairs with the checked state that HandleCanChangeTerminalSide writes into
            // the checkable parameter.
            ChangeToOutputBaseCommand = new ShellSelectionRelayCommand(HandleChangeTerminalSide, HandleCanChangeTerminalSide)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ChangeToOutput"),
                LabelTitle = TextCodeStrings.ChangeToOutput,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/ChangeToOutput_32x32.png")),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/ChangeToOutput_32x32.png")),
                UIType = "radioButton"
            };
            // The bound instance that supplies Direction.Output as the parameter both handlers
            // read.
            ChangeToOutputCommand = ChangeToOutputBaseCommand.SetParameter(Direction.Output);

            // Input counterpart of the base command, with the same handlers and the input label
            // and image.
            ChangeToInputBaseCommand = new ShellSelectionRelayCommand(HandleChangeTerminalSide, HandleCanChangeTerminalSide)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:ChangeToInput"),
                LabelTitle = TextCodeStrings.ChangeToInput,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/ChangeToInput_32x32.png")),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), LocalizationHelpers.NotLocalized("Images/ChangeToInput_32x32.png")),
                UIType = "radioButton"
            };
            // The bound instance that supplies Direction.Input to both handlers.
            ChangeToInputCommand = ChangeToInputBaseCommand.SetParameter(Direction.Input);

            // Relative weights for ordering context menu entries. CreateTerminalWeight is read by
            // the CreateTerminalsMenu initializer below, so these assignments must come before it.
            CutCopyPasteWeight = -.9;
            CreateTerminalWeight = -.5;
            FindPreferencesWeight = .1;
            FormattingWeight = .2;
            ChangeTerminalWeight = -.9;

            // Popup entry under the root menu with a no-op execute. It is enabled only for exactly
            // one selected, writable node that has a document view model.
            CreateTerminalsMenu = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanExecuteIfSingleAndNotReadOnlySelection)
            {
                LabelTitle = TextCodeStrings.CreateTerminalsMenu,
                PopupMenuParent = MenuPathCommands.RootMenu,
                Weight = CreateTerminalWeight,
                UniqueId = "NI.TextFrameworkCommands:CreateTerminalsMenu"
            };

            // A text box bound to the caret line. Executing it just returns focus to the editor,
            // and the attach helper wires the value binding and validation onto the visual.
            CaretLineCommand = new ShellRelayCommand(
                (param, host, site) => SetActiveEditorViewFocus(host),
                (param, host, site) => CanExecuteIfSingle(host),
                CaretLineCommandAttachToVisualHelper)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CaretLine"),
                LabelTitle = TextCodeStrings.CurrentLine,
                UIType = "textBox"
            };

            // Same as the caret line box but bound to the caret column, with column validation.
            CaretColumnCommand = new ShellRelayCommand(
                (param, host, site) => SetActiveEditorViewFocus(host),
                (param, host, site) => CanExecuteIfSingle(host),
                CaretColumnCommandAttachToVisualHelper)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CaretColumn"),
                LabelTitle = TextCodeStrings.CurrentColumn,
                UIType = "textBox"
            };

            // Selection-command twin of the caret line box. Both delegates ignore the extra
            // selection argument, and the overload of the attach helper that takes a selection is
            // used.
            CaretLineSelectionCommand = new ShellSelectionRelayCommand(
                (param, selection, host, site) => SetActiveEditorViewFocus(host),
                (param, selection, host, site) => CanExecuteIfSingle(host),
                CaretLineCommandAttachToVisualHelper)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CaretLineSelection"),
                LabelTitle = TextCodeStrings.CurrentLine,
                UIType = "textBox"
            };

            // Selection-command twin of the caret column box, with the same behavior as its plain
            // counterpart.
            CaretColumnSelectionCommand = new ShellSelectionRelayCommand(
                (param, selection, host, site) => SetActiveEditorViewFocus(host),
                (param, selection, host, site) => CanExecuteIfSingle(host),
                CaretColumnCommandAttachToVisualHelper)
            {
                UniqueId = LocalizationHelpers.NotLocalized("NI.TextFrameworkCommands:CaretColumnSelection"),
                LabelTitle = TextCodeStrings.CurrentColumn,
                UIType = "textBox"
            };

            // Single action instances reused by every comment and uncomment request, instead of
            // one being created per call as the outlining commands do.
            _commentLinesAction = new CommentLinesAction();
            _uncommentLinesAction = new UncommentLinesAction();
        }

        /// <summary>
        /// Checks to make sure that formatting commands can act on the view.
        /// </summary>
        /// <param name="editorView">The view to check.</param>
        /// <returns>True iff the formatting commands can act on the given view.</returns>
        private static bool IsEditorViewValidForFormattingCommands(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView editorView)
        {
            // The links are checked in order, so a later property is never read on a null object.
            // A document with no language is rejected because the formatter is looked up through
            // that language.
            if (editorView == null
                || editorView.SyntaxEditor == null
                || editorView.SyntaxEditor.Document == null
                || editorView.SyntaxEditor.Document.Language == null)
            {
                // Any broken link disables formatting entirely rather than throwing.
                return false;
            }
            return true;
        }

        private static void ExecuteFormatting(ICompositionHost host, EditActionCommand command)
        {
            // The view is resolved again at execute time instead of trusting the earlier
            // can-execute result, and an invalid view makes the call a silent no-op.
            var textView = host.GetActiveEditorView();
            if (!IsEditorViewValidForFormattingCommands(textView))
                return;

            // The null argument is the command parameter, and the syntax editor is the target the
            // edit action command runs against.
            command.Execute(null, textView.SyntaxEditor);
        }

        private static bool CanExecuteFormatting(ICompositionHost host, EditActionCommand command)
        {
            // The same view check as ExecuteFormatting, so enablement and execution reject the
            // same cases.
            var textView = host.GetActiveEditorView();
            if (!IsEditorViewValidForFormattingCommands(textView))
                return false;

            // There is a TextFormatter registered with the service locator.
            if (textView.SyntaxEditor.Document.Language.GetService<ITextFormatter>() as TextFormatter == null)
                return false;

            // Reached only when the language supplies a formatter that is specifically a
            // TextFormatter; any other ITextFormatter disables the command before this point.
            // After that, the editor command's own CanExecute decides.
            return command.CanExecute(null, textView.SyntaxEditor);
        }

        /// <summary>
        /// Collapses every top-level outlining node and all of its descendants in the active view's
        /// full snapshot range. The view model, its editor view and its outlining manager are
        /// dereferenced without checks, so CanCollapseAll having returned true is a precondition.
        /// </summary>
        private static void CollapseAll(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();

            IEditorView editorView = textCodeNodeDocumentViewModel.ActiveEditorView;
            // The batch groups all the IsCollapsed changes, which are applied together when the
            // using block disposes it.
            using (textCodeNodeDocumentViewModel.OutliningManager.CreateBatch())
            {
                // ToList captures the starting nodes before anything collapses, so changes to the
                // outlining tree during the loop cannot disturb the enumeration.
                foreach (IOutliningNode node in
                    textCodeNodeDocumentViewModel
                        .OutliningManager
                        .GetStartingNodes(editorView.CurrentSnapshot.SnapshotRange)
                        .ToList())
                {
                    // Each top-level node handles its whole subtree recursively; the return value
                    // is not needed at this level.
                    CollapseNodeAndChildren(node);
                }
            }
        }

        /// <summary>
        /// Collapse the outlining node and all of its expanded children.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if this node or any of its children were expanded and got collapsed.</returns>
        private static bool CollapseNodeAndChildren(IOutliningNode node)
        {
            // Works in post-order, children first and then the node. Example: a collapsed parent
            // with one expanded child. The child collapses and returns true, so the parent is set
            // false and then true, and true propagates upward.
            bool anyChildExpandedAndCollapsed = false;

            // Recursing before touching this node means descendants are collapsed even when this
            // node is already collapsed.
            foreach (IOutliningNode childNode in node)
            {
                anyChildExpandedAndCollapsed |= CollapseNodeAndChildren(childNode);
            }

            // An expanded node is collapsed and reported as changed, whatever its children did.
            if (!node.IsCollapsed)
            {
                node.IsCollapsed = true;
                anyChildExpandedAndCollapsed = true;
            }
            else if (anyChildExpandedAndCollapsed)
            {
                // If a child was expanded and collapsed, the current node needs to be collapsed again
                // because it was collapsed and expanded by its child.
                node.IsCollapsed = false;
                node.IsCollapsed = true;
            }

            // Returns true when this node or anything below it changed. An all-collapsed subtree
            // returns false and gets no extra toggling.
            return anyChildExpandedAndCollapsed;
        }

        /// <summary>
        /// Enabled when outlining is possible and at least one top-level node, or any of its
        /// descendants, is expanded. It uses the same snapshot range as CollapseAll.
        /// </summary>
        private static bool CanCollapseAll(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();
            // A null view model or impossible outlining disables the command before the outlining
            // manager is touched.
            if (textCodeNodeDocumentViewModel == null || !ToggleOutliningSelectionCommand.IsOutliningPossible(textCodeNodeDocumentViewModel))
                return false;

            // The active editor view is read without a check, on the assumption that
            // IsOutliningPossible has already validated the state.
            return
                textCodeNodeDocumentViewModel
                    .OutliningManager
                    .GetStartingNodes(textCodeNodeDocumentViewModel.ActiveEditorView.CurrentSnapshot.SnapshotRange).Any(IsNodeOrChildrenExpanded);
        }

        /// <summary>
        /// Checks if node is partially expanded - partially means
        /// that the node is expanded, or one of its descendants is expanded.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if node is in partially collapsed state; <c>false</c> otherwise.</returns>
        private static bool IsNodeOrChildrenExpanded(IOutliningNode node)
        {
            // Depth-first: returns true as soon as any descendant is expanded, otherwise falls
            // back to this node's own state. A leaf yields !IsCollapsed because Any over no
            // children is false.
            if (node.Any(IsNodeOrChildrenExpanded))
                return true;

            // Example: a collapsed node whose children are all collapsed returns false here, so it
            // does not keep collapse-all enabled.
            return !node.IsCollapsed;
        }

        /// <summary>
        /// Expands only top-level starting nodes. Children keep their own collapsed state, unlike
        /// CollapseAll, which recurses.
        /// </summary>
        private static void ExpandAll(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();

            // The changes are batched in the same way as in CollapseAll.
            using (textCodeNodeDocumentViewModel.OutliningManager.CreateBatch())
            {
                // The Where filter leaves already-expanded nodes untouched, so only real state
                // changes go into the batch.
                foreach (IOutliningNode node in
                    textCodeNodeDocumentViewModel.OutliningManager.GetStartingNodes(
                        textCodeNodeDocumentViewModel.ActiveEditorView.CurrentSnapshot.SnapshotRange).Where(node => node.IsCollapsed))
                {
                    // Setting IsCollapsed to false on a top-level node reveals its direct
                    // contents; nested nodes are not visited.
                    node.IsCollapsed = false;
                }
            }
        }

        /// <summary>
        /// Matches ExpandAll: enabled only if some top-level node is collapsed. Collapsed
        /// descendants under expanded parents do not count.
        /// </summary>
        private static bool CanExpandAll(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel textCodeNodeDocumentViewModel = host.GetTextCodeNodeDocumentViewModel();

            if (textCodeNodeDocumentViewModel == null || !ToggleOutliningSelectionCommand.IsOutliningPossible(textCodeNodeDocumentViewModel))
                return false;

            return
                textCodeNodeDocumentViewModel
                    .OutliningManager
                    .GetStartingNodes(textCodeNodeDocumentViewModel.ActiveEditorView.CurrentSnapshot.SnapshotRange).Any(node => node.IsCollapsed);
        }

        /// <summary>
        /// Renames the first selected terminal variable to the text carried by the parameter,
        /// inside a transaction. Other selected items are ignored.
        /// </summary>
        private static void OnEditTerminalName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Casting the model to object first lets the as-cast to TerminalVariable work whatever
            // the model's static type. Only the first VariableViewModel is considered, so if its
            // model is not a terminal, nothing is renamed even when a later one is.
            var vmTerminal = selection.OfType<VariableViewModel>().Select(vm => (object)vm.Model).FirstOrDefault() as TerminalVariable;

            if (vmTerminal != null)
            {
                // The assignment runs inside the Transact delegate, so the rename is recorded as
                // one transaction.
                vmTerminal.TransactionManager.Transact("Set terminal name", () => vmTerminal.Name = TextCommandParameter.GetText(parameter));
            }
        }

        private static bool OnCanEditTerminalName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The parameter is expected to be a TextCommandParameter, since its text and style are
            // written without a check.
            TextCommandParameter tcmEditter = parameter as TextCommandParameter;
            TerminalVariable vmTerminal = selection.OfType<VariableViewModel>().Select(vm => (object)vm.Model).FirstOrDefault() as TerminalVariable;
            if (vmTerminal != null)
            {
                // Writing the current name into the parameter during the enablement query is what
                // shows that name in the edit box.
                tcmEditter.Text = string.Format(CultureInfo.CurrentCulture, vmTerminal.Name);
                tcmEditter.Italicize = false;
            }
            // Enabled only for a terminal whose name is set and whose model allows renaming; no
            // terminal means disabled.
            return (vmTerminal != null && vmTerminal.Name != null && vmTerminal.CanEditName);
        }

        private static bool CanExecuteTypeName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            TextCommandParameter tcmEditter = parameter as TextCommandParameter;

            // Collects the distinct documentation names of the selected elements. Exactly one name
            // gives upright command text, while zero or several give the italic multiple-types
            // text.
            var selectedTypes = selection.OfType<ElementViewModel>().Select(e => e.Element.Documentation.Name).Distinct();
            if (selectedTypes.HasExactly(1))
            {
                tcmEditter.Italicize = false;
                tcmEditter.Text = NationalInstruments.TextCode.Resources.LocalizedStrings.TypeNameCommand_Text;
            }
            else
            {
                tcmEditter.Italicize = true;
                tcmEditter.Text = PlatformFramework.Resources.LocalizedStrings.ConfigurationHeaderControl_MultipleTypes;
            }

            // Always enabled; only the displayed text and its style change with the selection.
            return true;
        }

        /// <summary>
        /// Handles removing terminal
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Selected view models.</param>
        /// <param name="host">Composition host</param>
        /// <param name="site">Document edit site.</param>
        private static void HandleRemoveTerminal(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Filters the selection down to variable view models. Other item kinds are not
            // removed.
            var selectedVariables = selection.OfType<VariableViewModel>();
            if (!selectedVariables.Any())
            {
                // An empty selection is reported as an internal error, since can-execute requires
                // a non-empty selection of variables.
                Log.ReportErrorInternal(0x4c1343e8, "Tried to execute remove terminals with no terminals selected.");
                return;
            }

            // One transaction, taken from the first variable's manager, wraps every delete so the
            // removal commits as one step.
            using (var transaction = selectedVariables.First().TransactionManager.BeginTransaction("Remove selected variables from text code node"))
            {
                foreach (VariableViewModel vm in selectedVariables)
                {
                    // Each delete gets a DeleteContext built from the full set of selected
                    // variables, not just the one being deleted.
                    vm.Delete(new DeleteContext(selectedVariables));
                }
                // Commit runs only after every delete returns. If one throws, the using block
                // disposes the transaction without reaching Commit.
                transaction.Commit();
            }
        }

        private static bool HandleCanRemoveTerminal(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Shares its rule with the direction commands: non-empty, all variables, none
            // read-only.
            return TextCodeEditorCommands.AllViewModelsAreEditableTerminals(selection);
        }

        /// <summary>
        /// Handles moving the selected terminals to the side given by the parameter.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Selected view models.</param>
        /// <param name="host">Composition host</param>
        /// <param name="site">Document edit site.</param>
        private static void HandleChangeTerminalSide(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // parameter.Parameter must hold a Direction; the bound instances created with
            // SetParameter supply it.
            var selectedVariables = selection.OfType<VariableViewModel>();
            Direction newDirection = (Direction)parameter.Parameter;
            // An empty selection or an Unknown direction leaves everything unchanged and opens no
            // transaction.
            if (!selectedVariables.Any() || newDirection == Direction.Unknown)
                return;

            // All moves across all affected nodes share one transaction and commit together at the
            // end.
            using (var transaction = selectedVariables.First().TransactionManager.BeginTransaction("Change direction"))
            {
                // Terminals are grouped by their owning node so stacking positions are computed
                // per node. Variables that are not terminals are dropped by OfType.
                var terminalsPerTextCodeNode = selectedVariables
                    .Select(vm => (object)vm.Model)
                    .OfType<TerminalVariable>()
                    .GroupBy(terminalVariable => terminalVariable.TextCodeNode);

                foreach (var textCodeNodeGroup in terminalsPerTextCodeNode)
                {
                    // The key is the owning node, or null for terminals that have none.
                    var textCodeNode = textCodeNodeGroup.Key;
                    if (textCodeNode == null)
                    {
                        //We are changing a terminal which has no parent. We will just set the Direction
                        foreach (var terminal in textCodeNodeGroup.OrderBy(v => v.Top))
                        {
                            terminal.Direction = newDirection;
                        }
                        continue;
                    }

                    // A deferred query over the node's variables. It is evaluated twice, by Any
                    // and by Max, before any terminal is moved.
                    var targetDirectionVariables = textCodeNode.Variables.Where(v => v.Direction == newDirection);

                    //First figure out where to put the variables we are going to move over.
                    float top = targetDirectionVariables.Any() ? targetDirectionVariables.Max(v => v.Bounds.Bottom) : textCodeNode.VariableGuideMargin.Top;
                    // The start is the bottom of the lowest variable already on the target side,
                    // or the node's top guide margin when that side is empty, snapped to the grid.
                    top = TextCodeNode.ToGrid(top, true);

                    //Move over the variables
                    foreach (TerminalVariable terminal in textCodeNodeGroup.Where(v => v.Direction == Terminal.GetOppositeDirection(newDirection)).OrderBy(v => v.Top))
                    {
                        // The usable bottom edge is the node height minus the bottom guide margin.
                        // It is recomputed on each pass because the height may have grown.
                        var space = textCodeNode.Height - textCodeNode.VariableGuideMargin.Bottom;
                        // Only terminals currently on the opposite side are moved, stacked top to
                        // bottom in their original vertical order. Those already on the target
                        // side keep their place.
                        var nextTop = TextCodeNode.ToGrid(top + terminal.Height, true);

                        //If a side is going to overflow, increase the size of the node, only in increments of grid size
                        if (nextTop > space)
                        {
                            // Grows the node by exactly the overflow. Example: space 100 and
                            // nextTop 120 add 20 to the height, making space 120 on the next pass,
                            // so the node ends just tall enough.
                            textCodeNode.Height += nextTop - space;
                        }

                        // The direction changes before Top is set. The running top then advances
                        // so the next terminal stacks below this one.
                        terminal.Direction = newDirection;
                        terminal.Top = top;
                        top = nextTop;
                    }
                }
                // Commit comes after every group is processed, so node growth and terminal moves
                // land together.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Enabled for a writable terminal selection and a known side. The checked state reports
        /// whether every selected terminal already faces that side.
        /// </summary>
        private static bool HandleCanChangeTerminalSide(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Without a checkable parameter, the radio-button state cannot be shown, so the
            // command is disabled.
            var checkableParameter = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
            // The same cast as the execute handler, so both see the direction supplied by the
            // bound instance.
            Direction side = (Direction)parameter.Parameter;
            if (!TextCodeEditorCommands.AllViewModelsAreEditableTerminals(selection) || side == Direction.Unknown || checkableParameter == null)
                return false;

            var allTerminals = selection.Select(vm => vm.Model).OfType<TerminalVariable>();
            var checkedTerminals = allTerminals.Where(m => m.Direction == side);
            // Example: three terminals, two of them inputs. Asking for Input compares 3 with 2 and
            // shows unchecked; asking for Output compares 3 with 1 and also shows unchecked. Both
            // stay enabled.
            checkableParameter.IsChecked = (allTerminals.Count() == checkedTerminals.Count());
            return true;
        }

        /// <summary>
        /// Binds the numeric text box's value to a CurrentCaretLine property through the shell
        /// helper, then attaches a line-position validation rule to the same visual.
        /// </summary>
        private static void CaretLineCommandAttachToVisualHelper(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, "CurrentCaretLine")(visual, parameter, selection, host, site);
            TextCodeCaretPositionValidationRule.AddTextCodeCaretPositionValidationRuleToVisual(visual, CaretPositionKind.Line);
        }

        /// <summary>
        /// Overload for plain relay commands, which have no selection. The active document editor's
        /// view model is wrapped as a one-item selection and passed on.
        /// </summary>
        private static void CaretLineCommandAttachToVisualHelper(PlatformVisual visual, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CaretLineCommandAttachToVisualHelper(visual, parameter, new DocumentEditControlViewModel[] { site.ActiveDocumentEditor.ViewModel }, host, site);
        }

        /// <summary>
        /// Column version of the helper: it binds to CurrentCaretColumn and validates column
        /// positions.
        /// </summary>
        private static void CaretColumnCommandAttachToVisualHelper(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, "CurrentCaretColumn")(visual, parameter, selection, host, site);
            TextCodeCaretPositionValidationRule.AddTextCodeCaretPositionValidationRuleToVisual(visual, CaretPositionKind.Column);
        }

        /// <summary>
        /// Plain-command overload for the column box; it wraps the active editor's view model in
        /// the same way.
        /// </summary>
        private static void CaretColumnCommandAttachToVisualHelper(PlatformVisual visual, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CaretColumnCommandAttachToVisualHelper(visual, parameter, new DocumentEditControlViewModel[] { site.ActiveDocumentEditor.ViewModel }, host, site);
        }

        /// <summary>
        /// An empty selection returns false explicitly, because All on an empty sequence would be
        /// true. Any item that is not a VariableViewModel, or is read-only, makes the result false.
        /// </summary>
        internal static bool AllViewModelsAreEditableTerminals(IEnumerable<IViewModel> selection)
        {
            if (selection.Any())
            {
                return selection.All(viewModel => viewModel is VariableViewModel && !((VariableViewModel)viewModel).IsReadOnly);
            }
            return false;
        }

        /// <summary>
        /// Takes the name from a string parameter first, then from the command parameter of a wired
        /// command instance on the associated visual. Returns null when neither yields a string.
        /// </summary>
        private static string GetTerminalName(ICommandParameter parameter)
        {
            //Default case for shell commands (add input/output terminal)
            string stringParameter = parameter.Parameter as string;
            if (stringParameter != null)
            {
                return stringParameter;
            }
            //Case for wired commands (Add terminal by name)
            ShellCommandInstance wiredInstance = parameter.AssociatedVisual.Command as ShellCommandInstance;
            // Reached only when Parameter is not a string; a non-string CommandParameter also
            // yields null.
            if (wiredInstance != null)
            {
                return wiredInstance.CommandParameter as string;
            }
            return null;
        }

        /// <summary>
        /// Adds a Double-typed terminal. Its vertical position comes from the context-menu click,
        /// or is -1 when the click was not on the matching border.
        /// </summary>
        private static void AddTerminal(ICommandParameter parameter, TextNodeViewModel viewModel, Direction direction)
        {
            if (viewModel == null)
                return;
            var terminalName = GetTerminalName(parameter);
            var variableY = DetermineClickPositionOnBorderOfContextMenu(parameter, viewModel, direction);
            // The float position is truncated toward zero by the int cast; for example, 37.8
            // becomes 37.
            viewModel.AddTerminal(terminalName, direction, PFTypes.Double, (int)variableY);
        }

        /// <summary>
        /// Read-only nodes never accept terminals. A missing name makes the check succeed, and
        /// otherwise canFunc decides for the named terminal.
        /// </summary>
        private static bool CanAddTerminal(ICommandParameter parameter, TextNodeViewModel viewModel, Func<TextNodeViewModel, string, bool> canFunc)
        {
            if (viewModel.IsReadOnly)
                return false;

            // returning true here is required for the command bar controls to not be treated as
            // disabled when there is no terminal name provided (as in the case of this command).
            var terminalName = GetTerminalName(parameter);
            // The true result keeps the command bar control enabled when this command carries no
            // name.
            if (string.IsNullOrEmpty(terminalName))
                return true;

            return canFunc(viewModel, terminalName);
        }

        private static bool CanAddInputTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // True when at least one selected text node can take the named input: the name must
            // not already be an input terminal and must be among the node's available input
            // variables.
            return selection
                .OfType<TextNodeViewModel>()
                .ToList()
                .Select(
                    vm => CanAddTerminal(parameter, vm, (viewModel, terminalName) =>
                    {
                        // string.Equals(string) compares ordinally and case-sensitively, so names
                        // differing only in case count as different.
                        if (viewModel.SortedInputTerminals.Any(t => ((Variable)t).Name.Equals(terminalName)))
                            return false;

                        // Availability is a plain Contains on the node's available input
                        // variables.
                        return viewModel.AvailableInputVariables.Contains(terminalName);
                    }))
                .Any(can => can);
        }

        private static void ExecuteAddInputTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Re-runs the check one item at a time by wrapping each as a single-item selection.
            // Only nodes that accept the name get the terminal, and non-text-node items fail the
            // check and are skipped.
            foreach (IViewModel vm in selection.Where(vm => CanAddInputTerminal(parameter, vm.ToEnumerable(), host, site)))
            {
                // The as-cast yields a text node here, because the filter passes only items that
                // OfType<TextNodeViewModel> keeps.
                AddTerminal(parameter, vm as TextNodeViewModel, Direction.Input);
            }
        }

        private static bool CanAddOutputTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Output counterpart: it rejects names already used by output terminals and requires
            // the name among the available output variables.
            return selection
                .OfType<TextNodeViewModel>()
                .ToList()
                .Select(
                    vm => CanAddTerminal(parameter, vm, (viewModel, terminalName) =>
                    {
                        if (viewModel.SortedOutputTerminals.Any(t => ((Variable)t).Name.Equals(terminalName)))
                            return false;

                        return viewModel.AvailableOutputVariables.Contains(terminalName);
                    }))
                .Any(can => can);
        }

        private static void ExecuteAddOutputTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Filters per item in the same way as the input version, so each accepting node gets
            // its own output terminal.
            foreach (var vm in selection.Where(vm => CanAddOutputTerminal(parameter, vm.ToEnumerable(), host, site)))
            {
                // The as-cast is non-null for the same reason as in the input version.
                AddTerminal(parameter, vm as TextNodeViewModel, Direction.Output);
            }
        }

        /// <summary>
        /// Returns the click's Y in node coordinates only when the context menu opened left of the
        /// left editor margin for an input, or right of the width minus the right margin for an
        /// output. Otherwise it returns -1.
        /// </summary>
        private static float DetermineClickPositionOnBorderOfContextMenu(ICommandParameter parameter, TextNodeViewModel viewModel, Direction direction)
        {
            float variableY = -1.0F;
            PlatformVisual textCode = viewModel.View;
            // When no ContextMenuInfo is available, the default -1 is returned unchanged.
            var info = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();


            if (info != null)
            {
                // An empty visual cannot map the click position, so the default is kept.
                if (!textCode.IsEmpty)
                {
                    // Example: width 200 and right margin 20. An output click at x 190 is past
                    // 180, so its Y is used, while a click at x 100 keeps -1.
                    var xPoint = info.ClickPosition.GetPosition(textCode).X;
                    if ((xPoint < viewModel.EditorMargin.Left && direction == Direction.Input) ||
                        (xPoint > (viewModel.TextCodeNode as TextCodeNode).Width - viewModel.EditorMargin.Right && direction == Direction.Output))
                    {
                        variableY = info.ClickPosition.GetPosition(textCode).Y;
                    }
                }
            }
            return variableY;
        }

        /// <summary>
        /// Shows the find view only when the host resolves a find view model; otherwise nothing
        /// happens.
        /// </summary>
        private static void ExecuteShowFindBox(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            FindViewModel findViewModel = host.GetCurrentFindViewModel();
            if (findViewModel != null)
            {
                findViewModel.ShowView();
            }
        }

        /// <summary>
        /// The mirror of the show handler: it closes the view when a find view model exists.
        /// </summary>
        private static void ExecuteHideFindBox(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            FindViewModel findViewModel = host.GetCurrentFindViewModel();
            if (findViewModel != null)
            {
                findViewModel.CloseView();
            }
        }

        private static void ExecuteActivateLineTextBox(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Asks the edit site to highlight the caret line command's visual. In the callback it
            // focuses the visual and selects its whole text, so typing replaces the line number.
            site.HighlightCommand(CaretLineCommand, visual =>
            {
                visual.Focus();

                // AsType gives null when the visual is not a TextBox. Focus still moves, but no
                // text is selected.
                TextBox textBoxControl = visual.AsType<TextBox>();
                if (textBoxControl != null)
                    textBoxControl.SelectAll();
            });
        }

        private static void ExecuteActivateStatusBarLineTextBox(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A missing edit control leaves focus where it is.
            DocumentEditControl editControl = site.EditControl;
            if (editControl != null)
            {
                // The edit control is cast to TextCodeDocumentEditControl to reach its status bar.
                // A null status bar leaves focus unchanged.
                StatusBarControl statusBarControl = (editControl as TextCodeDocumentEditControl).StatusBarControl;
                if (statusBarControl != null)
                    statusBarControl.FocusCurrentLineBox();
            }
        }

        /// <summary>
        /// Disabled for an empty document as well as when the comment action rejects the view.
        /// </summary>
        private static bool CanExecuteCommentSelection(ICommandParameter paramenter, ICompositionHost host, DocumentEditSite site)
        {
            IEditorView view = host.GetActiveEditorView();
            if (view == null)
                return false;
            // Short-circuits: the action's check runs first, then the snapshot length. A
            // zero-length snapshot disables the command.
            return
                _commentLinesAction.CanExecute(view) &&
                view.CurrentSnapshot.Length > 0;
        }

        private static void ExecuteCommentSelection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            IEditorView view = host.GetActiveEditorView();
            if (view == null)
                return;
            // Uses the shared action instance created at the end of the static constructor.
            _commentLinesAction.Execute(view);
        }

        /// <summary>
        /// Same rule as commenting: an active view, the action's approval and a non-empty snapshot.
        /// </summary>
        private static bool CanExecuteUncommentSelection(ICommandParameter paramenter, ICompositionHost host, DocumentEditSite site)
        {
            IEditorView view = host.GetActiveEditorView();
            if (view == null)
                return false;
            return
                _uncommentLinesAction.CanExecute(view) &&
                view.CurrentSnapshot.Length > 0;
        }

        private static void ExecuteUncommentSelection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            IEditorView view = host.GetActiveEditorView();
            if (view == null)
                return;
            // Uses the shared uncomment action instance.
            _uncommentLinesAction.Execute(view);
        }

        private static void ExecuteToggleRegionExpansion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel viewModel = host.GetTextCodeNodeDocumentViewModel();

            if (viewModel == null)
            {
                // A missing view model is logged as an unexpected call, since the expand and
                // collapse checks return false in that case.
                Log.ReportError(0xff4786b7, "Execute called unexpectedly");
            }

            // One toggle serves both the expand and collapse commands; the can-execute checks
            // decide which of them is offered.
            ToggleOutliningSelectionCommand.ToggleOutliningExpansion(viewModel);
        }

        private static bool CanExecuteExpandRegion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel viewModel = host.GetTextCodeNodeDocumentViewModel();

            if (viewModel == null)
                return false;

            var positionInfo = ToggleOutliningSelectionCommand.GetCaretOutliningPosition(viewModel);
            // Enabled only when the caret sits inside a collapsed region.
            return ToggleOutliningSelectionCommand.InCollapsedRegion(positionInfo);
        }

        private static bool CanExecuteCollapseRegion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel viewModel = host.GetTextCodeNodeDocumentViewModel();

            if (viewModel == null)
                return false;

            var positionInfo = ToggleOutliningSelectionCommand.GetCaretOutliningPosition(viewModel);
            // Enabled only when the caret is inside a region that is expanded. Inside any region,
            // exactly one of expand and collapse is enabled.
            return !ToggleOutliningSelectionCommand.IsNotInRegion(positionInfo) && !ToggleOutliningSelectionCommand.InCollapsedRegion(positionInfo);
        }

        /// <summary>
        /// Generic CanExecute method that checks that a node document commands view model is available.
        /// </summary>
        private static bool CanExecuteIfSingleAndNotReadOnly(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            bool debug = true;
            // Enablement rests only on resolving a node document commands view model from the
            // host; the parameter and site are not used.
            INodeDocumentCommandsViewModel commandsVM = NationalInstruments.TextCode.Design.ViewModelExtensions.GetNodeDocumentCommandsViewModel(null, host, debug);
            if (commandsVM == null)
                return false;
            return true;
        }

        /// <summary>
        /// Generic CanExecute method that checks that there is one and only one code node selected.
        /// </summary>
        private static bool CanExecuteIfSingleAndNotReadOnlySelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Two or more selected items, or none, give false straight away.
            if (selection.HasExactly(1))
            {
                //At least one of the things selected is a TextCodeNode
                INodeDocumentCommandsViewModel vm = selection.OfType<INodeDocumentCommandsViewModel>().FirstOrDefault();
                // Needs an item implementing INodeDocumentCommandsViewModel that has a document
                // view model. Its writability then becomes the result.
                if (vm != null && vm.TextCodeNodeDocumentViewModel != null)
                    return !vm.IsReadOnly;
            }
            return false;
        }

        /// <summary>
        /// Generic CanExecute method that checks that a node document commands view model is available.
        /// </summary>
        private static bool CanExecuteIfSingle(ICompositionHost host)
        {
            bool debug = true;
            // The same lookup as CanExecuteIfSingleAndNotReadOnly; the caret boxes use it to
            // decide whether they are enabled.
            INodeDocumentCommandsViewModel commandsVM = NationalInstruments.TextCode.Design.ViewModelExtensions.GetNodeDocumentCommandsViewModel(null, host, debug);
            if (commandsVM == null)
                return false;
            return true;
        }

        #region Helpers

        private static void SetActiveEditorViewFocus(ICompositionHost host)
        {
            // Returns keyboard focus to the active editor when a caret box is executed; with no
            // active view, nothing happens.
            IEditorView editorView = host.GetActiveEditorView();
            if (editorView == null)
                return;
            editorView.Focus();
        }

        private static ICommandEx GetRemoveTerminalCommand()
        {
            ICommandEx ret = DocumentCommands.Delete;
            // Sets the remove-terminal label on the object obtained from DocumentCommands.Delete
            // and returns that object.
            ret.LabelTitle = TextCodeStrings.RemoveTerminal;
            return ret;
        }
        #endregion Helpers

        #region Comments Command Group

        /// <summary>
        /// Command for the comments menu command group.
        /// </summary>
        public static readonly ICommandEx CommentsCommandGroup;

        /// <summary>
        /// Comments the selection in the text code block.
        /// </summary>
        public static readonly ICommandEx CommentSelectionCommand;

        /// <summary>
        /// Uncomments the selection in the text code block.
        /// </summary>
        public static readonly ICommandEx UncommentSelectionCommand;

        #endregion Comments Command Group

        #region Edit Command Group

        /// <summary>
        /// Inserts a code snippet on the TextCodeNode.
        /// </summary>
        public static readonly ICommandEx InsertCodeSnippetCommand;

        /// <summary>
        /// Surrounds the selection with a code snippet on the TextCodeNode.
        /// </summary>
        public static readonly ICommandEx SurroundWithCodeSnippetCommand;

        /// <summary>
        /// Formats the entire document.
        /// </summary>
        public static readonly ICommandEx FormatDocumentCommand;
        
        /// <summary>
        /// Formats the selection.
        /// </summary>
        public static readonly ICommandEx FormatSelectionCommand;

        /// <summary>
        /// Formats the entire document.
        /// </summary>
        public static readonly ICommandEx FormatDocumentConfigCommand;
        
        /// <summary>
        /// Formats the selection.
        /// </summary>
        public static readonly ICommandEx FormatSelectionConfigCommand;

        #endregion // Edit Command Group

        #region Outlining
        /// <summary>
        /// Command group for the region commands
        /// </summary>
        public static readonly ICommandEx RegionsCommandGroup;

        /// <summary>
        /// Command for adding an outline to the current line
        /// </summary>
        public static readonly ICommandEx CreateCollapsibleRegionCommand;

        /// <summary>
        /// Command for expanding a specific region
        /// </summary>
        public static readonly ICommandEx ExpandRegionCommand;

        /// <summary>
        /// Command for collapsing a specific region
        /// </summary>
        public static readonly ICommandEx CollapseRegionCommand;

        /// <summary>
        /// Command for expanding and collapsing a specific region
        /// </summary>
        public static readonly ICommandEx ToggleCollapsedRegionCommand;

        /// <summary>
        /// Command for removing an outline from a specific region
        /// </summary>
        public static readonly ICommandEx RemoveCollapsibleRegionCommand;

        /// <summary>
        /// Commmand for starting and stopping automatic outlining
        /// </summary>
        public static readonly ICommandEx ToggleAutomaticOutliningModeCommand;

        /// <summary>
        /// Command for collapsing to the definition of the selected region
        /// </summary>
        public static readonly ICommandEx CollapseToDefinitionsCommand;

        /// <summary>
        /// Command for toggling outlining expansion for all regions
        /// </summary>
        public static readonly ICommandEx ToggleAllOutliningCommand;

        /// <summary>
        /// Command for collapsing all outline regions.
        /// </summary>
        public static readonly ICommandEx CollapseAllOutliningCommand;

        /// <summary>
        /// Command for expanding all outline regions.
        /// </summary>
        public static readonly ICommandEx ExpandAllOutliningCommand;
        #endregion

        #region Display Find Box Command
        /// <summary>
        /// Command for displaying the find box
        /// </summary>
        public static readonly ICommandEx DisplayFindBoxCommand;
        #endregion

        #region Hide Find Box Command
        /// <summary>
        /// Command for hiding the find box
        /// </summary>
        public static readonly ICommandEx HideFindBoxCommand;
        #endregion

        #region StatusBarLineTextBox
        /// <summary>
        /// Activates the Line TextBox from the TextCodeDocumentEditControl
        /// </summary>
        public static readonly ICommandEx ActivateLineTextBoxCommand;

        /// <summary>
        /// Activates the Line TextBox from the StatusBarControl
        /// </summary>
        public static readonly ICommandEx ActivateStatusBarLineTextBoxCommand;
        #endregion

        #region Node Appearance Command Group
        /// <summary>
        /// Created for grouping node appearance commands
        /// </summary>
        public static readonly ICommandEx NodeAppearanceCommandGroup;
        #endregion

        #region Terminal Command Group
        /// <summary>
        /// Created for grouping terminal commands
        /// </summary>
        public static readonly ICommandEx TerminalCommandGroup;
        #endregion

        #region Text Operations Command Group
        /// <summary>
        /// Created for grouping text operations commands
        /// </summary>
        public static readonly ICommandEx TextOperationsCommandGroup;
        #endregion

        #region Edit Terminal Direction
        /// <summary>
        /// Created for grouping terminal direction commands
        /// </summary>
        public static readonly ICommandEx TerminalDirectionCommandGroup;

        /// <summary>
        /// Command for editing the name of a terminal in a TextCode.
        /// </summary>
        public static readonly ICommandEx EditTerminalNameCommand;

        /// <summary>
        /// Command for changing type of a terminal in a TextCode.
        /// </summary>
        public static readonly ICommandEx TypeNameCommand;

        /// <summary>
        /// Command for adding an input terminal to a node.
        /// </summary>
        public static readonly ICommandEx AddInputTerminalSelectionCommand;

        /// <summary>
        /// Command for adding an input terminal to a node.
        /// </summary>
        public static readonly ICommandEx AddInputTerminalCommand;

        /// <summary>
        /// Command for adding an output terminal to a node.
        /// </summary>
        public static readonly ICommandEx AddOutputTerminalSelectionCommand;

        /// <summary>
        /// Command for adding an output terminal to a node.
        /// </summary>
        public static readonly ICommandEx AddOutputTerminalCommand;

        /// <summary>
        /// Command for removing a terminal from a node.
        /// </summary>
        public static readonly ICommandEx RemoveTerminalCommand;

        /// <summary>
        /// Command for changing a terminal from one side to the other.
        /// </summary>
        public static readonly ICommandEx ChangeToOutputBaseCommand, ChangeToOutputCommand;

        /// <summary>
        /// Command for changing a terminal from one side to the other.
        /// </summary>
        public static readonly ICommandEx ChangeToInputBaseCommand, ChangeToInputCommand;

        #endregion Edit Terminal Direction

        #region Context Menu Weights
        /// <summary>
        /// Weight for cut/copy/paste command context menu entries
        /// </summary>
        public static readonly double CutCopyPasteWeight;

        /// <summary>
        /// Weight for create terminal command context menu entries
        /// </summary>
        public static readonly double CreateTerminalWeight;

        /// <summary>
        /// Weight for find/preferences command context menu entries
        /// </summary>
        public static readonly double FindPreferencesWeight;

        /// <summary>
        /// Weight for formatting command context menu entries
        /// </summary>
        public static readonly double FormattingWeight;

        /// <summary>
        /// Weight for change terminal command context menu entries
        /// </summary>
        public static readonly double ChangeTerminalWeight;
        #endregion

        /// <summary>
        /// Command for creating terminals
        /// </summary>
        public static readonly ICommandEx CreateTerminalsMenu;

        /// <summary>
        /// TextBox that shows the line at the caret.
        /// </summary>
        public static readonly ICommandEx CaretLineCommand;

        /// <summary>
        /// TextBox that shows the column at the caret.
        /// </summary>
        public static readonly ICommandEx CaretColumnCommand;

        /// <summary>
        /// TextBox that shows the line at the caret. Used for selection.
        /// </summary>
        public static readonly ICommandEx CaretLineSelectionCommand;

        /// <summary>
        /// TextBox that shows the column at the caret. Used for selection.
        /// </summary>
        public static readonly ICommandEx CaretColumnSelectionCommand;

        #region Member vars

        /// <summary>
        /// Read by both the can-execute and execute paths of the comment command, always with the
        /// currently active view.
        /// </summary>
        private static readonly CommentLinesAction _commentLinesAction;
        /// <summary>
        /// The uncomment counterpart, used in the same way by the uncomment handlers.
        /// </summary>
        private static readonly UncommentLinesAction _uncommentLinesAction;

        #endregion Member vars
    }
}
