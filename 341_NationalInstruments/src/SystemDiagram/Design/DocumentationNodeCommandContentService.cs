/*
 * Builds the configuration pane for selected documentation nodes on a system diagram and supplies
 * the shell commands that its controls bind to. CreateConfigurationPaneCommandContentCore lays out
 * a header area and a content area, handing each command to a visual factory through the
 * presentation context. Each command pairs a can-execute handler with an execute handler. The
 * can-execute handler reads the selected DocumentationNodeViewModel instances and writes their
 * current value into the command parameter so the control shows it. The execute handler writes the
 * user's choice back to the selected documentation nodes. Most writes run inside a user
 * transaction from the active project, while the nested BrushCommand writes colors through the
 * system model facade instead of through view-model properties.
 */
namespace NationalInstruments.SystemDiagram.Design
{
  using System;
  using Core;
  using NationalInstruments.Composition;
  using NationalInstruments.ContextualHelp;
  using NationalInstruments.Controls;
  using NationalInstruments.Controls.Shell;
  using NationalInstruments.Design;
  using MetaDiagram.Design;

  using Restricted.SystemDesigner.Resources;
  using Shell;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SystemModel;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using static System.Linq.Enumerable;
  /// <summary>
  /// Every handler that receives a selection filters it with
  /// OfType&lt;DocumentationNodeViewModel&gt;, so other selected items are skipped rather than
  /// rejected.
  /// </summary>
  internal sealed class DocumentationNodeCommandContentService : CommandContentService
  {
    /// <summary>
    /// Has no execute handler. Its can-execute handler only fills the text parameter with the first
    /// selected node's original image size and keeps the command enabled, so the control works as a
    /// read-only readout.
    /// </summary>
    public static readonly ICommandEx OriginalImageSizeCommand = new ShellSelectionRelayCommand(
      null,
      HandleCanExecuteOriginalImageSizeCommand)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_OriginalImageSize,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:OriginalImageSizeCommand"),
      MultipleSelectionBehavior = MultipleSelectionSupport.AllSameType
    };

