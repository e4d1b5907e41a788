using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
  /// <summary> Provides panel commands. </summary>
  public static class PanelCommonCommands
  {
    /// <summary> The common prefix for all panel commands. </summary>
    private static readonly string _panelCommandCommandsUniqueIdPrefix =
      "NI.PanelCommonCommands:";

    #region Panel Header

    /// <summary> This command identifies a panel tab within the tool window. </summary>
    public static readonly ICommandEx PanelTabCommand =
      new ShellRelayCommand
      {
        UniqueId = "NI.PanelCommonCommands.PanelTabCommand",
        LabelTitle = LocalizedStrings.PanelTabCommand_TabName,
        SmallImageSource = ResourceHelpers.LoadImage(
          typeof(PanelCommonCommands),
          @"Resources/PanelIcon_16x16.png"),
      };

    /// <summary> Command displaying the documents image icon. </summary>
    public static readonly ICommandEx PanelTabIconCommand =
      new ShellRelayCommand(null, CanExecutePanelTabIconCommand)
      {
        UniqueId = "NI.PanelCommonCommands.PanelTabIconCommand",
      };

    /// <summary> Determines if the panelTabIconCommand can execute. </summary>
    private static bool CanExecutePanelTabIconCommand(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var nineGridParameter = parameter as NineGridCommandParameter;

      if (nineGridParameter != null)
      {
        // The resource is loaded again on every update; it only applies when the parameter is a
        // nine-grid one.
        nineGridParameter.Data = ResourceHelpers.LoadNineGridResource(typeof(PanelCommonCommands), @"Resources/PanelIcon_40x40.xml");
        return true;
      }

      return false;
    }

    /// <summary> Command displaying the documents name. </summary>
    public static readonly ICommandEx PanelTabNameCommand =
      new ShellRelayCommand(null, CanExecutePanelTabNameCommand)
      {
        UniqueId = "NI.PanelCommonCommands.PanelTabNameCommand",
      };

    /// <summary>
    /// Determines if the panelTabNameCommand can execute.
    /// </summary>
    private static bool CanExecutePanelTabNameCommand(
        ICommandParameter parameter,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var textParameter = parameter as TextCommandParameter;

      if (textParameter != null)
      {
        // The tab name reuses the PanelTab command's localized label, so the two stay the same.
        textParameter.Text = PanelTabCommand.LabelTitle;
        return true;
      }

      return false;
    }
    #endregion Panel Header

    #region Selection and Panel Header

    /// <summary> Adds panel content to the configuration header. </summary>
    public static void AddPanelTabHeader(ICommandPresentationContext context)
    {
      // The disposable scope groups the icon and name under the panel tab's pane header.
      using (context.AddConfigurationPaneHeaderContent(PanelTabCommand))
      {
        context.AddConfigurationHeaderContent(
          PanelTabIconCommand,
          PanelTabNameCommand);
      }
    }

    /// <summary> Command to display the panel control header. </summary>
    public static readonly ICommandEx PanelControlHeaderCommand =
      new ShellSelectionRelayCommand(null)
      {
        UniqueId = _panelCommandCommandsUniqueIdPrefix +
              nameof(PanelControlHeaderCommand),
        Weight = 0.05f,
      };

    /// <summary> Command to display the instance name of a panel control. </summary>
    public static readonly ICommandEx HeaderInstanceNameCommand =
      new ShellSelectionRelayCommand(
        ExecuteHeaderInstanceName,
        CanExecuteHeaderInstanceName)
      {
        UniqueId = _panelCommandCommandsUniqueIdPrefix +
              nameof(HeaderInstanceNameCommand),
        LabelTitle = LocalizedStrings.PanelControlHeaderControl_NameLabel,
      };

    /// <summary> Command to display the type name of a panel control. </summary>
    public static readonly ICommandEx HeaderTypeNameCommand =
      new ShellSelectionRelayCommand(
        null,
        CanExecuteHeaderTypeName)
      {
        UniqueId = _panelCommandCommandsUniqueIdPrefix +
              nameof(HeaderTypeNameCommand),
        LabelTitle = LocalizedStrings.ConfigurationHeaderControl_TypeLabel,
      };

    /// <summary> Adds panel control header content to the configuration header. </summary>
    public static void AddHeader(ICommandPresentationContext context)
    {
      using (context.AddConfigurationPaneHeaderContent())
      {
        context.AddConfigurationHeaderContent(
          ElementViewModel.IconCommand,
          HeaderInstanceNameCommand,
          HeaderTypeNameCommand);
      }
    }

    /// <summary> Determines if the <see cref="HeaderInstanceNameCommand"/> can execute. </summary>
    private static bool CanExecuteHeaderInstanceName(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool enabled = false;
      var textParameter = parameter as TextCommandParameter;
      if (textParameter != null)
      {
        // First throws on an empty selection; the name is looked up only when exactly one item is
        // selected.
        string name = GetNameFromViewModels(
          selection.First(), selection.HasExactly(1));

        if (string.IsNullOrEmpty(name))
        {
          // A single item with no name stays enabled so the user can type one.
          if (selection.HasExactly(1))
          {
            // Return enabled so user can enter new label.
            enabled = true;
          }
          else
          {
            // Several items show an italic count and stay disabled, so they cannot be renamed
            // together.
            textParameter.Text = string.Format(
              CultureInfo.CurrentCulture,
              LocalizedStrings.PanelControlHeaderControl_MultipleItemsName,
              selection.Count());
            textParameter.Italicize = true;
          }
        }
        else
        {
          textParameter.Text = name;
          textParameter.Italicize = false;
          enabled = true;
        }
      }

      return enabled;
    }

    /// <summary> Gets the label from each view model. </summary>
    /// <remarks> All <see cref="ViewElementViewModel"/>s must have labels, so check for this edge case. </remarks>
    private static string GetNameFromViewModels(IViewModel viewModel, bool singleSelection)
    {
      string name = string.Empty;

      if (singleSelection)
      {
        var viewElement = viewModel as ViewElementViewModel;
        var uiComponent = viewModel as NonVisualUIViewModel;
        var element = viewModel as ElementViewModel;

        // For UIModels the bindable name is used; a blank one leaves the name empty.
        if (viewElement != null && viewElement.Model is UIModel)
        {
          var bindable = (viewElement.Model as UIModel).ToBindable();
          if (bindable != null && !string.IsNullOrWhiteSpace(bindable.Name))
          {
            name = bindable.Name;
          }
        }
        else if (viewElement != null)
        {
          name = viewElement.Name;
        }
        else if (uiComponent != null)
        {
          var label = uiComponent.Model as UIComponentModel;
          // Non-visual components use their Label when the model is a UIComponentModel, and
          // otherwise fall back to the view model's name.
          name = label != null
            ? label.Label
            : uiComponent.Name;
        }
        else if (element != null)
        {
          name = element.Name;
        }
      }

      return name;
    }

    /// <summary> Executes the <see cref="HeaderInstanceNameCommand"/>. </summary>
    private static void ExecuteHeaderInstanceName(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var textParameter = parameter as TextCommandParameter;
      if (textParameter != null)
      {
        string label = textParameter.Text;

        if (string.IsNullOrWhiteSpace(label))
        {
          return; // Cannot set empty rename, so return.
        }

        // Rename the single selected element.
        if (selection.OfType<ViewElementViewModel>().HasExactly(1))
        {
          var uiModel = selection.OfType<ViewElementViewModel>().First().Model as UIModel;
          if (uiModel != null)
          {
            using (var transaction = uiModel.TransactionManager.BeginTransaction(
              "Update Label",
              TransactionPurpose.User))
            {
              // The rename runs in one user transaction so it can be undone.
              uiModel.ToBindable().Name = label;
              transaction.Commit();
            }
          }
        }

        if (selection.OfType<NonVisualUIViewModel>().HasExactly(1))
        {
          var component = selection.OfType<NonVisualUIViewModel>().First().Model as UIComponentModel;
          if (component != null)
          {
            using (var transaction = component.TransactionManager.BeginTransaction(
              "Update Label",
              TransactionPurpose.User))
            {
              component.Label = label;
              transaction.Commit();
            }
          }
        }
      }
    }

    /// <summary> Determines if the <see cref="HeaderTypeNameCommand"/> can execute. </summary>
    /// <remarks> HeaderTypeNameCommand is always enabled. </remarks>
    private static bool CanExecuteHeaderTypeName(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var textParameter = parameter as TextCommandParameter;
      if (textParameter != null)
      {
        // Distinct collapses repeated types, so several items of one type still show that type's
        // name.
        var elementTypes = selection.Select((vm) => GetElementType(vm)).Distinct();
        if (elementTypes.HasExactly(1))
        {
          textParameter.Italicize = false;
          textParameter.Text = elementTypes.First();
        }
        else
        {
          textParameter.Italicize = true;
          textParameter.Text = LocalizedStrings.PanelControlHeaderControl_MultipleTypes;
        }
      }

      // Always enabled, even for an empty selection, which shows the italic multiple-types text.
      return true;
    }

    /// <summary> Gets the type of an element view model to display in the header. </summary>
    private static string GetElementType(IViewModel viewModel)
    {
      string typeName = string.Empty;
      string controlType = null;

      // If there is a model, get the last name from the documentation, otherwise get the type manually.
      var viewElementVM = viewModel as VisualViewModel;
      // A model is assumed to be an Element; any other model type throws on the cast.
      if (viewModel.Model != null)
      {
        controlType = ((Element)viewModel.Model).Documentation.Name;
      }
      else if (viewElementVM != null && viewElementVM.ProxiedElement != null)
      {
        controlType = viewElementVM.ProxiedElement.GetType().ToString();
      }
      else if (viewModel.View != PlatformVisual.NullVisual)
      {
        controlType = viewModel.View.AsPlatformSpecificView.GetType().ToString();
      }

      // From the model or view, the shortest name is desired.
      if (controlType != null)
      {
        // Only the last dot-separated segment is kept, for example "A.B.Knob" becomes "Knob".
        var splitString = controlType.Split(new[] { '.' });
        typeName = splitString[splitString.Length - 1];
        // With no Element model, the as-cast passes null to this extension method.
        if ((viewModel.Model as Element).HasTypeDefinitionDependency())
        {
          typeName = string.Format(
            CultureInfo.CurrentCulture,
            LocalizedStrings.PanelControlHeaderControl_TypeDefinitionType,
            typeName);
        }
      }

      return typeName;
    }

    #endregion Selection and Panel Header
  }
}
