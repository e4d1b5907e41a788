/*
 * Builds the configuration-pane content shown for system document items: the header with icon,
 * label and sub-label or type, then the documentation, appearance, status, device-routes,
 * hardware-alias and user-comment groups. The static commands are paired with handlers, and the
 * can-execute handlers also fill the command parameter with the values to show: icon data, label
 * text, the current choice or the type name. Label choices come from intersecting the LabelService
 * options of every selected item. Combo-box label edits run in one document transaction, and
 * renames run as an awaited refactor for one content at a time. Header content must be added
 * before the documentation group so that the pane sections keep their order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.MetaDiagram.Design
{
   /// <summary>
   /// Utility class that encapsulates the common code shared between SystemElementModel,
   /// SystemElementModelSelection & SystemElementModelContext
   /// </summary>
   public static class SystemDocumentCommands
   {
      /// <summary>
      /// Margin to make item header children that typically live directly in header group
      /// line up in the standard position they should occupy in the header.
      /// </summary>
      public static readonly Thickness HeaderChildrenStandardMargin =
         new Thickness(ConfigurationPaneExtensions.StandardMargin.Left - 5, 0,
            ConfigurationPaneExtensions.StandardMargin.Right, 0);

      /// <summary>
      /// Main header group command.
      /// </summary>
      public static readonly ICommandEx MainHeaderGroup = new ShellRelayCommand
      {
         UniqueId = "NI.SystemDocumentCommands:MainHeaderGroupCommand",
         LabelTitle = string.Empty,
         Weight = 0.05,
      };

      /// <summary>
      /// An Icon label command bound to palette icon URI.
      /// </summary>
      public static readonly ICommandEx HeaderIcon = new ShellSelectionRelayCommand(
         null,
         HandleCanSetupPaletteIconCommand)
      {
         UniqueId = ContextHelpHelper.CreateCommandHelpId("IconCommand"),
         LabelTitle = String.Empty,
         Weight = 0.4,
      };

      /// <summary>
      /// A placeholder that can be use as a label above the label. Template contains a text block that can be
      /// styled according to this placeholder's values but that text block has no content.
      /// </summary>
      public static readonly ICommandEx TopLabelPlaceholder = new ShellCommandInstance(ElementViewModel.TopLabelPlaceholderCommand)
         .SetWeight(0.5).SetLabelTitle(string.Empty);

      /// <summary>
      /// A placeholder that can be use as a label below the label. Template contains a text block that can be
      /// styled according to this placeholder's values but that text block has no content.
      /// </summary>
      public static readonly ICommandEx BottomLabelPlaceholderCommand = new ShellCommandInstance(ElementViewModel.BottomLabelPlaceholderCommand)
         .SetWeight(0.6).SetLabelTitle(string.Empty);

      /// <summary>
      /// Label command.
      /// </summary>
      public static readonly ICommandEx Label = new ShellSelectionRelayCommand(
         HandleExecuteLabelCommand,
         HandleCanExecuteLabelCommand)
      {
         LabelTitle = SystemDiagramConstants.HeaderLabel,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"SystemDiagram:LabelCommand"),
         Weight = 0.55,
         ExcludedIfKeywords = LiveSystemDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
      };

      /// <summary>
      /// Label combo box command.
      /// </summary>
      public static readonly ICommandEx LabelComboBoxCommand = new ShellSelectionRelayCommand(
         HandleExecuteLabelComboBoxCommand,
         HandleCanExecuteLabelComboBoxCommand)
      {
         LabelTitle = SystemDiagramConstants.HeaderLabel,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"SystemDiagram:LabelComboBoxCommand"),
         Weight = 0.55,
         RequiredKeywords = LiveSystemDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
      };

      /// <summary>
      /// Another Label combo box command, this one for accessories.
      /// </summary>
      public static readonly ICommandEx AccessoryLabelComboBoxCommand = new ShellSelectionRelayCommand(
         HandleExecuteLabelComboBoxCommand,
         HandleCanExecuteLabelComboBoxCommand)
      {
         LabelTitle = SystemDiagramConstants.HeaderLabel,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"SystemDiagram:AccessoryLabelComboBoxCommand"),
         Weight = 0.55,
      };

      /// <summary>
      /// SubLabel command.
      /// </summary>
      public static readonly ICommandEx SubLabelCommand = new ShellSelectionRelayCommand(
         HandleExecuteSubLabelCommand,
         HandleCanExecuteSubLabelCommand)
      {
         LabelTitle = LocalizedStrings.SystemDiagramCommands_SubLabelCommand,
         Weight = 0.65,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"SystemDiagram:SubLabelCommand"),
      };

      /// <summary>
      /// Type command for generated names
      /// </summary>
      public static readonly ICommandEx UserDisplayType = new ShellSelectionRelayCommand(null,
         HandleCanExecuteUserDisplayTypeCommand)
      {
         LabelTitle = SystemDiagramConstants.TypeLabel,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"SystemDiagram:TypeCommand"),
         Weight = 0.65,
         UIType = "textBox",
      };

      /// <summary>
      /// Layout used only for the hostname-button form of the hardware alias: the first column
      /// takes a star share of the remaining width and the second sizes to its content. CreateLabel
      /// is true, so the group shows a label, and AddHardwareAliasConfigurationContent sets the
      /// group title to the alias display name.
      /// </summary>
      private static readonly NColumnLayoutFactory _hostnameLayoutFactory = new NColumnLayoutFactory
      {
         CreateLabel = true,
         ColumnDefinitions = new[] { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) } },
      };

      /// <summary>
      /// Creates the header and documentation content.
      /// </summary>
      public static void CreateHeaderAndDocumentationContent([NotNull] ICommandPresentationContext context,
         [NotNull] ISystemModelContent content)
      {
         // The header goes into its own header scope, and only then is the configuration pane
         // content scope opened for the documentation group.
         CreateHeaderContent(context, content);

         // the order correspond to the order of the sections.
         using (context.AddConfigurationPaneContent())
         {
            AddDocumentationContent(context, content);
         }
      }

      /// <summary>
      /// Creates the header content.
      /// </summary>
      public static void CreateHeaderContent(
         [NotNull] ICommandPresentationContext context,
         [NotNull] ISystemModelContent content)
      {
         // Everything added inside this scope belongs to the pane header; disposing the scope
         // closes it.
         using (context.AddConfigurationPaneHeaderContent())
         {
            // For multi-select we cannot have labels. The header will only show the image + Hardware-Alias
            if (context.Selection.HasExactly(1))
            {
               // Only a selection of exactly one item gets the label and sub-label layout.
               CreateHeaderContentForSingleSelection(context);
            }
            else
            {
               // A selection of zero items also reaches this branch, because HasExactly(1) is
               // false for it as well as for two or more.
               CreateHeaderContentForMultiSelection(context);
            }
         }
      }

      private static void CreateHeaderContentForSingleSelection(ICommandPresentationContext context)
      {
         // The cast gives null when the selected item is not a system document content view model,
         // so the rename check below tests for null before calling CanRename.
         var systemDocumentContent = context.Selection.First() as ISystemDocumentContentViewModel;
         var choices = GetLabelOptions(systemDocumentContent.ToEnumerable());
         var showLabelOptions = choices.Any();
         // A full label header is built when the item has label options to choose from or can be
         // renamed; otherwise the one-row header with icon and type is used.
         bool hasLabel = showLabelOptions || (systemDocumentContent != null && systemDocumentContent.CanRename());
         if (hasLabel)
         {
            // With label options the last row is a sub-label combo box; without them it is the
            // read-only type name from UserDisplayType, and the caption under the label matches
            // that choice.
            var labelCommand = showLabelOptions
               ? SubLabelCommand
               : UserDisplayType;

            var displayFactory = showLabelOptions
               ? (ICommandVisualFactory)new ChoiceComboBoxFactory()
               {
                  CreateLabel = false,
               }
               : new StaticTextFactory { CreateLabel = false };

            var bottomLabelDisplay = showLabelOptions
               ? LocalizedStrings.SystemDiagramCommands_SubLabelCommand
               : UserDisplayType.LabelTitle;

            // Label and LabelComboBoxCommand are both added at weight 0.55. Label excludes the
            // model-definition-type keyword and the combo-box command requires it, so the two are
            // set up as alternatives for the same slot.
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand,
               GridLayoutFactory.ForConfigurationPaneHeader))
            {
               context.AddHeaderIconCommand(HeaderIcon);
               context.Add(
                  TopLabelPlaceholder,
                  new StaticTextFactory
                  {
                     Text = LocalizedStrings.SystemDiagramConstants_LabelDisplayName,
                     CreateLabel = false,
                     TextVerticalAlignment = VerticalAlignment.Center,
                  });
               context.Add(Label, new TextBoxFactory { CreateLabel = false });
               context.Add(LabelComboBoxCommand, new ChoiceComboBoxFactory { CreateLabel = false });
               context.Add(BottomLabelPlaceholderCommand,
                  new StaticTextFactory
                  {
                     Text = bottomLabelDisplay,
                     CreateLabel = false,
                     TextVerticalAlignment = VerticalAlignment.Center,
                  });
               context.Add(labelCommand, displayFactory);
            }
         }
         else
         {
            // Items with no label options that cannot be renamed get a single-row header holding
            // only the icon and the type text.
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand,
                  GridLayoutFactory.ForConfigurationPaneHeaderOneRow))
            {
               context.AddHeaderIconCommand(HeaderIcon);

               context.Add(UserDisplayType,
                  new StaticTextFactory { CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
            }
         }
         // The separator after the header group is added in both branches, so every
         // single-selection header ends with it.
         context.Add(new ShellCommandInstance(MainHeaderGroup.CreateAdjacentSeparator()));
      }

      /// <summary>
      /// Multi-selection uses the placeholder, instance-name and type-name commands of
      /// ElementViewModel rather than this class's Label and SubLabel commands; only the bottom
      /// caption reuses UserDisplayType's title.
      /// </summary>
      private static void CreateHeaderContentForMultiSelection(ICommandPresentationContext context)
      {
         using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
         {
            context.AddHeaderIconCommand(HeaderIcon);
            context.Add(ElementViewModel.TopLabelPlaceholderCommand, new StaticTextFactory
            {
               Text = LocalizedStrings.SystemDiagramConstants_LabelDisplayName,
               CreateLabel = false,
               TextVerticalAlignment = VerticalAlignment.Center,
            });
            context.Add(ElementViewModel.HeaderInstanceNameCommand, new TextBoxFactory { CreateLabel = false });
            context.Add(ElementViewModel.BottomLabelPlaceholderCommand, new StaticTextFactory
            {
               Text = UserDisplayType.LabelTitle,
               CreateLabel = false,
               TextVerticalAlignment = VerticalAlignment.Center,
            });
            context.Add(ElementViewModel.TypeNameCommand, new StaticTextFactory { CreateLabel = false });
         }
      }

      /// <summary>
      /// Remove unnecessary commands for items that do not show these commands in their right rail header.
      /// </summary>
      public static void RemoveRightRailHeaderLabelAndSubLabelCommands(
         [NotNull] this ICommandPresentationContext context, 
         params ICommandEx[] exclusions)
      {
         // Each of the six single-selection header commands is removed unless it was passed in.
         // For example, passing only Label keeps the label text box and removes the other five;
         // passing nothing removes all six.
         RemoveCommandIfNotExcluded(context, exclusions, TopLabelPlaceholder);
         RemoveCommandIfNotExcluded(context, exclusions, Label);
         RemoveCommandIfNotExcluded(context, exclusions, LabelComboBoxCommand);
         RemoveCommandIfNotExcluded(context, exclusions, BottomLabelPlaceholderCommand);
         RemoveCommandIfNotExcluded(context, exclusions, SubLabelCommand);
         RemoveCommandIfNotExcluded(context, exclusions, UserDisplayType);
      }

      private static void RemoveCommandIfNotExcluded(ICommandPresentationContext context, ICommandEx[] exceptions, ICommandEx command)
      {
         // The check is a plain Contains on the exclusions array, so a command is kept only when
         // that same command is one of the exclusions.
         if (!exceptions.Contains(command))
         {
            context.Remove(command);
         }
      }

      /// <summary>
      /// Adds documentation content
      /// </summary>
      public static void AddDocumentationContent([NotNull] ICommandPresentationContext context, [NotNull] ISystemModelContent content)
      {
         // The documentation group starts collapsed and holds the context help, user manual and
         // specifications commands.
         using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand,
            WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
         {
            context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
            context.Add(ContextHelpHelper.UserManualCommand);
            context.Add(ContextHelpHelper.SpecsCommand);
         }
      }

      /// <summary>
      /// Adds appearance content for system items.
      /// </summary>
      public static void AddAppearanceContent(ICommandPresentationContext context, ISystemModelContent content)
      {
         // The appearance group starts collapsed and holds the command that toggles the view
         // facade.
         using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
         {
            context.Add(VisualStyleCommands.ToggleViewFacade);
         }
      }

      /// <summary>
      /// Adds serviceable status button for system items.
      /// </summary>
      public static void AddStatusButtonContent(this ICommandPresentationContext context, ISystemModelContent content, MonitorDataTypes dataTypes)
      {
         // The two using scopes nest: the main subgroup is created inside the device-details
         // group, and the status dialog command carries the requested monitor data types as its
         // parameter.
         using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsedWithoutMargin))
         using (context.AddGroup(DeviceDetailsCommands.MainSubgroup, WrapPanelLayoutFactory.ForConfigurationPaneWithoutExpander))
         {
            context.Add(DeviceDetailsCommands.StatusDialog.SetParameter(dataTypes));
         }
      }

      /// <summary>
      /// Adds the device routes button of a device (a driver plug-in's configuration pane) to the advanced group
      /// (<see cref="ContextHelpHelper.GetDeviceRoutesCommand"/>: the outside device configuration program opened on the device).
      /// </summary>
      public static void AddDeviceRoutesButtonContent(this ICommandPresentationContext context, ISystemModelContent content, string uniqueId)
      {
         // The device routes command is created for the given unique id and placed in the advanced
         // group.
         using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
         {
            context.Add(ContextHelpHelper.GetDeviceRoutesCommand(uniqueId));
         }
      }

      internal static void AddHardwareAliasConfigurationContent(ICommandPresentationContext context, ISystemModelContent content, SystemDocumentCommandHardwareNameDisplayType displayType, ChoiceCommandParameter choiceCommandParameter)
      {
         // A choice parameter is only valid with the ComboBox display type. For example,
         // WritableTextBox with a non-null parameter fails this assertion, while ComboBox with a
         // null parameter passes it.
         Log.Assert(0u, (displayType == SystemDocumentCommandHardwareNameDisplayType.ComboBox) || (choiceCommandParameter == null),
            "You passed combo box options, but did not request a combo box control.");
         var hardwareAliasCommand = IdentityCommands.DeviceName;
         // The user-facing alias string becomes the title either of the hostname group or of the
         // alias command itself, depending on the branch taken below.
         string hardwareAliasDisplayName = CommandContentService.GetUserFacingHardwareAliasString(content);
         // The hostname form shows the alias as trimmed text together with change and update
         // buttons inside a group that carries the title, so the alias command itself gets no
         // label.
         if (displayType == SystemDocumentCommandHardwareNameDisplayType.HostNameButton)
         {
            IdentityCommands.HardwareAliasGroup.LabelTitle = hardwareAliasDisplayName;
            using (context.AddGroup(IdentityCommands.HardwareAliasGroup, _hostnameLayoutFactory))
            {
               context.Add(hardwareAliasCommand, new StaticTextFactory()
               {
                  TextTrimming = TextTrimming.CharacterEllipsis,
                  CreateLabel = false
               });
               context.Add(RemoteSystemManagementCommands.HostnameChangeButton, ButtonFactory.ForConfigurationPane);
               context.Add(RemoteSystemManagementCommands.HostnameUpdateButton, ButtonFactory.ForConfigurationPane);
            }
         }
         else
         {
            // In the non-hostname forms the title goes on the alias command, because that command
            // is added without an enclosing group.
            hardwareAliasCommand.LabelTitle = hardwareAliasDisplayName;

            // WritableTextBox makes the alias editable and ComboBox attaches the caller's choices;
            // any other display type falls through to read-only text.
            switch (displayType)
            {
               case SystemDocumentCommandHardwareNameDisplayType.WritableTextBox:
                  context.Add(hardwareAliasCommand, TextBoxFactory.ForConfigurationPane);
                  break;

               case SystemDocumentCommandHardwareNameDisplayType.ComboBox:
                  context.Add(hardwareAliasCommand.SetParameter(choiceCommandParameter), ChoiceComboBoxFactory.ForConfigurationPane);
                  break;

               default:
                  context.Add(hardwareAliasCommand, StaticTextFactory.ForConfigurationPane);
                  break;
            }
         }
      }

      /// <summary>
      /// Adds user comments to systems that can be discovered
      /// </summary>
      public static void AddSystemUserCommentsConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
      {
         // Comments are offered only when the matching discovery content is a remote system
         // controller; for any other content nothing is added.
         if (content.FindMatchingDiscoveryContent().IsRemoteSystemController())
         {
            using (context.AddGroup(SystemCommentCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
            {
               // The comment box has a fixed height of 36 and accepts at most 64 characters.
               context.Add(SystemCommentCommands.SystemControllerComments, new TextBoxFactory
               {
                  CreateLabel = false,
                  Height = 36,
                  MaxLength = 64,
               });
            }
         }
      }

      /// <summary>
      /// This can-execute handler has no execute counterpart. Its work is the side effect of
      /// putting icon render data into the nine-grid parameter, and it returns true on every path,
      /// so the icon command is always enabled.
      /// </summary>
      private static bool HandleCanSetupPaletteIconCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
         DocumentEditSite site)
      {
         // Only the first provider in the selection decides which icon is shown.
         var provider = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault();

         if (provider != null)
         {
            var nineGridParameter = parameter as NineGridCommandParameter;
            // Distinct documentation names are used to tell a single logical item from a mixed
            // selection. The sequence is deferred, so it is evaluated again by Any and by
            // HasExactly.
            var selectedNames = selection.OfType<ElementViewModel>().Select(vm => vm.Element.Documentation.Name).Distinct();
            if (nineGridParameter != null && selectedNames.Any())
            {
               var paletteInfo = provider.SystemModelContent.QueryService<ISystemDocumentCommandDisplayInfo>().FirstOrDefault();
               // An IconUri from the display-info service takes precedence and is stretched to
               // fill the slot. This path does not look at how many names are selected.
               if (paletteInfo?.IconUri != null)
               {
                  var nineGrid = NineGridData.FromUri(paletteInfo.IconUri);
                  nineGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                  nineGrid.VerticalAlignment = VerticalAlignment.Stretch;
                  NineGridCommandParameter.SetData(nineGridParameter, new RenderDataCollection(nineGrid));
                  return true;
               }

               // Fallback: the palette icon path from the symbol metadata, resolved as a resource
               // relative to the provider's type.
               var palettePath = PaletteDisplayInfoMetadata.GetFrom(provider.SystemModelContent.GetMetadataFromSymbol())?.PaletteIconPath;
               if (!string.IsNullOrEmpty(palettePath))
               {
                  // For example, two selected elements named "A" and "B" give two distinct names
                  // and show the shared multi-select icon, while two elements both named "A" show
                  // the item's own palette icon.
                  var nineGrid = NineGridData.FromUri(selectedNames.HasExactly(1)
                     ? ResourceHelpers.MakeResourceUri(provider.GetType(), palettePath)
                     : ResourceHelpers.MakeResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/MultiSelect_40.xml"));
                  NineGridCommandParameter.SetData(nineGridParameter, new RenderDataCollection(nineGrid));
               }
            }
         }
         // When neither source yields an icon, the parameter is left as it was and the command
         // still reports it can execute.
         return true;
      }

      /// <summary>
      /// Handles the label command being executed.
      /// </summary>
      public static void HandleExecuteLabelCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // The new name is read from the text parameter and applied to every selected system model
         // content.
         var contents = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection);
         string newAliasName = NationalInstruments.Core.TextCommandParameter.GetText(parameter);

         // The rename is not awaited here, so this handler returns before the renames have
         // finished.
         AsyncHelpers.IgnoreAwait(RefactorAndRenameAsync(contents, newAliasName, site));
      }

      private static async Task RefactorAndRenameAsync(
         IEnumerable<ISystemModelContent> contents, string newAliasName, DocumentEditSite site)
      {
         // Each refactor-and-rename is awaited before the next one starts, so renames of different
         // contents never overlap.
         foreach (var content in contents)
         {
            var setter = new AliasNameRefactorSetter(content, site);
            await setter.RefactorAndRenameAsync(newAliasName);
         }
      }
      
      /// <summary>
      /// Check whether the label command can be executed
      /// </summary>
      public static bool HandleCanExecuteLabelCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // Besides deciding whether the label can be edited, this handler writes the text to show
         // into the parameter. With one item it shows the alias and enables the command only if
         // the item can be renamed. With several items it shows the multiple-values text and stays
         // disabled. With none it shows an empty string and stays disabled.
         bool canExecute = false;
         string labelText = string.Empty;
         var systemDocumentContexts =
            selection.OfType<ISystemDocumentContentViewModel>().ToArray();
         if (systemDocumentContexts.Length == 1)
         {
            var systemDocumentContext = systemDocumentContexts[0];
            canExecute = systemDocumentContext.CanRename();
            // This assumes the single view model also implements IProvideSystemDocumentContent,
            // because the cast result is used without a null check.
            var metaDiagramProvider = systemDocumentContext as IProvideSystemDocumentContent;
            labelText = metaDiagramProvider.SystemModelContent.AliasName;
            if (metaDiagramProvider.SystemModelContent.IsKind<SoftwareKind>())
            {
               // Software items show their alias without its extension; for example, an alias of
               // "Main.vi" is shown as "Main".
               labelText = LongPath.GetFileNameWithoutExtension(labelText);
            }
         }
         else if (systemDocumentContexts.Length > 1)
         {
            labelText = SystemDiagramConstants.MultipleValues;
         }

         TextCommandParameter.SetText(parameter, labelText);

         return canExecute;
      }

      /// <summary>
      /// Items without a LabelService are skipped, and items that have one narrow the set by
      /// intersection. For example, options {A, B, C} and {B, C, D} give {B, C}. A selection in
      /// which no item has the service returns an empty sequence.
      /// </summary>
      private static IEnumerable<LabelOption> GetLabelOptions(IEnumerable<IProvideSystemDocumentContent> selection)
      {
         HashSet<LabelOption> choices = null;

         // At the moment, we will allow the selection to have items that don't support labels.
         // Setting the label will not do anything for those items.
         // Show the label options as long as at least one of the items supports the service.
         // As an optimization, we will only show options on controls that have the same available options.
         // Any empty set will cause to not show the labels.
         foreach (var provider in selection)
         {
            // Null providers and providers with no content are skipped by the null-conditional
            // chain rather than throwing.
            var content = provider?.SystemModelContent;
            var labelService = content?.QueryService<LabelService>().FirstOrDefault();
            if (labelService != null)
            {
               // The queried service instance only serves as a presence check; the options
               // themselves come from the static LabelService.GetLabelOptions for the content.
               var chosenChoice = LabelService.GetLabelOptions(content);
               if (choices == null)
               {
                  // The first item in the selection initializes the selection.
                  choices = new HashSet<LabelOption>(chosenChoice);
               }
               else
               {
                  // If there are any additional items, we intersect them with the initial selection.
                  choices.IntersectWith(chosenChoice);
               }
            }
         }

         // No choices found, return empty set.
         return choices ?? Enumerable.Empty<LabelOption>();
      }

      private static void HandleExecuteLabelComboBoxCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // The main-label combo box writes the chosen value into MainLabel of each selected
         // hardware item.
         DoUpdateLabelName(parameter, selection, (content, chosenLabel) => content.MainLabel = chosenLabel);
      }

      private static bool HandleCanExecuteLabelComboBoxCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // Reads MainLabel to decide which choice the combo box shows as current.
         return CanUpdateLabelName(parameter, selection, content => content.MainLabel);
      }

      /// <summary>
      /// Executes the sub label updates.
      /// </summary>
      private static void DoUpdateLabelName(
         ICommandParameter parameter, IEnumerable<IViewModel> selection,
         Action<SystemHardware, string> setLabel)
      {
         // Only a choice parameter carries the selected value, so any other parameter type makes
         // the update do nothing.
         var chosenValueCommandParameter = parameter as ChoiceCommandParameter;
            
         if (chosenValueCommandParameter == null)
         {
            return;
         }

         // Only providers whose document content is SystemHardware are updated; other selected
         // items are ignored.
         var hardwareMockContents = selection
            .OfType<IProvideSystemDocumentContent>()
            .Select(provider => provider.SystemDocumentContent)
            .OfType<SystemHardware>()
            .ToArray();

         if (!hardwareMockContents.Any())
         {
            return;
         }

         // One transaction, taken from the facade of the first hardware item, records the label
         // changes for the whole selection, so a single undo reverts all of them.
         using (var transaction = DocumentModelUtilities.FindSystemModelFacade(hardwareMockContents.First()).TransactionManager
            .BeginTransaction("Update label name", TransactionPurpose.User))
         {
            foreach (var content in hardwareMockContents)
            {               
               // The chosen value is converted with ToString and the same string is written to
               // every selected item.
               setLabel(content, chosenValueCommandParameter.Chosen.ToString());
            }

            // The commit happens once, after every item is set. Clearing Choices afterwards makes
            // the next CanUpdateLabelName call rebuild the option list.
            transaction.Commit();
            // No reason to hold this reference after we commit.
            chosenValueCommandParameter.Choices = null;
         }
      }

      /// <summary>
      /// Returns false when the parameter is not a choice parameter or when no selected item is
      /// SystemHardware. Otherwise it fills Chosen and Parameter with the common label and returns
      /// true.
      /// </summary>
      private static bool CanUpdateLabelName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         Func<SystemHardware, string> getLabel)
      {
         var chosenValueCommandParameter = parameter as ChoiceCommandParameter;
         if (chosenValueCommandParameter == null)
         {
            return false;
         }

         var systemModelProviders = selection.OfType<IProvideSystemDocumentContent>().ToArray();

         var hardwareMockContents = systemModelProviders
            .Select(x => x.SystemDocumentContent)
            .OfType<SystemHardware>()
            .ToArray();

         if (!hardwareMockContents.Any())
         {
            return false;
         }

         // In a multi-select scenario, determine if all the selected options are the same.
         // If they are the same, then show that one as selected (otherwise it will show a blank
         //   selection item). Currently, a blank option seems better than an arbitrary option.
         var distinctLabels = hardwareMockContents.Select(getLabel).Distinct().ToArray();
         // For example, labels "X" and "X" give "X", while "X" and "Y" give an empty string. If
         // every label is null, the result is null.
         string label = distinctLabels.HasMoreThan(1) ? string.Empty : distinctLabels.FirstOrDefault();

         chosenValueCommandParameter.Chosen = label;
         chosenValueCommandParameter.Parameter = label;

         // Create menu only once because options are always same for certain hardware group (e.g. cRIO, LCD)
         // no need to re-create them every time drop down opened
         if (chosenValueCommandParameter.Choices == null)
         {
            // Each option becomes a choice whose value is its raw value and whose text is its
            // visible name, with no image. The options are the intersection computed over all
            // selected providers.
            chosenValueCommandParameter.Choices =
               GetLabelOptions(systemModelProviders).Select(x => new ChoiceCommandParameterChoice(x.RawValue, (ImageSource)null, x.VisibleName));
         }
         return true;
      }

      /// <summary>
      /// Handles the sub label command being executed.
      /// </summary>
      private static void HandleExecuteSubLabelCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // The sub-label combo box shares the main-label logic and differs only in writing
         // SubLabel.
         DoUpdateLabelName(parameter, selection, (content, chosenLabel) => content.SubLabel = chosenLabel);
      }

      private static bool HandleCanExecuteSubLabelCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // Reads SubLabel to decide which choice the sub-label combo box shows as current.
         return CanUpdateLabelName(parameter, selection, content => content.SubLabel);
      }

      /// <summary>
      /// Handles whether the display type command should be executed.
      /// </summary>
      private static bool HandleCanExecuteUserDisplayTypeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // A parameter that holds no value is left untouched, and the command is still reported as
         // executable.
         var valueParameter = parameter as IValueCommandParameter;
         if (valueParameter == null)
         {
            return true; // yes, you can execute
         }

         // Items whose display type name resolves to null are dropped before comparing, so they
         // neither add a value nor force the multiple-values text.
         var distinctDisplayTypeNames = selection
            .OfType<IProvideSystemDocumentContent>()
            .Select(provider => GetDisplayTypeName(provider.SystemModelContent))
            .Where(name => name != null)
            .Distinct();

         // For example, names "A" and "A" show "A", names "A" and "B" show the multiple-values
         // text, and no names at all show an empty string.
         valueParameter.Value = !distinctDisplayTypeNames.HasMoreThan(1)
            ? distinctDisplayTypeNames.FirstOrDefault() ?? string.Empty
            : SystemDiagramConstants.MultipleValues;

         return true; // yes, you can execute
      }

      /// <summary>
      /// The name is looked up in order: the display-info service's DisplayName, then the palette
      /// metadata for the symbol with the catalog item name as fallback. Null is returned when
      /// neither yields a result or when the content itself is null.
      /// </summary>
      private static string GetDisplayTypeName(ISystemModelContent content)
      {
         if (content == null)
         {
            return null;
         }

         var specificInfo = content
            .QueryService<ISystemDocumentCommandDisplayInfo>()
            .FirstOrDefault();

         if (specificInfo != null && specificInfo.DisplayName != null)
         {
            return specificInfo.DisplayName;
         }

         // We aren't using the queried value because we don't want to query the empty type.
         var metadata = PaletteDisplayInfoMetadata.GetFromOrDefault(content.GetMetadataFromSymbol(), GetCatalogItemNameFromSymbol(content));
         // When the metadata lookup yields nothing, the method returns null, and the caller drops
         // that item from the comparison.
         if (metadata != null)
         {
            return metadata.DisplayName;
         }

         return null;
      }

      private static XName GetCatalogItemNameFromSymbol(ISystemModelContent content)
      {
         // The catalog item name stored on the symbol is preferred; otherwise the name comes from
         // GetCatalogItemName on the content.
         if (content?.TryGetValue(FacadeSymbols.CatalogItemName, out XName catalogItemName) == true)
         {
            return catalogItemName;
         }
         return content.GetCatalogItemName();
      }
   }
}
