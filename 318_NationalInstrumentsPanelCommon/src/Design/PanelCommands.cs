using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{

  /// <summary> Provides commands for the panel environment. </summary>
  public static class PanelCommands
  {
    /// <summary> The common prefix for all panel document commands. </summary>
    public static readonly string CommandsUniqueIdPrefix = "NI.PanelCommands:";

    /// <summary> Sets the gradient or single colored background on the panel. </summary>
    public static readonly ICommandEx BackgroundBrushCommand =
       new ShellRelayCommand(OnSetBackground, UpdateBackground)
       {
         UniqueId = CommandsUniqueIdPrefix + "BackgroundBrushCommand",
         LabelTitle = LocalizedStrings.PanelCommands_BackgroundBrushCommandName,
       };

    /// <summary> Sets the gradient or single colored background on the panel. </summary>
    private static void OnSetBackground(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      // The parameter must supply exactly one SMBrush; Single throws when it supplies none or
      // several.
      var queryService = (IQueryService)parameter;
      var color = queryService.QueryService<SMBrush>().Single();
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        // Wrapping the change in a user transaction makes it one undoable step; nothing changes
        // unless Commit runs.
        using (var transaction = panel.TransactionManager.BeginTransaction(
           "Set background",
           TransactionPurpose.User))
        {
          panel.Background = color;
          transaction.Commit();
        }
      }
    }

    /// <summary> Updates the BackgroundBrushCommand. </summary>
    private static bool UpdateBackground(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      // With no panel the parameter keeps its old value, but enablement still follows the editor's
      // read-only state.
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        ValueCommandParameter.SetValue(parameter, panel.Background);
      }

      return !site.EditControl.IsReadOnly;
    }

    /// <summary> Sets the layout mode on the panel. </summary>
    private static void OnSetLayoutMode(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // A null choice becomes the enum's default value through GetValueOrDefault below.
      LayoutSystem? layoutMode = (LayoutSystem?)((ChoiceCommandParameter)parameter).Chosen;
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        using (var transaction = panel.TransactionManager.BeginTransaction(
          "Set layout system",
          TransactionPurpose.User))
        {
          var layoutSystem = layoutMode.GetValueOrDefault();
          // Logging runs before the assignment, so it sees the panel still holding its previous
          // layout system.
          LayoutSystemChangedCeipLogger.Log(panel, layoutSystem);
          panel.LayoutSystem = layoutSystem;
          transaction.Commit();
        }

        // Selection and zoom are reset only after the transaction is committed, so the designer
        // reacts to the new layout.
        if (site.ActiveDocumentEditor is PanelDocumentEditControl panelDocEditControl)
        {
          if (panelDocEditControl.Designer != null)
          {
            // Selections made under the old layout are cleared, and focus returns to the designer.
            SelectionToolViewModel.GetSelectionTool(
              (PlatformVisual)panelDocEditControl.Designer).DeselectAll();
            panelDocEditControl.Designer?.Focus();
          }

          // This reads the committed value back, so a null choice that maps to the default never
          // triggers the zoom.
          if (panel.LayoutSystem == LayoutSystem.Flexible)
          {
            // Designer is null-checked here, as in the block above.
            panelDocEditControl.Designer?.ZoomToWidth();
          }
        }
      }
    }

    /// <summary> The Panel Layout style choices. </summary>
    private static readonly List<ChoiceCommandParameterChoice> _panelLayoutChoices =
      new List<ChoiceCommandParameterChoice>
      {
        new ChoiceCommandParameterChoice(
          LayoutSystem.Fixed,
          (ImageSource)null,
          LocalizedStrings.PanelCommands_FixedCommandName),
        new ChoiceCommandParameterChoice(
          LayoutSystem.Flexible,
          (ImageSource)null,
          LocalizedStrings.PanelCommands_FlexibleCommandName),
      };

    /// <summary> Updates the layout mode. </summary>
    private static bool UpdateLayoutMode(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var choiceParameter = (ChoiceCommandParameter)parameter;
      var choices = choiceParameter.Choices;
      // The list is replaced only when its contents differ, so a repeated update reuses the same
      // choices.
      if (choices == null || !choices.SequenceEqual(_panelLayoutChoices))
      {
        choiceParameter.Choices = _panelLayoutChoices;
      }

      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        // This mirrors the panel's current layout system, so the choice control shows the live
        // value.
        choiceParameter.Chosen = panel.LayoutSystem;
        return !site.EditControl.IsReadOnly;
      }

      // With no panel the command is disabled, whatever the read-only state.
      return false;
    }

    /// <summary> A layout mode command for the panel. </summary>
    public static readonly ICommandEx LayoutModeCommand =
      new ShellRelayCommand(OnSetLayoutMode, UpdateLayoutMode)
      {
        UniqueId = CommandsUniqueIdPrefix + "LayoutModeCommand",
        LabelTitle = LocalizedStrings.PanelCommands_LayoutModeCommandName,
        UIType = "choice",
        Weight = 0.2,
      };

    /// <summary> Set the maximum width of the panel. </summary>
    private static void SetPanelMaximumWidth(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var maxWidthCommandText = TextCommandParameter.GetText(parameter);
      var panel = GetPanelFromSite(site);
      if (maxWidthCommandText != null && panel != null)
      {
        // Text that does not parse, such as an empty string, leaves the panel unchanged and opens
        // no transaction.
        float newMaxWidth = 0;
        // TryParse uses the current culture, which matches the culture used to format the value in
        // CanSetPanelMaximumWidth.
        if (float.TryParse(maxWidthCommandText, out newMaxWidth))
        {
          using (var transaction = panel.TransactionManager.BeginTransaction(
            "Set Max Width",
            TransactionPurpose.User))
          {
            // This command writes Width, not MaxWidth.
            panel.Width = newMaxWidth;
            transaction.Commit();
          }
        }
      }
    }

    /// <summary> Determines whether the maximum width of the panel can be set. </summary>
    private static bool CanSetPanelMaximumWidth(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        TextCommandParameter.SetText(
          parameter,
          panel.Width.ToString(CultureInfo.CurrentCulture));
        // Shown only for flexible panels; the width and height commands are shown only for fixed
        // ones.
        parameter.Visible = !panel.IsFixedSize;
      }

      return !site.EditControl.IsReadOnly;
    }

    /// <summary> A max width command for the panel. </summary>
    public static readonly ICommandEx MaximumWidthCommand =
      new ShellRelayCommand(SetPanelMaximumWidth, CanSetPanelMaximumWidth)
      {
        UniqueId = CommandsUniqueIdPrefix + "MaximumWidthCommand",
        LabelTitle = LocalizedStrings.PanelCommonCommands_MaximumWidthCommandName,
        UIType = "textBox",
      };

    /// <summary> Used by commands that allow setting the width or height of a panel. </summary>
    public static NumericTextBoxFactory CanvasSizeNumericTextBoxFactory
    {
      get
      {
        return _canvasSizeNumericTextBoxFactory.Value;
      }
    }

    /// <summary> Creates <see cref="CanvasSizeNumericTextBoxFactory"/>. </summary>
    private static readonly Lazy<NumericTextBoxFactory> _canvasSizeNumericTextBoxFactory =
        new Lazy<NumericTextBoxFactory>(() =>
        {
          // Values range from 0 to 16000; the 16 and the true flag are passed to the factory as
          // they stand.
          return new NumericTextBoxFactory(
              NationalInstruments.DataTypes.SolvaNia.Single,
              new Range<float>(0, 16000),
              (float)16,
              true)
          {
            Margin = new SMThickness(10, 0, 0, 0),
          };
        });

    /// <summary> A width command for the panel. </summary>
    public static readonly ICommandEx WidthCommand =
        new ShellRelayCommand(SetPanelWidth, CanSetPanelWidth)
        {
          UniqueId = CommandsUniqueIdPrefix + "WidthCommand",
          LabelTitle = LocalizedStrings.PanelCommonCommands_WidthCommandName,
          UIType = "textBox",
        };

    /// <summary> Sets the width of the Panel. </summary>
    private static void SetPanelWidth(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      // The value is cast to float, so the parameter must carry a float; any other type throws an
      // InvalidCastException.
      var widthCommandValue = (float)ValueCommandParameter.GetValue(parameter);
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        using (var transaction = panel.TransactionManager.BeginTransaction(
          "Set Width",
          TransactionPurpose.User))
        {
          panel.Width = widthCommandValue;

          // Update the max and min width to include the specified width.
          panel.MaxWidth = Math.Max(panel.MaxWidth, widthCommandValue);
          panel.MinWidth = Math.Min(panel.MinWidth, widthCommandValue);
          transaction.Commit();
        }
      }
    }

    /// <summary> Determines if the panel width can be set. </summary>
    private static bool CanSetPanelWidth(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        ValueCommandParameter.SetValue(parameter, panel.Width);
        // Visible only for fixed-size panels.
        parameter.Visible = panel.IsFixedSize;
      }

      return !site.EditControl.IsReadOnly;
    }

    /// <summary> A height command for the panels. </summary>
    public static readonly ICommandEx HeightCommand =
        new ShellRelayCommand(OnSetPanelHeight, UpdatePanelHeight)
        {
          UniqueId = CommandsUniqueIdPrefix + "HeightCommand",
          LabelTitle = LocalizedStrings.PanelCommonCommands_HeightCommandName,
          UIType = "textBox",
        };

    /// <summary> Sets the height of the Panel. </summary>
    private static void OnSetPanelHeight(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      // As with width, the parameter must carry a float or the cast throws.
      var heightCommandValue = (float)ValueCommandParameter.GetValue(parameter);
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        using (var transaction = panel.TransactionManager.BeginTransaction(
          "Set Height",
          TransactionPurpose.User))
        {
          panel.Height = heightCommandValue;

          // Update the max and min height to include the specified height.
          panel.MaxHeight = Math.Max(panel.MaxHeight, heightCommandValue);
          panel.MinHeight = Math.Min(panel.MinHeight, heightCommandValue);
          transaction.Commit();
        }
      }
    }

    /// <summary> Determines if the Panel height can be set. </summary>
    private static bool UpdatePanelHeight(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var panel = GetPanelFromSite(site);
      if (panel != null)
      {
        ValueCommandParameter.SetValue(parameter, panel.Height);
        // Visible only for fixed-size panels.
        parameter.Visible = panel.IsFixedSize;
      }

      return !site.EditControl.IsReadOnly;
    }

    /// <summary> Gets the panel for the DocumentEditSite. </summary>
    private static ControlPanelModel GetPanelFromSite(DocumentEditSite site)
    {
      // If we are in a user definition, the panel is the definition.
      return ((site.ActiveDocument as DefinitionDocument)?.Definition as IPanelDefinition)?.Panel
        ?? site.ActiveDocumentEditor.EditorInfo.RootElement as ControlPanelModel;
    }
  }
}
