/*
 * Builds the configuration pane for documentation nodes on a system diagram and supplies the
 * static commands its controls are bound to. CreateConfigurationPaneCommandContentCore lays out a
 * header with title and subtitle rows, then one comment category holding visibility check boxes,
 * the description box, font and color editors, a row of shape controls and the image settings,
 * each section added through a helper method in a fixed order. Each editable command pairs a
 * can-execute handler, which reads the current selection and writes its state into the command
 * parameter for display, with an execute handler that writes the parameter's value back to the
 * selected DocumentationNodeViewModel objects. Most execute handlers open a user transaction on
 * the active project, set one property on each node and commit once after the loop. Every handler
 * that reads the selection filters it with OfType, so other selected items are ignored.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using Linq = System.Linq.Enumerable;
using NationalInstruments.PlatformFramework.Resources;
using LineStyle = NationalInstruments.Core.LineStyle;
using LocalizedStrings = NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings;
using PlatformLocalizedStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Command content for the documentation node.
    /// </summary>
    internal sealed partial class DocumentationNodeCommandContentService : CommandContentService
    {
        #region Image Settings

        /// <summary>
        /// Read-only command that shows the original image resolution.
        /// </summary>
        public static readonly ICommandEx OriginalImageSizeCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_OriginalImageSize,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:OriginalImageSizeCommand"),
            SupportsMultipleSelection = false
        }.HandleCanExecute(HandleCanExecuteOriginalImageSizeCommand);

        /// <summary>
        /// Read-only command that shows the size of the image when it is displayed.
        /// </summary>
        public static readonly ICommandEx ActualImageSizeCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_ActualImageSize,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:ActualImageSizeCommand"),
            SupportsMultipleSelection = false
        }.HandleCanExecute(HandleCanExecuteActualImageSizeCommand);

        /// <summary>
        /// Command to change the title of the selected DocumentationNodes.
        /// </summary>
        public static readonly ICommandEx TitleCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:TitleCommand")
        }.HandleExecute(HandleExecuteTitleCommand)
        .HandleCanExecute(HandleCanExecuteTitleCommand);

        /// <summary>
        /// Command to change the subtitle of the selected DocumentationNodes.
        /// </summary>
        public static readonly ICommandEx SubtitleCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeSubtitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:SubtitleCommand")
        }.HandleExecute(HandleExecuteSubtitleCommand)
        .HandleCanExecute(HandleCanExecuteSubtitleCommand);

        /// <summary>
        /// Command to change the title visibility of the selected DocumentationNodes.
        /// </summary>
        public static readonly ICommandEx TitleVisibilityCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeTitleVisibility,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:TitleVisibilityCommand")
        }.HandleExecute(OnToggleTitleVisibility)
        .HandleCanExecute(CanToggleTitleVisiblity);

        /// <summary>
        /// Command to change the subtitle visibility of the selected DocumentationNodes.
        /// </summary>
        public static readonly ICommandEx SubtitleVisibilityCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeSubtitleVisibility,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:SubtitleVisibilityCommand")
        }.HandleExecute(OnToggleSubtitleVisibility)
        .HandleCanExecute(CanToggleSubtitleVisiblity);

        /// <summary>
        /// Command to change the description visibility of the selected DocumentationNodes.
        /// </summary>
        public static readonly ICommandEx DescriptionVisibilityCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeDescriptionVisibility,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:DescriptionVisibilityCommand")
        }.HandleExecute(OnToggleDescriptionVisibility)
        .HandleCanExecute(CanToggleDescriptionVisiblity);

        /// <summary>
        /// Command to display label for custom image visibility
        /// </summary>
        public static readonly ICommandEx ImageVisibilityLabelCommand = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:ImageVisibilityLabelCommand")
        }.HandleCanExecute(OnSetupImageVisibilityLabel);

        /// <summary>
        /// Provides the model space for adding the custom image specific commands.
        /// </summary>
        private static readonly ICommandEx CustomImageGroup = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DocumentationNodeCommandContentService), nameof(CustomImageGroup))
        };

        /// <summary>
        /// Command to toggle the visibility of the selected DocumentationNodes image.
        /// </summary>
        public static readonly ICommandEx ImageVisibilityCommand = new ShellSelectionRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:ImageVisibilityCommand")
        }.HandleExecute(OnToggleImageVisibility)
        .HandleCanExecute(CanToggleImageVisiblity);

        /// <summary>
        /// Command to toggle the fixed padding of the selected DocumentationNodes image.
        /// </summary>
        public static readonly ICommandEx FixedImagePaddingCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_FixedImagePadding,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:FixedImagePaddingCommand")
        }.HandleExecute(SetFixedImagePadding)
        .HandleCanExecute(CanSetFixedImagePadding);
        #endregion

        #region ShapeCustomization

        /// <summary>
        /// Label-less group command that AddShapeCustomizationControls passes to context.AddGroup,
        /// so the background color, border color, border style and border thickness controls share
        /// one column layout. Its help id is built from the class and field names through nameof
        /// rather than from a literal string like the other commands.
        /// </summary>
        private static readonly ICommandEx ShapeCustomizationGroup = new ShellRelayCommand {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DocumentationNodeCommandContentService), nameof(ShapeCustomizationGroup)),
        };

        /// <summary>
        /// ShellCommand for setting the border color.
        /// </summary>
        public static readonly ICommandEx BorderColorCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = PlatformLocalizedStrings.ShapeViewModel_BrushLineColor,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BorderColorCommand")
        }.HandleExecute(HandleSetBorderColor)
        .HandleCanExecute(HandleCanSetBorderColor);

        /// <summary>
        /// ShellCommand for setting the background color
        /// </summary>
        public static readonly ICommandEx BackgroundColorCommand = new ShellSelectionRelayCommand
        {
            LabelTitle = PlatformLocalizedStrings.ShapeViewModel_BrushFillColor,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BackgroundColorCommand")
        }.HandleExecute(HandleSetBackgroundColor)
         .HandleCanExecute(HandleCanSetBackgroundColor);

        /// <summary>
        /// The choices for the border thickness, with their labels
        /// </summary>
        private static readonly ICommandParameter _setStrokeThicknessCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                    new ChoiceCommandParameterChoice(0f, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), string.Empty /* no icon since using text*/),
                            LocalizedStrings.SystemHardwareComment_StrokeThickness_NoOutline),
                    new ChoiceCommandParameterChoice(1f, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness1Pixel.png"),
                            PlatformLocalizedStrings.ShapeViewModel_StrokeThickness1Pixel),
                    new ChoiceCommandParameterChoice(2f, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness2Pixels.png"),
                            PlatformLocalizedStrings.ShapeViewModel_StrokeThickness2Pixels),
                    new ChoiceCommandParameterChoice(3f, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness3Pixels.png"),
                            PlatformLocalizedStrings.ShapeViewModel_StrokeThickness3Pixels),
                    new ChoiceCommandParameterChoice(4f, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness4Pixels.png"),
                            PlatformLocalizedStrings.ShapeViewModel_StrokeThickness4Pixels),
                    new ChoiceCommandParameterChoice(5f, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness5Pixels.png"),
                            PlatformLocalizedStrings.ShapeViewModel_StrokeThickness5Pixels),
            },
        };

        /// <summary>
        /// ShellCommand for changing the border thickness. The parameter defines the thickness.
        /// </summary>
        public static readonly ShellCommandInstance BorderThicknessCommand = new ShellCommandInstance(new ShellSelectionRelayCommand
        {
            LabelTitle = PlatformLocalizedStrings.ShapeViewModel_StrokeThickness,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BorderThicknessCommand"),
        }.HandleExecute(HandleSetBorderThickness)
        .HandleCanExecute(CanSetBorderThickness), _setStrokeThicknessCommandParameter);

        /// <summary>
        /// ShellCommand for changing the border style. The parameter defines the style.
        /// </summary>
        public static readonly ICommandEx BorderStyleCommand = new ShellCommandInstance(new ShellSelectionRelayCommand
        {
            LabelTitle = LocalizedStrings.DecorationCommands_BorderStyle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BorderStyleCommand"),
        }.HandleExecute(HandleSetBorderStyle)
        .HandleCanExecute(CanSetBorderStyle), ShapeViewModel.SetStrokeStyleCommandParameter);
        #endregion


        /// <summary>
        /// Populates the configuration pane for documentation nodes
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Drives both header rows. With exactly one item selected the title and subtitle are
            // editable. With none or several, the header uses the generic instance-name and
            // type-name commands instead.
            bool singleSelection = context.Selection.HasExactly(1);
            // Everything in this block goes into the pane header; the body follows in a separate
            // block below.
            using (context.AddConfigurationPaneHeaderContent())
            {
                // For a multi-selection the first row is still a text box, but it is bound to
                // ElementViewModel.HeaderInstanceNameCommand instead of TitleCommand.
                var firstRowCommand = singleSelection ? TitleCommand : ElementViewModel.HeaderInstanceNameCommand;
                var firstRowFactory = new TextBoxFactory()
                {
                    CreateLabel = false
                };
                // The second row is the only one whose control type depends on selection size;
                // CreateSubtitleTextFactory returns read-only static text for several items and an
                // editable text box for one.
                var secondRowCommand = singleSelection ? SubtitleCommand : ElementViewModel.TypeNameCommand;
                var secondRowFactory = CreateSubtitleTextFactory(singleSelection);

                // Placeholder labels take their text from whichever command was chosen above. For
                // one node the label shows SubtitleCommand's title, and for two nodes it shows
                // ElementViewModel.TypeNameCommand's title.
                var secondRowLabelPlaceholderFactory = CreateLabelPlaceholderFactory(secondRowCommand.LabelTitle);

                var firstRowLabelPlaceholderFactory = CreateLabelPlaceholderFactory(firstRowCommand.LabelTitle);

                // Items go in as icon, top label, first row, bottom label, second row. Keep each
                // label placeholder immediately before the row it labels when changing this
                // sequence.
                using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
                {
                    // Icon
                    context.AddHeaderIconCommand(SystemDocumentCommandContentUtilities.IconCommand);
                    context.Add(ElementViewModel.TopLabelPlaceholderCommand, firstRowLabelPlaceholderFactory);
                    context.Add(firstRowCommand, firstRowFactory);
                    context.Add(ElementViewModel.BottomLabelPlaceholderCommand, secondRowLabelPlaceholderFactory);
                    context.Add(secondRowCommand, secondRowFactory);
                }
            }

            // Body of the pane. Every control except the user-created documentation content sits
            // inside the comment command group, so they render under one category.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(CommentCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // Title, subtitle and description visibility check boxes come first in the
                    // category.
                    AddVisibilityTogglers(context);

                    // The description uses a fixed 70-unit-tall text box with no label of its own.
                    var descriptionControlFactory = new TextBoxFactory()
                    {
                        CreateLabel = false,
                        Height = 70,
                    };

                    context.Add(CommentCommands.Description, descriptionControlFactory);
                    // Font family, size and style are three separate comment commands combined
                    // into one font editor.
                    context.AddFontEditor(CommentCommands.FontFamily, CommentCommands.FontSize, CommentCommands.FontStyle);

                    context.Add(CommentCommands.ForegroundBrush,
                        new ColorBoxFactory
                        {
                            ColorOnly = true
                        });
                    // Closing sequence of the category: shape controls, a separator, then the
                    // image settings.
                    AddShapeCustomizationControls(context);
                    // A new separator command is created on each pane build; only its fixed unique
                    // id string identifies it.
                    context.Add(CreateSeparatorCommand("DocumentationNodeRightRailSeparator1"), SeparatorFactory.ForConfigurationPane);
                    AddImageSettingsControls(context);
                }
                // Added after the comment group is closed, so user-created documentation content
                // for the selection appears outside that category.
                context.AddUserCreatedDocumentationCommandContentForCollection<IViewModel>(context.Selection);
            }
        }


        /// <summary>
        /// Chooses the second header row's control. It returns read-only StaticTextFactory when
        /// singleSelection is false and an editable TextBoxFactory when it is true. Both suppress
        /// the built-in label because the header adds its own placeholder label.
        /// </summary>
        private ICommandVisualFactory CreateSubtitleTextFactory(bool singleSelection)
        {
            ICommandVisualFactory secondRowFactory;
            if (!singleSelection)
            {
                secondRowFactory = new StaticTextFactory
                {
                    CreateLabel = false,
                };
            }
            else
            {
                secondRowFactory = new TextBoxFactory
                {
                    CreateLabel = false
                };
            }
            return secondRowFactory;
        }

        /// <summary>
        /// Builds the static label shown beside a header row, using the given title as fixed text
        /// and centering it vertically in its cell.
        /// </summary>
        private StaticTextFactory CreateLabelPlaceholderFactory(string labelTitle)
        {
            return new StaticTextFactory
            {
                Text = labelTitle,
                CreateLabel = false,
                TextVerticalAlignment = VerticalAlignment.Center,
            };
        }

        /// <summary>
        /// Wraps a unique id in an otherwise empty ShellRelayCommand, so a separator can be added
        /// through context.Add like any other command.
        /// </summary>
        private ShellRelayCommand CreateSeparatorCommand(string uniqueId)
        {
            return new ShellRelayCommand
            {
                UniqueId = uniqueId
            };
        }

        private void AddShapeCustomizationControls(ICommandPresentationContext context)
        {
            // Two auto-sized columns and two star columns. The star columns share leftover width
            // in a 0.7 to 1 ratio, so 170 units left over becomes 70 and 100.
            var columnDefinitions = new List<ColumnDefinition>
            {
                new ColumnDefinition() {Width = GridLength.Auto},
                new ColumnDefinition() {Width = GridLength.Auto},
                new ColumnDefinition() {Width = new GridLength(.7, GridUnitType.Star)},
                new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)}
            };

            var layoutFactory = new NColumnLayoutFactory
            {
                ColumnSpacing = 5,
                ColumnDefinitions = columnDefinitions
            };

            // Four controls, one per column definition above, added in this order: background
            // color, border color, border style, border thickness.
            using (context.AddGroup(ShapeCustomizationGroup, layoutFactory))
            {
                // Each shape control suppresses its label and turns tool tips on instead.
                context.Add(BackgroundColorCommand, new ColorBoxFactory
                {
                    CreateLabel = false,
                    ShowToolTip = true,
                    ColorOnly = true
                });

                // Same color box as the background one, with BorderColorBox set for the border
                // variant.
                context.Add(BorderColorCommand, new ColorBoxFactory
                {
                    CreateLabel = false,
                    ShowToolTip = true,
                    ColorOnly = true,
                    BorderColorBox = true
                });

                // Style and thickness are combo boxes over choice parameters. Style uses
                // ShapeViewModel.SetStrokeStyleCommandParameter, and thickness uses the six-entry
                // list from 0 to 5.
                context.Add(BorderStyleCommand, new ChoiceComboBoxFactory
                {
                    CreateLabel = false,
                    ShowToolTip = true
                });

                context.Add(BorderThicknessCommand, new ChoiceComboBoxFactory
                {
                    CreateLabel = false,
                    ShowToolTip = true
                });
            }
        }

        /// <summary>
        /// Each check box is bound to a command whose can-execute handler reflects the selection's
        /// current flag and whose execute handler sets it inside a transaction.
        /// </summary>
        private void AddVisibilityTogglers(ICommandPresentationContext context)
        {
            context.Add(TitleVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
            context.Add(SubtitleVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
            context.Add(DescriptionVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
        }

        /// <summary>
        /// Image block, in order: a caption row, a group pairing the visibility check box with an
        /// image path picker, the fixed-padding check box, and the two read-only size lines.
        /// </summary>
        private void AddImageSettingsControls(ICommandPresentationContext context)
        {

            // ImageVisibilityCommand has no LabelTitle, and its check box suppresses the label.
            // This separate static text row supplies the caption instead, filled by
            // OnSetupImageVisibilityLabel.
            context.Add(ImageVisibilityLabelCommand, new StaticTextFactory
            {
                CreateLabel = false
            });

            // An auto-sized column for the check box and a star column for the path selector, with
            // spacing of 10 rather than the 5 used in the shape row.
            var columnDefinitions = new List<ColumnDefinition>
            {
                new ColumnDefinition() {Width = GridLength.Auto},
                new ColumnDefinition() {Width = new GridLength(.5, GridUnitType.Star)}
            };

            var layoutFactory = new NColumnLayoutFactory
            {
                ColumnSpacing = 10,
                ColumnDefinitions = columnDefinitions
            };

            using (context.AddGroup(CustomImageGroup, layoutFactory))
            {
                context.Add(ImageVisibilityCommand, new CheckBoxFactory
                {
                    CreateLabel = false
                });

                // The path can only be chosen by browsing for an image file. The text box is not
                // editable, no clear button is shown, and a 5-unit right margin is kept.
                var pathSelectorFactory = new PathSelectorFactory()
                {
                    CreateLabel = false,
                    AllowTextBoxEditing = false,
                    BrowseOption = BrowseOption.ImageFile,
                    ShowClearSelectionButton = false,
                    Margin = new SMThickness(0, 0, 5, 0),
                    Filters = VisualStyleCommands.ImageFileDialogFilter,
                };

                // The image path is bound to VisualStyleCommands.CustomImage, so setting the image
                // goes through that command rather than through a handler in this class.
                context.Add(VisualStyleCommands.CustomImage, pathSelectorFactory);
            }

            // Fixed padding sits outside the group and uses the standard configuration-pane check
            // box with its own label.
            context.Add(FixedImagePaddingCommand, CheckBoxFactory.ForConfigurationPane);

            // Both size lines are read-only text that their can-execute handlers refresh. Each of
            // these commands has SupportsMultipleSelection set to false.
            context.Add(OriginalImageSizeCommand, new StaticTextFactory());
            context.Add(ActualImageSizeCommand, new StaticTextFactory());
        }

        #region Image Settings

        /// <summary>
        /// Fills the original-size text from the first DocumentationNodeViewModel in the selection
        /// and always reports executable. Enumerable.First throws if the selection contains no
        /// documentation node.
        /// </summary>
        private static bool HandleCanExecuteOriginalImageSizeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            var firstSelection = Linq.First(selection.OfType<DocumentationNodeViewModel>());

            UpdateTextParameterToImageSize(textParameter, firstSelection.OriginalImageSize, firstSelection.IsImageVisible);

            return true;
        }

        /// <summary>
        /// Same as the original-size handler but reads ActualImageSize instead of
        /// OriginalImageSize.
        /// </summary>
        private static bool HandleCanExecuteActualImageSizeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            var firstSelection = Linq.First(selection.OfType<DocumentationNodeViewModel>());

            UpdateTextParameterToImageSize(textParameter, firstSelection.ActualImageSize, firstSelection.IsImageVisible);

            return true;
        }

        /// <summary>
        /// Writes a size into the text parameter. With the image visible, Width and Height are
        /// passed as the arguments of the localized resolution format in the current culture, so a
        /// 640 by 480 image passes 640 and 480. With the image hidden, the not-visible message
        /// replaces the size. A parameter that is not a TextCommandParameter arrives as null and
        /// nothing changes.
        /// </summary>
        private static void UpdateTextParameterToImageSize(ITextCommandParameter textParameter, Size imageSize, bool isImageVisible)
        {
            if (textParameter == null)
                return;

            // Italics are cleared on every refresh, whether a size or the not-visible message is
            // shown.
            textParameter.Italicize = false;
            textParameter.Text = isImageVisible
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.DecorationCommands_ImageResolution,
                    imageSize.Width, imageSize.Height)
                : LocalizedStrings.DecorationCommands_ImageNotVisible;
        }

        #endregion

        #region Label Settings

        /// <summary>
        /// Applies the entered text to every selected documentation node, so with several nodes
        /// selected they all receive the same title.
        /// </summary>
        private static void HandleExecuteTitleCommand(ICommandParameter parameter,
                                                      IEnumerable<IViewModel> selection,
                                                      ICompositionHost host,
                                                      DocumentEditSite site)
        {
            var title = TextCommandParameter.GetText(parameter);

            foreach (var node in selection.OfType<DocumentationNodeViewModel>())
            {
                node.Title = title;
            }
        }

        /// <summary>
        /// Shows the node's title only when exactly one documentation node is selected; with none
        /// or several the text box is empty. Italics are turned off, and the command stays
        /// executable in every case, even when the parameter is not a TextCommandParameter.
        /// </summary>
        private static bool HandleCanExecuteTitleCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;

            if (textParameter != null)
            {
                var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
                var title = selectedNodes.Length == 1 ? selectedNodes.First().Title : string.Empty;
                textParameter.Italicize = false;
                textParameter.Text = title;
            }

            return true;
        }

        /// <summary>
        /// Counterpart of the title handler for Subtitle; every selected documentation node
        /// receives the same text.
        /// </summary>
        private static void HandleExecuteSubtitleCommand(ICommandParameter parameter,
                                                      IEnumerable<IViewModel> selection,
                                                      ICompositionHost host,
                                                      DocumentEditSite site)
        {
            var subtitle = TextCommandParameter.GetText(parameter);

            foreach (var node in selection.OfType<DocumentationNodeViewModel>())
            {
                node.Subtitle = subtitle;
            }
        }

        /// <summary>
        /// Writes through TextCommandParameter.SetText instead of casting, and leaves italics
        /// unchanged. The subtitle is shown only for exactly one selected node; otherwise the text
        /// is empty.
        /// </summary>
        private static bool HandleCanExecuteSubtitleCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
            var FirstSubtitle = selectedNodes.Length == 1 ? selectedNodes.First().Subtitle : string.Empty;

            TextCommandParameter.SetText(parameter, FirstSubtitle);

            return true;
        }

        /// <summary>
        /// Reads the check state, with true passed to IsCheckedOrDefault as the fallback. It
        /// applies that state to every selected node inside one user transaction committed after
        /// the loop, so all nodes change together.
        /// </summary>
        private static void OnToggleTitleVisibility(ICommandParameter parameter,
                                                     IEnumerable<IViewModel> selection,
                                                     ICompositionHost host,
                                                     DocumentEditSite site)
        {
            var isChecked = parameter.IsCheckedOrDefault(true);
            // The transaction comes from the active project of the shared IDocumentManager, not
            // from the edit site passed in.
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                "Change the selected nodes title visibility", TransactionPurpose.User))
            {
                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.IsTitleVisible = isChecked;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Executable only when at least one documentation node is selected. SetChecked receives
        /// every selected node with the IsTitleVisible selector, so the shown state is computed
        /// from the whole selection rather than from one node.
        /// </summary>
        private static bool CanToggleTitleVisiblity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (selectedNodes.Any())
            {
                parameter.SetChecked(selectedNodes, x => x.IsTitleVisible);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as title visibility, setting IsSubtitleVisible on every selected node in
        /// one committed transaction.
        /// </summary>
        private static void OnToggleSubtitleVisibility(ICommandParameter parameter,
                                                     IEnumerable<IViewModel> selection,
                                                     ICompositionHost host,
                                                     DocumentEditSite site)
        {
            var isChecked = parameter.IsCheckedOrDefault(true);
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                "Change the selected nodes subtitle visibility", TransactionPurpose.User))
            {
                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.IsSubtitleVisible = isChecked;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Returns false when no documentation node is selected; otherwise the check state comes
        /// from IsSubtitleVisible across the selection.
        /// </summary>
        private static bool CanToggleSubtitleVisiblity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (selectedNodes.Any())
            {
                parameter.SetChecked(selectedNodes, x => x.IsSubtitleVisible);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as title visibility, setting IsDescriptionVisible on every selected node in
        /// one committed transaction.
        /// </summary>
        private static void OnToggleDescriptionVisibility(ICommandParameter parameter,
                                                     IEnumerable<IViewModel> selection,
                                                     ICompositionHost host,
                                                     DocumentEditSite site)
        {
            var isChecked = parameter.IsCheckedOrDefault(true);
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                "Change the selected nodes description visibility", TransactionPurpose.User))
            {
                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.IsDescriptionVisible = isChecked;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Returns false when no documentation node is selected; otherwise the check state comes
        /// from IsDescriptionVisible across the selection.
        /// </summary>
        private static bool CanToggleDescriptionVisiblity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (selectedNodes.Any())
            {
                parameter.SetChecked(selectedNodes, x => x.IsDescriptionVisible);
                return true;
            }
            return false;
        }

        #endregion

        #region ImageSettings

        /// <summary>
        /// Can-execute only; it sets the caption text of the image row. It takes no selection, so
        /// the caption is the same localized string for any selection, and it always reports
        /// executable.
        /// </summary>
        private static bool OnSetupImageVisibilityLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.DecorationCommands_DocumentationNodeImage);

            return true;
        }

        /// <summary>
        /// Shows or hides the image on every selected node in one committed user transaction; the
        /// check state falls back to true.
        /// </summary>
        private static void OnToggleImageVisibility(ICommandParameter parameter,
                                             IEnumerable<IViewModel> selection,
                                             ICompositionHost host,
                                             DocumentEditSite site)
        {
            var isChecked = parameter.IsCheckedOrDefault(true);
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                "Change the selected nodes image visibility", TransactionPurpose.User))
            {
                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.IsImageVisible = isChecked;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Check state comes from IsImageVisible across the selection. It returns false, making the
        /// command non-executable, when no documentation node is selected.
        /// </summary>
        private static bool CanToggleImageVisiblity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (selectedNodes.Any())
            {
                parameter.SetChecked(selectedNodes, x => x.IsImageVisible);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets FixedImagePadding on every selected node in one transaction, using the same
        /// checked-or-true rule as the visibility toggles.
        /// </summary>
        private static void SetFixedImagePadding(ICommandParameter parameter,
                                             IEnumerable<IViewModel> selection,
                                             ICompositionHost host,
                                             DocumentEditSite site)
        {
            var isChecked = parameter.IsCheckedOrDefault(true);
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
            "Change the selected nodes image padding", TransactionPurpose.User))
            {
                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.FixedImagePadding = isChecked;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Enabled only while documentation nodes are selected, with the check state read from
        /// FixedImagePadding on all of them.
        /// </summary>
        private static bool CanSetFixedImagePadding(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedNodes = selection.OfType<DocumentationNodeViewModel>().ToArray();
            if (selectedNodes.Any())
            {
                parameter.SetChecked(selectedNodes, x => x.FixedImagePadding);
                return true;
            }

            return false;
        }

        #endregion

        #region Shape Settings

        /// <summary>
        /// Handler for setting border color
        /// </summary>
        private static void HandleSetBorderColor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                          ICompositionHost host, DocumentEditSite site)
        {
            // The transaction is opened before the brush is read. The color comes from the first
            // SMBrush service on the parameter, converted with AsBrush. If the parameter offers no
            // SMBrush, First throws before Commit is reached.
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                           "Change the selected nodes border color", TransactionPurpose.User))
            {
                var brush = parameter.QueryService<SMBrush>().First().AsBrush;

                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.BorderColor = brush;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Handler for setting background color
        /// </summary>
        private static void HandleSetBackgroundColor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                              ICompositionHost host, DocumentEditSite site)
        {
            // Same flow as the border color handler, writing BackgroundColor to each selected node
            // instead.
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
            "Change the selected nodes background color", TransactionPurpose.User))
            {
                var brush = parameter.QueryService<SMBrush>().First().AsBrush;

                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.BackgroundColor = brush;
                }

                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Handler for setting border thickness
        /// </summary>
        private static void HandleSetBorderThickness(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                              ICompositionHost host, DocumentEditSite site)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                "Change the selected nodes border thickness", TransactionPurpose.User))
            {
                // The chosen value is one of the float values from the thickness choices, 0f to
                // 5f, so the unboxing cast to float succeeds; picking the 3-pixel entry sets
                // BorderThickness to 3 on every node. A parameter that is not a
                // ChoiceCommandParameter throws on the cast.
                var border = (float)((ChoiceCommandParameter)parameter).Value;

                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.BorderThickness = border;
                }
                activeTransaction.Commit();
            }

        }

        /// <summary>
        /// Handler for if setting border thickness is executable
        /// </summary>
        private static bool CanSetBorderThickness(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                              ICompositionHost host, DocumentEditSite site)
        {
            // Shows the first selected node's thickness as the chosen entry, so with several nodes
            // of different thickness the combo box reflects only the first. Returns false when no
            // documentation node is selected.
            var firstSelection = selection.OfType<DocumentationNodeViewModel>().FirstOrDefault();
            if (firstSelection != null)
            {
                ((IChoiceCommandParameter)parameter).Chosen = firstSelection.BorderThickness;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handler for if setting border style is executable
        /// </summary>
        private static bool CanSetBorderStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Same rule as for thickness: the first selected node's BorderStyle becomes the chosen
            // entry, and the command is disabled with no documentation node selected.
            var firstSelection = selection.OfType<DocumentationNodeViewModel>().FirstOrDefault();
            if (firstSelection != null)
            {
                ((IChoiceCommandParameter)parameter).Chosen = firstSelection.BorderStyle;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handler for setting border style
        /// </summary>
        private static void HandleSetBorderStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                   ICompositionHost host, DocumentEditSite site)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            using (var activeTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                "Change the selected nodes border style", TransactionPurpose.User))
            {
                // The chosen value is cast to the LineStyle alias for
                // NationalInstruments.Core.LineStyle, so the choices in
                // ShapeViewModel.SetStrokeStyleCommandParameter must hold values of that type for
                // the cast to succeed.
                var lineStyle = (LineStyle)((ChoiceCommandParameter)parameter).Value;

                foreach (var node in selection.OfType<DocumentationNodeViewModel>())
                {
                    node.BorderStyle = lineStyle;
                }

                activeTransaction.Commit();
            }
        }

        #endregion
    }
}
