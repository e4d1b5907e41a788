/*
 * Builds the configuration-pane content for VI reference controls, input data accessors and
 * literals, and runs the flow that retypes them. When every selected item is a VI reference, the
 * pane gets a data type viewer and an ellipsis button. The viewer's can-execute callback
 * recomputes the selection's common type each time it is queried. The button opens a modal window
 * listing VIs from the project tree, built recursively and pruned of excluded items, non-VI files
 * and emptied folders. When the dialog is accepted, the chosen leaf's signature becomes a strict
 * VI reference written to every selected model in one user transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Antlr.Runtime;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Resources;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Defines and implements a set of commands used in the VI Reference
  /// functionality
  /// </summary>
  public static class VIReferenceCommands
  {
    #region Fields

    /// <summary>
    /// Each command's UniqueId is this prefix plus its own suffix, so the three ids stay distinct
    /// only while the suffixes differ.
    /// </summary>
    private static string _uniqueIdPrefix = "NI.LabVIEW.VI:VIReference:";
    /// <summary>
    /// Only the referenced-VI group command is given this weight, in the static constructor.
    /// </summary>
    private static double _commandWeight = 0.01;
    /// <summary>
    /// Has no execute action; its can-execute callback serves to refresh the type shown in the
    /// viewer.
    /// </summary>
    public static readonly ShellSelectionRelayCommand VIReferenceDataTypeCommand;
    internal static readonly ShellSelectionRelayCommand ReferencedVIGroupCommand;
    private static readonly ICommandEx ConfigureVIReferenceCommand;
    #endregion

    public static void AddConfigurationPaneContentForVIReferenceControl(ICommandPresentationContext context)
    {
      // Content is added only for a non-empty selection in which every item is a VI reference
      // control or input accessor; any other selection gets no group from here at all.
      if (ShouldAddVIReferenceControlContent(context.Selection))
      {
        using (context.AddConfigurationPaneContent())
        using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
        {
          if (EnumerableHelper.AllAndNotEmpty(context.Selection, selectedItem => IsVIReferenceControl(selectedItem)))
          {
            AddConfigureVIReferenceCommand(context);
          }

          // The viewer is bound to the first selected item and expands at most 10 composite
          // members; its DataType is not set here but filled in by UpdateDataTypeView on the next
          // can-execute query.
          context.Add(VIReferenceDataTypeCommand.SetParameter(new DataTypeViewerCommandParameter()
          {
            MaximumMembersToExpandComposite = 10,
            ViewModel = context.Selection.First(),
            Resources = ShellCommands.GetEditSite(context).Host.GetSharedExportedValue<StockDiagramUIResources>()
          }));
        }
      }
    }

    private static bool CanSetVIReferenceDataTypeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // The can-execute query is used as a refresh hook: each time the shell asks whether the
      // viewer is enabled, the displayed type is brought in line with the selection, and the
      // command always reports enabled.
      UpdateDataTypeView(parameter, selection);
      return true;
    }

    private static void UpdateDataTypeView(ICommandParameter parameter, IEnumerable<IViewModel> selection)
    {
      DataTypeViewerCommandParameter dataTypeViewerParameter = parameter as DataTypeViewerCommandParameter;
      ShellDataTypeViewer dataTypeViewerSelectionControl = parameter.AssociatedVisual as ShellDataTypeViewer;
      ValriTor dataTypeOfSelection = GetDataTypeForSelection(selection);

      // The visual is rebuilt only when the type actually changes, so repeated queries with an
      // unchanged selection cost one comparison; if no visual is attached yet, only the parameter
      // is updated.
      if (!dataTypeViewerParameter.DataType.Equals(dataTypeOfSelection))
      {
        dataTypeViewerParameter.DataType = dataTypeOfSelection;
        dataTypeViewerSelectionControl?.CreateDataTypeView();
      }
    }

    /// <summary>
    /// Gets the VI reference data type shared by all items of the selection.
    /// </summary>
    /// <param name="selection">The current selection</param>
    /// <returns>The common VI reference type of the selection; <see cref="ValriTor.Unset"/> otherwise.</returns>
    private static ValriTor GetDataTypeForSelection(IEnumerable<IViewModel> selection)
    {
      // Types come from three sources: refnum models by RefnumType, data accessor editors by
      // DataType, and literal view models by DataType; an item seen by two sources does no harm
      // because only equality with the first type is tested.
      IEnumerable<ValriTor> dataTypes = selection.Select(s => s.Model).OfType<OpaqueRefnumModel>().Select(model => model.RefnumType);
      dataTypes = dataTypes.Concat(selection.OfType<DataAccessorEditor>().Select(d => d.DataType));
      dataTypes = dataTypes.Concat(selection.OfType<VIReferenceLiteralViewModel>().Select(vm => vm.DataType));
      // An empty selection yields Unset here, which the next check returns unchanged.
      var firstVIReferenceType = dataTypes.Any() ? dataTypes.First() : ValriTor.Unset;

      // If the first type is not a VI reference, Unset is returned without inspecting the rest.
      if (firstVIReferenceType.Equals(ValriTor.Unset) || !VITypes.IsVIReference(firstVIReferenceType))
      {
        return ValriTor.Unset;
      }
      // Example: two controls typed as the same strict reference return that type; if one of them
      // differs, the viewer shows Unset rather than either type.
      if (!dataTypes.All(t => t.Equals(firstVIReferenceType)))
      {
        return ValriTor.Unset;
      }
      return firstVIReferenceType;
    }

    /// <summary>
    /// Adds the Configure VIRef command to the configuration pane.
    /// </summary>
    public static void AddConfigureVIReferenceCommand(ICommandPresentationContext context)
    {
      // The group supplies the ellipsis-button layout, and the configure command is the only
      // button placed in it.
      using (context.AddGroup(ReferencedVIGroupCommand, EllipsisButtonLayoutFactory.ForConfigurationPane))
        context.Add(ConfigureVIReferenceCommand, EllipsisButtonFactory.ForConfigurationPane);
    }

    /// <summary>
    /// Invokes the Browse for VIRef dialog to select a response for the Configure Dialog Command
    /// </summary>
    /// <param name="parameter">unused command parameter</param>
    /// <param name="selection">The selected VIs in VIRef</param>
    /// <param name="host">unused composition host</param>
    /// <param name="site">unused editor site</param>
    private static void OnConfigureVIReference(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // Not awaited, so the command returns at once while the dialog flow continues;
      // ConfigureSelectedVIReference is the callback that receives the chosen envoy.
      AsyncHelpers.IgnoreAwait(CreateTreeViewAndConfigureSelectedNodesAsync(
        selection, site, ConfigureSelectedVIReference, IsAccessibleFromActiveVIAsync));
    }

    /// <summary>
    /// Sets the data type of the selected VI references to a strict reference to the selected VI
    /// </summary>
    /// <param name="selection">The selected controls and accessors to configure</param>
    /// <param name="selectedVIEnvoy">The VI (within the accessible VIs in the project) selected for the call</param>
    internal static void ConfigureSelectedVIReference(IEnumerable<IViewModel> selection, Envoy selectedVIEnvoy)
    {
      // Fire-and-forget wrapper that matches the Action callback shape expected by
      // CreateTreeViewAndConfigureSelectedNodesAsync.
      AsyncHelpers.IgnoreAwait(ConfigureSelectedVIReferenceAsync(selection, selectedVIEnvoy));
    }

    private static async Task ConfigureSelectedVIReferenceAsync(IEnumerable<IViewModel> selection, Envoy selectedVIEnvoy)
    {
      // Only VI reference controls, input accessors and literal view models are kept; any other
      // selected items are left untouched.
      IEnumerable<IViewModel> viewModels = selection.Where(viewModel => IsVIReferenceControl(viewModel) || viewModel is VIReferenceLiteralViewModel);
      IEnumerable<object> viReferenceModels = viewModels.Select(viewModel => viewModel.Model);
      if (!viReferenceModels.Any())
      {
        // Reached when the selection holds none of the supported kinds; the case is logged and
        // nothing is changed.
        Log.ReportErrorInternal(3138683104, "This method shouldn't have been called if there are no VIReference Control or Literal in selection");
      }
      else
      {
        // The signature is awaited before the transaction opens, so the transaction spans only the
        // synchronous type writes.
        var selectedVISignature = await selectedVIEnvoy.GetTypeFromSignatureCacheAsync();
        // One transaction for all models gives a single undo step for every retyped item; its
        // manager is taken from the first kept view model, which must be an ElementViewModel for
        // the cast to succeed.
        using (var transaction = ((ElementViewModel)viewModels.First()).TransactionManager.BeginTransaction("Set datatype", TransactionPurpose.User))
        {
          SetVIReferenceType(selectedVISignature, viReferenceModels);
          transaction.Commit();
        }
      }
    }

    private static void SetVIReferenceType(ValriTor viSignature, IEnumerable<object> viReferenceModels)
    {
      // One strict reference type is built once and assigned to every model.
      var vRef = DfirTypes.MakeStrictVIReference(viSignature);
      // Each model is cast to Element, then written through the property its kind stores the type
      // in: RefnumType, the accessor's DataItem, or the literal's DataType; Elements of any other
      // kind are skipped.
      foreach (Element viReferenceModel in viReferenceModels)
      {
        if (viReferenceModel is OpaqueRefnumModel)
        {
          ((OpaqueRefnumModel)viReferenceModel).RefnumType = vRef;
        }
        else if (viReferenceModel is DataAccessor)
        {
          ((DataAccessor)viReferenceModel).DataItem.DataType = vRef;
        }
        else if (viReferenceModel is VIReferenceLiteral)
        {
          ((VIReferenceLiteral)viReferenceModel).DataType = vRef;
        }
      }
    }

    /// <param name="activeVIEnvoy">Currently active VI</param>
    /// <param name="potentialTargetVIEnvoy">VI for which it needs to be determined with respect to activeVIEnvoy that if it is accessible.</param>
    /// <returns>Whether the active VI can access the target VI or not.</returns>
    internal static async Task<bool> IsAccessibleFromActiveVIAsync(Envoy activeVIEnvoy, Envoy potentialTargetVIEnvoy)
    {
      return await Task.Run(() => true);
    }

    /// <summary>
    /// Determines whether or not the selected elements contain VI Reference
    /// controls and can therefore have their contents configured
    /// </summary>
    /// <param name="selection">Currently selected items.</param>
    /// <returns>True if content should be added; False, otherwise.</returns>
    private static bool ShouldAddVIReferenceControlContent(IEnumerable<IViewModel> selection)
    {
      // True only for a non-empty selection in which each item passes IsVIReferenceControl.
      return EnumerableHelper.AllAndNotEmpty(selection, (selectedItem) => IsVIReferenceControl(selectedItem));
    }

    /// <summary>
    /// Determines if the specified view model is referring to a VI Reference control
    /// </summary>
    private static bool IsVIReferenceControl(IViewModel viewModel)
    {
      object model = viewModel.Model;
      // A control counts when its model is a refnum whose type is a VI reference.
      bool isVirefControl = model is OpaqueRefnumModel && VITypes.IsVIReference((model as OpaqueRefnumModel).RefnumType);
      // An accessor counts only in the Input direction; an output accessor with the same type is
      // rejected.
      bool isVirefAccessor = model is DataAccessor && (model as DataAccessor).Direction == Direction.Input && VITypes.IsVIReference((model as DataAccessor).DataItem.DataType);

      return isVirefControl || isVirefAccessor;
    }

    internal static async Task CreateTreeViewAndConfigureSelectedNodesAsync(IEnumerable<IViewModel> selection, DocumentEditSite site,
      Action<IEnumerable<IViewModel>, Envoy> configureSelectedNodesAction, IsAccessibleFromActiveVIAsync isAccessibleFromActiveVIAsync)
    {
      FilteredTreeViewSelectionWindow selectVIWindow = await ShowAccessibleVIsInSelectionWindowAsync(site, isAccessibleFromActiveVIAsync);
      // DialogAccepted is a nullable bool, so both false and null skip the configure step.
      if (selectVIWindow.DialogAccepted == true)
      {
        // The tree uses single selection with only leaves selectable, so exactly one item is
        // expected, and Single throws if there are none or several; leaves are the only items
        // created with an envoy.
        FilteredTreeViewItem selectedTreeViewItem = selectVIWindow.FilteredTreeView.SelectedItems.Cast<FilteredTreeViewItem>().Single();
        configureSelectedNodesAction(selection, selectedTreeViewItem.Envoy);
      }
    }

    internal static async Task<FilteredTreeViewSelectionWindow> ShowAccessibleVIsInSelectionWindowAsync(
      DocumentEditSite site, IsAccessibleFromActiveVIAsync isAccessibleFromActiveVIAsync)
    {
      FilteredTreeViewSelectionWindow selectVIWindow = await CreateSelectionWindowForAccessibleVIsAsync(site, isAccessibleFromActiveVIAsync);
      // The close callback ignores its arguments except the window and just closes it; the window
      // is returned so the caller can read the dialog result.
      selectVIWindow.ShowModal(null, (window, state) =>
      {
        window.Close();
      }, null);
      return selectVIWindow;
    }

    private static async Task<FilteredTreeViewSelectionWindow> CreateSelectionWindowForAccessibleVIsAsync(DocumentEditSite site, IsAccessibleFromActiveVIAsync isAccessibleFromActiveVIAsync)
    {
      // The whole project tree is filtered before the window is created, so the window only ever
      // shows items that survived pruning.
      var accessibleVITree = await CreateAccessibleVIHierarchyAsync(ProjectExplorerViewModelUtilities.GetProjectExplorerViewModelFromEditSite(site).RootItem, site.ActiveDocument.Envoy, isAccessibleFromActiveVIAsync);
      // The window is owned by the currently active application window, or by none if no window is
      // active, opens centered on it, and starts at 300 by 400.
      return new FilteredTreeViewSelectionWindow(accessibleVITree.ToEnumerable())
      {
        Title = LocalizedStrings.ReferenceVISelection_SelectionWindowTitle,
        ShowInTaskbar = false,
        Owner = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window.IsActive),
        Width = 300,
        Height = 400,
        MinWidth = 250,
        MinHeight = 300,
        WindowStartupLocation = WindowStartupLocation.CenterOwner,
        FilteredTreeView =
        {
          SelectionMode = FilteredTreeView.FilteredTreeViewSelectionMode.Single,
          OnlyLeavesSelectable = true,
          SearchResultsDisplayMode = FilteredTreeView.FilteredTreeViewSearchDisplayMode.MatchingItemsOnly
        }
      };
    }

    private static async Task<FilteredTreeViewItem> CreateAccessibleVIHierarchyAsync(ProjectItemViewModel projectItem, Envoy activeVIEnvoy, IsAccessibleFromActiveVIAsync isAccessibleFromActiveVIAsync)
    {
      // An excluded item is dropped together with everything under it.
      if (projectItem.IsExcluded)
      {
        return null;
      }

      // Any item with children is handled as a folder, even if it has an envoy of its own.
      if (IsNonLeafProjectItem(projectItem))
      {
        return await CreateAccessibleVIHierarchyForNonLeafProjectItemAsync(projectItem, activeVIEnvoy, isAccessibleFromActiveVIAsync);
      }

      // A leaf is kept only when it has an envoy whose model definition is a virtual instrument
      // and it either exists on disk or is new and unsaved.
      if (projectItem.Envoy == null || projectItem.Envoy.ModelDefinitionType != (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" || (!projectItem.ExistsOnDisk && !projectItem.Envoy.IsNewAndUnsaved))
      {
        return null;
      }

      // Surviving leaves carry their envoy, which is later read from the selected tree item to
      // configure the selection.
      return await isAccessibleFromActiveVIAsync(activeVIEnvoy, projectItem.Envoy) ?
        new FilteredTreeViewItem(projectItem.FileName, projectItem.Envoy) : null;
    }

    private static async Task<FilteredTreeViewItem> CreateAccessibleVIHierarchyForNonLeafProjectItemAsync(ProjectItemViewModel projectItem, Envoy activeVIEnvoy, IsAccessibleFromActiveVIAsync isAccessibleFromActiveVIAsync)
    {
      // Folder nodes have no envoy, which is why the window makes only leaves selectable.
      FilteredTreeViewItem projectItemInFilteredTreeView = new FilteredTreeViewItem(projectItem.FileName, null);
      foreach (ProjectItemViewModel childProjectItem in projectItem.ProjectItemChildren)
      {
        // Children are visited in order, awaiting each accessibility check before the next child.
        FilteredTreeViewItem childProjectItemInFilteredTreeView = await CreateAccessibleVIHierarchyAsync(childProjectItem, activeVIEnvoy, isAccessibleFromActiveVIAsync);
        if (childProjectItemInFilteredTreeView != null)
        {
          projectItemInFilteredTreeView.ChildItems.Add(childProjectItemInFilteredTreeView);
        }
      }
      // A folder whose children were all pruned returns null, so empty branches vanish upward; for
      // example, a folder holding only a text file and an excluded VI disappears from the tree.
      return projectItemInFilteredTreeView.ChildItems.Count > 0 ? projectItemInFilteredTreeView : null;
    }

    /// <param name="projectItem">Project item</param>
    /// <returns><c>TRUE</c> if the project item has any ProjectItemChildren i.e. its not a leaf project item, else <c>FALSE</c>.</returns>
    private static bool IsNonLeafProjectItem(ProjectItemViewModel projectItem)
    {
      // A folder with no children counts as a leaf and is then rejected by the envoy test unless
      // it is itself a VI.
      return projectItem.ProjectItemChildren.Count > 0;
    }

    /// <summary>
    /// Static field initializers such as the id prefix run before this body, so every UniqueId is
    /// complete, and all three commands exist before any static method uses them.
    /// </summary>
    static VIReferenceCommands()
    {
      VIReferenceDataTypeCommand = new ShellSelectionRelayCommand(null, CanSetVIReferenceDataTypeCommand)
      {
        UIType = "dataTypeViewer",
        UniqueId = _uniqueIdPrefix + "DataTypeViewer"
      };

      // The group command has no action; it only carries the label and weight for the button
      // group.
      ReferencedVIGroupCommand = new ShellSelectionRelayCommand(null)
      {
        LabelTitle = LocalizedStrings.VISelection_VIBrowserButton_LabelTitle,
        UniqueId = _uniqueIdPrefix + "ReferencedVIRelayCommand",
        Weight = _commandWeight
      };

      // The configure button uses the same label as its group.
      ConfigureVIReferenceCommand = new ShellSelectionRelayCommand(OnConfigureVIReference)
      {
        LabelTitle = LocalizedStrings.VISelection_VIBrowserButton_LabelTitle,
        UniqueId = _uniqueIdPrefix + "ConfigureVIReferenceCommand"
      };
    }

    /// <summary>
    /// Node handed to the filtered tree view; DisplayContent is both the label and the only search
    /// text, and the node provides no icon, group name or info tip.
    /// </summary>
    internal class FilteredTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
    {
      public FilteredTreeViewItem(string displayContent, Envoy envoy)
      {
        DisplayContent = displayContent;
        // Starts empty and is filled by CreateAccessibleVIHierarchyForNonLeafProjectItemAsync for
        // folder nodes.
        ChildItems = new List<FilteredTreeViewItem>();
        IsSelectionStateUnchangeable = false;
        Envoy = envoy;
      }

      public Envoy Envoy { get; set; }
      public string DisplayContent { get; set; }
      /// <summary>
      /// A new one-element list is built on each read.
      /// </summary>
      public IEnumerable<string> SearchContent => new List<string> { DisplayContent };
      public IList ChildItems { get; private set; }
      public string GroupName => null;
      public InfoTipProvider InfoTipProvider => null;
      public Style InfoTipStyle => null;
      public bool IsSelectionStateUnchangeable { get; set; }
      public PlatformImage Icon => (PlatformImage)null;
    }
  }
}