    /// <summary>
    /// Same read-only readout as OriginalImageSizeCommand, but its text comes from ActualImageSize
    /// instead.
    /// </summary>
    public static readonly ICommandEx ActualImageSizeCommand = new ShellSelectionRelayCommand(
      null,
      HandleCanExecuteActualImageSizeCommand)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_ActualImageSize,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:ActualImageSizeCommand"),
      MultipleSelectionBehavior = MultipleSelectionSupport.AllSameType
    };

    /// <summary>
    /// Used in the header only when exactly one item is selected; for larger selections the pane
    /// substitutes ElementViewModel.HeaderInstanceNameCommand.
    /// </summary>
    public static readonly ICommandEx TitleCommand = new ShellSelectionRelayCommand(
      HandleExecuteTitleCommand,
      HandleCanExecuteTitleCommand)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeTitle,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:TitleCommand")
    };

    public static readonly ICommandEx SubtitleCommand = new ShellSelectionRelayCommand(
      HandleExecuteSubtitleCommand,
      HandleCanExecuteSubtitleCommand)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeSubtitle,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:SubtitleCommand")
    };

    /// <summary>
    /// Check-box command: the toggle writes IsTitleVisible to the selected nodes and the
    /// can-execute handler reflects their current state back into the box. The subtitle,
    /// description, image and padding commands below follow the same pattern.
    /// </summary>
    public static readonly ICommandEx TitleVisibilityCommand = new ShellSelectionRelayCommand(
      OnToggleTitleVisibility,
      CanToggleTitleVisibility)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeTitleVisibility,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:TitleVisibilityCommand")
    };

    public static readonly ICommandEx SubtitleVisibilityCommand = new ShellSelectionRelayCommand(
      OnToggleSubtitleVisibility,
      CanToggleSubtitleVisibility)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeSubtitleVisibility,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:SubtitleVisibilityCommand")
    };

    public static readonly ICommandEx DescriptionVisibilityCommand = new ShellSelectionRelayCommand(
      OnToggleDescriptionVisibility,
      CanToggleDescriptionVisibility)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_DocumentationNodeDescriptionVisibility,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:DescriptionVisibilityCommand")
    };

    /// <summary>
    /// Supplies only the caption text shown before the custom image row, because that row's check
    /// box is created without a label of its own.
    /// </summary>
    public static readonly ICommandEx ImageVisibilityLabelCommand = new ShellRelayCommand(
      null,
      OnSetupImageVisibilityLabel)
    {
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:ImageVisibilityLabelCommand")
    };

    /// <summary>
    /// Serves only as a group key, so the image check box and the path picker are laid out together
    /// in one two-column group.
    /// </summary>
    private static readonly ICommandEx _customImageGroup = new ShellRelayCommand
    {
      UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DocumentationNodeCommandContentService), "CustomImageGroup")
    };
    /// <summary>
    /// Has no LabelTitle; its caption comes from ImageVisibilityLabelCommand instead.
    /// </summary>
    public static readonly ICommandEx ImageVisibilityCommand = new ShellSelectionRelayCommand(
      OnToggleImageVisibility,
      CanToggleImageVisibility)
    {
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:ImageVisibilityCommand"),
    };

    public static readonly ICommandEx FixedImagePaddingCommand = new ShellSelectionRelayCommand(
      SetFixedImagePadding,
      CanSetFixedImagePadding)
    {
      LabelTitle = LocalizedStrings.DecorationCommands_FixedImagePadding,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:FixedImagePaddingCommand")
    };

    /// <summary>
    /// Group key for the row holding the fill color, border color, border style and thickness
    /// controls.
    /// </summary>
    private static readonly ICommandEx _shapeCustomizationGroup = new ShellRelayCommand
    {
      UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DocumentationNodeCommandContentService), "ShapeCustomizationGroup")
    };

    /// <summary>
    /// The lambda reads the current brush so the color box can show it, and the symbol names the
    /// property that execute writes. The two color commands that follow differ only in which brush
    /// they read and which symbol they write.
    /// </summary>
    public static readonly ICommandEx ForegroundBrushCommand = new BrushCommand(vm => SMBrush.FromBrush(vm.ForegroundBrush), DecorationSymbols.ForegroundColor)
    {
      LabelTitle = PlatformFramework.Resources.LocalizedStrings.VisualModelCommands_ForegroundColorCommandName,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("CommentCommands", "ForegroundColor")
    };

    public static readonly ICommandEx BorderBrushCommand = new BrushCommand(vm => SMBrush.FromBrush(vm.BorderColor), DecorationSymbols.BorderColor)
    {
      LabelTitle = LocalizedStrings.ShapeViewModel_BrushLineColor,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BorderColorCommand")
    };

    public static readonly ICommandEx BackgroundBrushCommand = new BrushCommand(vm => SMBrush.FromBrush(vm.BackgroundColor), DecorationSymbols.BackgroundColor)
    {
      LabelTitle = LocalizedStrings.ShapeViewModel_BrushFillColor,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BackgroundColorCommand")
    };

    /// <summary>
    /// Choice values are boxed float literals, and HandleSetBorderThickness unboxes Value with a
    /// (float) cast. A choice added here as an int or a double would therefore throw
    /// InvalidCastException. The value 0 is the no-outline choice, and 1 to 5 are pixel widths.
    /// </summary>
    private static readonly ICommandParameter _setStrokeThicknessCommandParameter = new ChoiceCommandParameter
    {
      Choices = new ChoiceCommandParameterChoice[]
      {
        new ChoiceCommandParameterChoice(
          0f,
          ResourceHelpers.LoadImage(
            typeof(ShapeViewModel),
            string.Empty),
          LocalizedStrings.SystemHardwareComment_StrokeThickness_NoOutline),
        new ChoiceCommandParameterChoice(
          1f,
          ResourceHelpers.LoadImage(
            typeof(ShapeViewModel),
            "SourceModel/Design/Resources/ShapeStrokeThickness1Pixel.png"),
          LocalizedStrings.ShapeViewModel_StrokeThickness1Pixel),
        new ChoiceCommandParameterChoice(
          2f,
          ResourceHelpers.LoadImage(
            typeof(ShapeViewModel),
            "SourceModel/Design/Resources/ShapeStrokeThickness2Pixels.png"),
          LocalizedStrings.ShapeViewModel_StrokeThickness2Pixels),
        new ChoiceCommandParameterChoice(
          3f,
          ResourceHelpers.LoadImage(
            typeof(ShapeViewModel),
            "SourceModel/Design/Resources/ShapeStrokeThickness3Pixels.png"),
          LocalizedStrings.ShapeViewModel_StrokeThickness3Pixels),
        new ChoiceCommandParameterChoice(
          4f,
          ResourceHelpers.LoadImage(
            typeof(ShapeViewModel),
            "SourceModel/Design/Resources/ShapeStrokeThickness4Pixels.png"),
          LocalizedStrings.ShapeViewModel_StrokeThickness4Pixels),
        new ChoiceCommandParameterChoice(
          5f,
          ResourceHelpers.LoadImage(
            typeof(ShapeViewModel),
            "SourceModel/Design/Resources/ShapeStrokeThickness5Pixels.png"),
          LocalizedStrings.ShapeViewModel_StrokeThickness5Pixels)
      }
    };
    /// <summary>
    /// Pairs the thickness command with the shared choice parameter above, so the combo box offers
    /// exactly those six widths.
    /// </summary>
    public static readonly ShellCommandInstance BorderThicknessCommand = new ShellCommandInstance(
      new ShellSelectionRelayCommand(
        HandleSetBorderThickness,
        CanSetBorderThickness)
      {
        LabelTitle = LocalizedStrings.ShapeViewModel_StrokeThickness,
        UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BorderThicknessCommand")
      },
      _setStrokeThicknessCommandParameter);

    /// <summary>
    /// Uses the stroke style choices from ShapeViewModel. HandleSetBorderStyle casts the chosen
    /// value to LineStyle, so that parameter's values must be LineStyle values.
    /// </summary>
    public static readonly ICommandEx BorderStyleCommand = new ShellCommandInstance(
      new ShellSelectionRelayCommand(
        HandleSetBorderStyle,
        CanSetBorderStyle)
      {
        LabelTitle = LocalizedStrings.DecorationCommands_BorderStyle,
        UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:Decorations:BorderStyleCommand")
      },
      ShapeViewModel.SetStrokeStyleCommandParameter);

    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
      // Counts every selected item, not only documentation nodes. A documentation node selected
      // together with any other item therefore takes the multi-selection path.
      var singleSelection = context.Selection.HasExactly(1);
      using (context.AddConfigurationPaneHeaderContent())
      {
        // With one item, the header shows editable title and subtitle boxes. Otherwise it falls
        // back to the generic element name and type name, and the subtitle becomes static text.
        var titleCommand = singleSelection ? TitleCommand : ElementViewModel.HeaderInstanceNameCommand;
        var titleFactory = new TextBoxFactory { CreateLabel = false };
        var typeNameCommand = singleSelection ? SubtitleCommand : ElementViewModel.TypeNameCommand;
        var typeNameFactory = CreateSubtitleTextFactory(singleSelection);
        // The placeholder labels reuse the chosen command's LabelTitle, so they switch together
        // with the commands in the multi-selection case.
        var titleLabelPlaceholderFactory = CreateLabelPlaceholderFactory(titleCommand.LabelTitle);
        var typeNameLabelPlaceholderFactory = CreateLabelPlaceholderFactory(typeNameCommand.LabelTitle);

        using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
        {
          context.AddHeaderIconCommand(SystemDocumentCommands.HeaderIcon);
          // Each label placeholder is added immediately before the field it names.
          context.Add(ElementViewModel.TopLabelPlaceholderCommand, titleLabelPlaceholderFactory);
          context.Add(titleCommand, titleFactory);
          context.Add(ElementViewModel.BottomLabelPlaceholderCommand, typeNameLabelPlaceholderFactory);
          context.Add(typeNameCommand, typeNameFactory);
        }
      }

      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(CommentCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
        {
          AddVisibilityTogglers(context);

          var descriptionFactory = new TextBoxFactory
        {
          CreateLabel = false,
          Height = 70d,
        };
          context.Add(CommentCommands.Description, descriptionFactory);

          context.AddFontEditor(CommentCommands.FontFamily, CommentCommands.FontSize, CommentCommands.FontStyle);
          context.Add(
            ForegroundBrushCommand,
            new ColorBoxFactory { ColorOnly = true });
          AddShapeCustomizationControls(context);
          context.Add(
            CreateSeparatorCommand("DocumentationNodeRightRailSeparator1"),
            SeparatorFactory.ForConfigurationPane);
          AddImageSettingsControls(context);
        }

        // Added after the comment group has closed, so user-created documentation for the
        // selection is not part of that group.
        context.AddUserCreatedDocumentationCommandContentForCollection(context.Selection);
      }
    }
    /// <summary>
    /// Returns an editable box for one selected item and read-only text for several, matching the
    /// subtitle command chosen in the header. The casts give both branches of the conditional the
    /// common interface type.
    /// </summary>
    private ICommandVisualFactory CreateSubtitleTextFactory(bool singleSelection) =>
      singleSelection
        ? (ICommandVisualFactory)new TextBoxFactory { CreateLabel = false }
        : (ICommandVisualFactory)new StaticTextFactory { CreateLabel = false };
    private StaticTextFactory CreateLabelPlaceholderFactory(string labelTitle) =>
      new StaticTextFactory
      {
        Text = labelTitle,
        CreateLabel = false,
        TextVerticalAlignment = VerticalAlignment.Center
      };

    /// <summary>
    /// Builds a new command on each call, and the given id is the only thing that distinguishes it.
    /// </summary>
    private ShellRelayCommand CreateSeparatorCommand(string uniqueId) =>
      new ShellRelayCommand
      {
        UniqueId = uniqueId
      };

    private void AddShapeCustomizationControls(ICommandPresentationContext context)
    {
      // Four columns for the four controls added below. The first two size to their content, and
      // the last two split the remaining width 0.7 to 1. For example, 170 units of leftover width
      // become 70 and 100.
      var columnDefinitions = new List<ColumnDefinition>
      {
        new ColumnDefinition { Width = GridLength.Auto },
        new ColumnDefinition { Width = GridLength.Auto },
        new ColumnDefinition { Width = new GridLength(.7d, GridUnitType.Star) },
        new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) }
      };
      NColumnLayoutFactory layout = new NColumnLayoutFactory { ColumnDefinitions = columnDefinitions,
                                                               ColumnSpacing =5.0
      };

      using (context.AddGroup(_shapeCustomizationGroup, layout))
      {
      var commonColorChooser = new ColorBoxFactory
      {
        CreateLabel = false,
        ShowToolTip = true,
        ColorOnly = true
      };
      // Same settings as the common chooser, but flagged as a border color box.
      var borderColorChooser = new ColorBoxFactory
      {
        CreateLabel = false,
        ShowToolTip = true,
        ColorOnly = true,
        BorderColorBox = true
      };

      var borderStyleChooser = new ChoiceComboBoxFactory { CreateLabel = false, ShowToolTip = true };
      var strokeThicknessChooser = new ChoiceComboBoxFactory { CreateLabel = false, ShowToolTip = true };

      context.Add(BackgroundBrushCommand, commonColorChooser);
      context.Add(BorderBrushCommand, borderColorChooser);
      context.Add(BorderStyleCommand, borderStyleChooser);
      context.Add(BorderThicknessCommand, strokeThicknessChooser);
      }
    }

    private void AddVisibilityTogglers(ICommandPresentationContext context)
    {
      context.Add(TitleVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
      context.Add(SubtitleVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
      context.Add(DescriptionVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
    }

    private void AddImageSettingsControls(ICommandPresentationContext context)
    {
      // The caption is added outside the image group, just before the row it names.
      context.Add(ImageVisibilityLabelCommand, new StaticTextFactory { CreateLabel = false });

      // The check-box column sizes to its content, and the single star column takes all the
      // remaining width for the path picker. Because it is the only star column, its 0.5 weight
      // does not change its share.
      var columnDefinitions = new List<ColumnDefinition>
      {
        new ColumnDefinition { Width = GridLength.Auto },
        new ColumnDefinition { Width = new GridLength(.5d, GridUnitType.Star) }
      };
      NColumnLayoutFactory layout = new NColumnLayoutFactory
      {
        ColumnDefinitions = columnDefinitions,
        ColumnSpacing = 10.0,
      };
      using (context.AddGroup(_customImageGroup, layout))
      {
      context.Add(
        ImageVisibilityCommand,
        new CheckBoxFactory { CreateLabel = false });

      // File picker for the custom image. The path can be changed only through the Open File
      // dialog, no clear button is shown, and the dialog is filtered to image file types.
      var requirementViewBox =
          new PathSelectorFactory
          {
            CreateLabel = false,
            AllowTextBoxEditing = false,
            BrowseOption = BrowseOption.OpenFile,
            ShowClearSelectionButton = false,
            Margin = new SMThickness(0, 0, 5, 0),
            Filters = VisualStyleCommands.ImageFileDialogFilter
          };
      context.Add(VisualStyleCommands.CustomImage, requirementViewBox);
      }
      context.Add(
        FixedImagePaddingCommand,
        CheckBoxFactory.ForConfigurationPane);

      // Read-only size readouts; their text is set by the can-execute handlers of these two
      // commands.
      context.Add(
        OriginalImageSizeCommand,
        new StaticTextFactory());
      context.Add(
        ActualImageSizeCommand,
        new StaticTextFactory());
    }

    /// <summary>
    /// Always returns true and works only by side effect, writing the first documentation node's
    /// original size into the text parameter. Other selected nodes are not read, so with several
    /// nodes selected only the first node's size appears.
    /// </summary>
    private static bool HandleCanExecuteOriginalImageSizeCommand(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // The as cast yields null for any other parameter type, and UpdateTextParameterToImageSize
      // then returns without changing anything.
      var text = parameter as TextCommandParameter;

      var viewModel = selection.OfType<DocumentationNodeViewModel>().First();
      UpdateTextParameterToImageSize(text, viewModel.OriginalImageSize, viewModel.IsImageVisible);
      return true;
    }

    /// <summary>
    /// Same as the original-size handler, but it reads ActualImageSize.
    /// </summary>
    private static bool HandleCanExecuteActualImageSizeCommand(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var text = parameter as TextCommandParameter;

      var viewModel = selection.OfType<DocumentationNodeViewModel>().First();
      UpdateTextParameterToImageSize(text, viewModel.ActualImageSize, viewModel.IsImageVisible);
      return true;
    }

    /// <summary>
    /// Writes either the formatted size or the not-visible message, and clears italics in both
    /// cases. For a visible 640 by 480 image, the resolution format string receives 640 and 480 as
    /// its two arguments, formatted with the current culture.
    /// </summary>
    private static void UpdateTextParameterToImageSize(ITextCommandParameter textParameter, Size imageSize, bool isImageVisible)
    {
      if (textParameter == null)
      {
        return;
      }

      textParameter.Italicize = false;
      var imageSizeResolutionText = isImageVisible
        ? string.Format(
          System.Globalization.CultureInfo.CurrentCulture,
          LocalizedStrings.DecorationCommands_ImageResolution,
          imageSize.Width,
          imageSize.Height)
        : LocalizedStrings.DecorationCommands_ImageNotVisible;

      textParameter.Text = imageSizeResolutionText;
    }

    /// <summary>
    /// Copies the entered text to every selected documentation node, not only the first one.
    /// </summary>
    private static void HandleExecuteTitleCommand(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      string name = TextCommandParameter.GetText(parameter);
      foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
      {
        viewModel.Title = name;
      }
    }

    /// <summary>
    /// Shows the title only when exactly one documentation node is selected; with two or more nodes
    /// the box is set to an empty string. Parameters that are not text parameters are left
    /// untouched, and the command stays enabled in every case.
    /// </summary>
    private static bool HandleCanExecuteTitleCommand(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      if (parameter is TextCommandParameter text)
      {
        var properties = selection.OfType<DocumentationNodeViewModel>().ToArray();
        string title = properties.Length == 1 ? properties.First().Title : string.Empty;

        text.Italicize = false;
        text.Text = title;
      }

      return true;
    }

    /// <summary>
    /// Mirrors HandleExecuteTitleCommand, but writes the Subtitle property.
    /// </summary>
    private static void HandleExecuteSubtitleCommand(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      string typeName = TextCommandParameter.GetText(parameter);
      foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
      {
        viewModel.Subtitle = typeName;
      }
    }

    /// <summary>
    /// Like the title handler, it shows the subtitle only for a single documentation node. Unlike
    /// the title handler, it passes the parameter to TextCommandParameter.SetText without checking
    /// its type first.
    /// </summary>
    private static bool HandleCanExecuteSubtitleCommand(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var properties = selection.OfType<DocumentationNodeViewModel>().ToArray();
      string subtitle = properties.Length == 1 ? properties.First().Subtitle : string.Empty;

      TextCommandParameter.SetText(parameter, subtitle);
      return true;
    }

    /// <summary>
    /// All selected nodes get the same value, read from the check box with true passed as the
    /// default. The writes happen inside one user transaction that is committed after the loop, so
    /// the whole selection changes under a single transaction.
    /// </summary>
    private static void OnToggleTitleVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);

      using (IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes title visibility", TransactionPurpose.User))
      {
        foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.IsTitleVisible = isChecked;
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Enabled only when at least one documentation node is selected. The check box state is set
    /// from IsTitleVisible across all of the selected nodes.
    /// </summary>
    private static bool CanToggleTitleVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var viewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
      if (viewModels.Any())
      {
        CheckableCommandParameter.SetChecked(parameter, viewModels, x => x.IsTitleVisible);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Same as the title toggle, but it writes IsSubtitleVisible under its own transaction name.
    /// </summary>
    private static void OnToggleSubtitleVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);

      using (
        IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes subtitle visibility", TransactionPurpose.User))
      {
        foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.IsSubtitleVisible = isChecked;
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Enabled only when at least one documentation node is selected, and reflects
    /// IsSubtitleVisible.
    /// </summary>
    private static bool CanToggleSubtitleVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var viewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
      if (viewModels.Any())
      {
        CheckableCommandParameter.SetChecked(parameter, viewModels, x => x.IsSubtitleVisible);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Same as the title toggle, but it writes IsDescriptionVisible.
    /// </summary>
    private static void OnToggleDescriptionVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);

      using (
        IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes description visibility", TransactionPurpose.User))
      {
        foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.IsDescriptionVisible = isChecked;
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Enabled only when at least one documentation node is selected, and reflects
    /// IsDescriptionVisible.
    /// </summary>
    private static bool CanToggleDescriptionVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var viewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
      if (viewModels.Any())
      {
        CheckableCommandParameter.SetChecked(parameter, viewModels, x => x.IsDescriptionVisible);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Unlike the selection-based handlers, this one receives no selection. It only sets the
    /// caption text and keeps the command enabled.
    /// </summary>
    private static bool OnSetupImageVisibilityLabel(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      TextCommandParameter.SetText(parameter, LocalizedStrings.DecorationCommands_DocumentationNodeImage);
      return true;
    }

    /// <summary>
    /// Writes IsImageVisible to every selected node in one transaction. Both size readouts depend
    /// on this flag: when it is false, they show the not-visible message instead of a size.
    /// </summary>
    private static void OnToggleImageVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);

      using (IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes image visibility", TransactionPurpose.User))
      {
        foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.IsImageVisible = isChecked;
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Enabled only when at least one documentation node is selected, and reflects IsImageVisible.
    /// </summary>
    private static bool CanToggleImageVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var viewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
      if (viewModels.Any())
      {
        CheckableCommandParameter.SetChecked(parameter, viewModels, x => x.IsImageVisible);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Writes FixedImagePadding to every selected documentation node in one transaction, with true
    /// as the default when reading the check box.
    /// </summary>
    private static void SetFixedImagePadding(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);

      using (IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes image padding", TransactionPurpose.User))
      {
        foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.FixedImagePadding = isChecked;
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Enabled only when at least one documentation node is selected, and reflects
    /// FixedImagePadding.
    /// </summary>
    private static bool CanSetFixedImagePadding(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var viewModels = selection.OfType<DocumentationNodeViewModel>().ToArray();
      if (viewModels.Any())
      {
        CheckableCommandParameter.SetChecked(parameter, viewModels, x => x.FixedImagePadding);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Reads the chosen width from the choice parameter and applies it to every selected node
    /// inside one transaction. The cast assumes a ChoiceCommandParameter holding a boxed float,
    /// which the shared thickness choices provide.
    /// </summary>
    private static void HandleSetBorderThickness(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      using (IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes border thickness", TransactionPurpose.User))
      {
        var thickness = (float)((ChoiceCommandParameter)parameter).Value;
        foreach (var viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.BorderThickness = thickness;
        }
        transaction.Commit();
      }
    }

    /// <summary>
    /// Only the first documentation node's thickness is shown as the chosen value, so when the
    /// nodes differ the combo box still shows the first node's width. A null from the ?. chain
    /// means no documentation node is selected, and the command is then disabled.
    /// </summary>
    private static bool CanSetBorderThickness(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var commonThickness = selection.OfType<DocumentationNodeViewModel>().FirstOrDefault()?.BorderThickness;
      if (commonThickness != null)
      {
        ((IChoiceCommandParameter)parameter).Chosen = commonThickness;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Like CanSetBorderThickness: it shows the first documentation node's border style, and it is
    /// disabled when no documentation node is selected.
    /// </summary>
    private static bool CanSetBorderStyle(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var borderStyle = selection.OfType<DocumentationNodeViewModel>().FirstOrDefault()?.BorderStyle;
      if (borderStyle != null)
      {
        ((IChoiceCommandParameter)parameter).Chosen = borderStyle;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Applies the chosen LineStyle to every selected documentation node inside one transaction.
    /// </summary>
    private static void HandleSetBorderStyle(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      using (IActiveTransaction transaction = host.GetSharedExportedValue<IDocumentManager>().ActiveProject.TransactionManager.BeginTransaction("Change the selected nodes border style", TransactionPurpose.User))
      {
        var borderStyle = (LineStyle)((ChoiceCommandParameter)parameter).Value;
        foreach (DocumentationNodeViewModel viewModel in selection.OfType<DocumentationNodeViewModel>())
        {
          viewModel.BorderStyle = borderStyle;
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Color command that reads and writes through different paths. The getBrush delegate reads the
    /// brush from the view model for display, while execute writes an SMColor through the system
    /// model facade under colorSymbol.
    /// </summary>
    private sealed class BrushCommand : ShellSelectionRelayCommand
    {
      /// <summary>
      /// The base delegates discard their host and site arguments, because the handlers need only
      /// the parameter, the selection and the captured delegate or symbol.
      /// </summary>
      public BrushCommand(Func<DocumentationNodeViewModel, SMBrush> getBrush, DynamicPropertySymbol<SMColor> colorSymbol)
        : base(
            (parameter, selection, _, __) => ExecuteBrush(parameter, selection, colorSymbol),
            (parameter, selection, _, __) => CanExecuteBrush(parameter, selection, getBrush))
      {
      }

      private static void ExecuteBrush(
        ICommandParameter parameter,
        IEnumerable<IViewModel> selection,
        DynamicPropertySymbol<SMColor> colorSymbol)
      {
        // Filtered lazily, so this sequence is enumerated once to find the facade and again in the
        // loop.
        IEnumerable<DocumentationNodeViewModel> viewModels = selection.OfType<DocumentationNodeViewModel>();
        // The facade is taken from the first node and then used to write the value for every
        // selected node.
        IFacade facade = viewModels.First().SystemModelContent.FindSystemModelFacade();
        // Only a solid color brush supplied by the parameter is applied. Without one, the method
        // returns before opening a transaction and nothing changes.
        SMSolidColorBrush argValue = parameter.QueryService<SMSolidColorBrush>().FirstOrDefault();
        if (argValue == null)
        {
          return;
        }

        // The transaction name is "Change the selected nodes " followed by the symbol's display
        // name.
        using (IActiveTransaction transaction = facade.TransactionManager.BeginTransaction("Change the selected nodes " + colorSymbol.DisplayName, TransactionPurpose.User))
        {
          foreach (DocumentationNodeViewModel viewModel in viewModels)
          {
            // Only the brush's color is stored under the symbol, not the brush object itself.
            facade.SetValue(viewModel.SystemModelContent, colorSymbol, argValue.Color);
          }
          transaction.Commit();
        }
      }

      /// <summary>
      /// The command is enabled whenever any documentation node is selected, but the control value
      /// is set only when TryGetCommonValue finds a brush common to all of them under the comparer
      /// below. For example, two solid red brushes set the parameter to red, while a red brush and
      /// a blue brush leave it unchanged.
      /// </summary>
      private static bool CanExecuteBrush(
        ICommandParameter parameter,
        IEnumerable<IViewModel> selection,
        Func<DocumentationNodeViewModel, SMBrush> getBrush)
      {
        IEnumerable<DocumentationNodeViewModel> viewModels = selection.OfType<DocumentationNodeViewModel>();

        IEnumerable<SMBrush> colors = viewModels.Select(getBrush);
        if (colors.TryGetCommonValue(out SMBrush color, SameColorBrushComparer.Instance))
        {
          ValueCommandParameter.SetValue(parameter, color);
        }

        return viewModels.Any();
      }

      /// <summary>
      /// Two brushes count as equal only when both are solid and their colors match. A non-solid
      /// brush is unequal even to itself, so any such brush in the selection prevents a common
      /// value.
      /// </summary>
      private sealed class SameColorBrushComparer : IEqualityComparer<SMBrush>
      {
        public static SameColorBrushComparer Instance = new SameColorBrushComparer();

        public bool Equals(SMBrush x, SMBrush y)
        {
          return x is SMSolidColorBrush solidColorBrushX
                 && y is SMSolidColorBrush solidColorBrushY
                 && solidColorBrushX.Color == solidColorBrushY.Color;
        }

        public int GetHashCode(SMBrush obj)
        {
          return obj.GetHashCode();
        }
      }
    }
  }
}
