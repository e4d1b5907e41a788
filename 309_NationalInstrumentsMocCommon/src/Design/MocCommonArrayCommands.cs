/*
 * Defines shell selection commands that edit arrays on a diagram: toggling the scroll bars and
 * index display of array constants, sizing array elements to their data, adding or removing
 * dimensions, and turning an array viewer into its element control. Each public command pairs an
 * execute method with a can-execute method, and the can-execute method also writes the checked or
 * visible state onto the command parameter so the menu reflects the current selection. Every
 * mutating method opens one transaction from the first selected model's transaction manager,
 * applies the change to each qualifying item, then commits, so a multi-item edit lands as a single
 * transaction.
 */
using LocalizedStrings = NationalInstruments.MocCommon.Resources.LocalizedStrings;

namespace NationalInstruments.MocCommon.Design
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Linq;

  using NationalInstruments.Composition;
  using NationalInstruments.Core;
  using NationalInstruments.Controls.Shell;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Design;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.PanelCommon.Design;
  using NationalInstruments.PanelCommon.SourceModel;
  using NationalInstruments.Shell;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Persistence;
  #endregion

  /// <summary>
  /// Common navigator commands
  /// </summary>
  public static class MocCommonArrayCommands
  {
    /// <summary>
    /// Upper bound on rank checked by both CanAddDimension and AddOrRemoveDimension; an array
    /// already at 32 dimensions cannot gain another.
    /// </summary>
    private const int MaxArrayRank = 32;

    #region Private Fields

    #region ArrayConstant Scroll Bar

    /// <summary>
    /// The checkbox shows checked only when every selected array constant already shows its
    /// horizontal scroll bar, so a mixed selection reads unchecked. Other selected items are
    /// ignored, and with no array constants the command is disabled. It is enabled only if each
    /// array constant is either not one-dimensional or is laid out horizontally; a single
    /// one-dimensional vertical array disables it for the whole selection.
    /// </summary>
    private static bool CanSetHorizontalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var viewModels = selection.OfType<ArrayConstantViewModel>();
      if (!viewModels.Any())
      {
        return false;
      }
      parameter.SetChecked(viewModels.All(viewModel => viewModel.HorizontalScrollBarVisibility));
      return viewModels.All(viewModel => viewModel.ArrayRank != 1 || viewModel.Orientation == SMOrientation.Horizontal);
    }

    /// <summary>
    /// An unset checked state counts as false. The transaction comes from the first selected item's
    /// model, which need not be an array constant but must be an Element, and the selection must
    /// not be empty for First to succeed; the can-execute method only enables the command when at
    /// least one array constant is present.
    /// </summary>
    private static void SetHorizontalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var visible = parameter.IsCheckedOrDefault(false);
      using (var transaction = ((Element)selection.First().Model).TransactionManager.BeginTransaction("Set property"))
      {
        foreach (var viewModel in selection)
        {
          var arrayConstant = viewModel as ArrayConstantViewModel;
          if (arrayConstant != null)
          {
            arrayConstant.HorizontalScrollBarVisibility = visible;
          }
        }
        transaction.Commit();
      }
    }

    /// <summary>
    /// Mirrors the horizontal case: a one-dimensional array constant laid out horizontally disables
    /// the vertical toggle.
    /// </summary>
    private static bool CanSetVerticalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var viewModels = selection.OfType<ArrayConstantViewModel>();
      if (!viewModels.Any())
      {
        return false;
      }
      parameter.SetChecked(viewModels.All(viewModel => viewModel.VerticalScrollBarVisibility));
      return viewModels.All(viewModel => viewModel.ArrayRank != 1 || viewModel.Orientation == SMOrientation.Vertical);
    }

    private static void SetVerticalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var visible = parameter.IsCheckedOrDefault(false);
      using (var transaction = ((Element)selection.First().Model).TransactionManager.BeginTransaction("Set property"))
      {
        foreach (var viewModel in selection)
        {
          var arrayConstant = viewModel as ArrayConstantViewModel;
          if (arrayConstant != null)
          {
            arrayConstant.VerticalScrollBarVisibility = visible;
          }
        }
        transaction.Commit();
      }
    }

    /// <summary>
    /// Always enabled, even with no array constant selected, in which case the checked state is
    /// left as it was. The checked state mirrors only the first array constant, not the whole
    /// selection.
    /// </summary>
    private static bool CanSetIndexVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var arrayConstant = selection.OfType<ArrayConstantViewModel>().FirstOrDefault();
      if (arrayConstant != null)
      {
        parameter.SetChecked(arrayConstant.IndexVisibility == SMVisibility.Visible);
      }
      return true;
    }

    private static void SetIndexVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var visible = parameter.IsCheckedOrDefault(false);
      using (var transaction = ((Element)selection.First().Model).TransactionManager.BeginTransaction("Set property"))
      {
        foreach (var viewModel in selection)
        {
          var arrayConstant = viewModel as ArrayConstantViewModel;
          if (arrayConstant != null)
          {
            // Unchecked maps to Collapsed, not Hidden, and the same value is written to every
            // selected array constant.
            arrayConstant.IndexVisibility = visible ? SMVisibility.Visible : SMVisibility.Collapsed;
          }
        }
        transaction.Commit();
      }
    }

    #endregion ArrayConstant Scroll Bar
    
    /// <summary>
    /// Works on the parent view model of each selected item, so it acts when the element inside an
    /// array constant is selected rather than the array itself. Only parents that report they can
    /// size are changed, and if two selected items share a parent that parent is sized once for
    /// each of them.
    /// </summary>
    private static void HandleSizeElementToContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      IEnumerable<ArrayConstantViewModel> arrayConstants = selection.Select(s => s.ParentViewModel).OfType<ArrayConstantViewModel>().Where(av => av.CanSizeElementToContent());
      var firstAv = arrayConstants.FirstOrDefault();
      if (firstAv != null)
      {
        using (var transaction = firstAv.TransactionManager.BeginTransaction("size to content"))
        {
          foreach (var av in arrayConstants)
          {
            av.SizeElementToContent();
          }
          transaction.Commit();
        }
      }
    }

    private static bool CanSizeElementToContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      // Applies the same parent filter as HandleSizeElementToContent, so the command is enabled
      // whenever at least one parent could be sized.
      return selection.Select(s => s.ParentViewModel).OfType<ArrayConstantViewModel>().Any(av => av.CanSizeElementToContent());
    }

    private static void AddDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      AddOrRemoveDimension(selection, true);
    }

    /// <summary>
    /// Looks only at the first array model in the selection; for example rank 31 enables the
    /// command and rank 32 disables it, as does a fixed-size representation at any rank.
    /// </summary>
    private static bool CanAddDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var arrayModel = selection.Select(vm => vm.Model).OfType<IArrayModel>().FirstOrDefault();
      return arrayModel != null &&
        !arrayModel.RepresentationType.IsFixedSizeArray() &&
        arrayModel.Dimensions < MaxArrayRank;
    }

    private static void RemoveDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      AddOrRemoveDimension(selection, false);
    }

    private static bool CanRemoveDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      var arrayModel = selection.Select(vm => vm.Model).OfType<IArrayModel>().FirstOrDefault();
      // Only the first array model is checked, so a rank-one array later in the selection does not
      // disable the command; AddOrRemoveDimension skips it instead.
      return arrayModel != null && arrayModel.Dimensions > 1;
    }

    internal static void AddOrRemoveDimension(IEnumerable<IViewModel> viewModels, bool isAdd)
    {
      // ToList materialises the models once so the transaction source and the loop see the same
      // list.
      var arrayModels = viewModels.Select(vm => vm.Model).OfType<IArrayModel>().ToList();
      var arrayModel = arrayModels.FirstOrDefault();
      if (arrayModel != null)
      {
        // Each selected array gains or loses one dimension from its own rank; arrays that cannot
        // change are left as they are.
        using (var transaction = ((Element)arrayModel).TransactionManager.BeginTransaction(isAdd ? "Add dimension" : "Remove dimension"))
        {
          foreach (IArrayModel model in arrayModels)
          {
            // Adding skips fixed-size arrays and those already at the cap; removing skips arrays
            // of rank one or less, so rank never drops below one.
            if (isAdd ? (model.RepresentationType.IsFixedSizeArray() || model.Dimensions >= MaxArrayRank) : model.Dimensions <= 1)
            {
              continue;
            }
            var newNumberOfDimensions = isAdd ? model.Dimensions + 1 : model.Dimensions - 1;
            // Called before Dimensions is assigned so it receives both the old and new rank, for
            // example 2 and 3 when adding.
            model.AdjustVisibleRowsAndColumnsWhenDimensionChanges(model.Dimensions, newNumberOfDimensions);
            model.Dimensions = newNumberOfDimensions;
          }
          transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Without an edit control the command is disabled and its visibility is not touched. Otherwise
    /// it is shown only when the first selected item is an array viewer, and enabled when that
    /// viewer also has an element model and the editor is not read-only.
    /// </summary>
    private static bool CanChangeArrayToScalar(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      if (site.EditControl != null)
      {
        var ViewModel = selection.FirstOrDefault() as ArrayViewerViewModel;
        parameter.Visible = (ViewModel != null);
        return parameter.Visible && ViewModel.ArrayElementModel != null && !site.EditControl.IsReadOnly;
      }

      return false;
    }

    private static void ChangeArrayToScalar(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, Shell.DocumentEditSite site)
    {
      //There should only be a single navigator viewmodel selected when this command executes
      ArrayViewerModel model = selection.GetSelectedModels<ArrayViewerModel>().FirstOrDefault();
      // Nothing happens if the selection holds no array viewer model.
      if (model != null)
      {
        ChangeArrayToScalar(model);
      }
    }

    /// <summary>
    /// Takes the first stored value, detaches the element model, moves it to the array's position,
    /// swaps it in for the array, then seeds it with that value, all inside one transaction.
    /// </summary>
    internal static void ChangeArrayToScalar(ArrayViewerModel arrayModel)
    {
      using (var transaction = arrayModel.TransactionManager.BeginTransaction("Change to scalar"))
      {
        Array value = arrayModel.Value as Array;
        object firstElementValue = null;
        // A non-array value or an empty array leaves firstElementValue null, so the new scalar
        // keeps its own value.
        if (value != null && value.Length > 0)
        {
          int dimension = arrayModel.Dimensions;
          int[] indices = new int[dimension];
          for (int i = 0; i < dimension; i++)
          {
            indices[i] = 0;
          }

          // An all-zero index of length Dimensions selects the first element, for example [0,0]
          // for a two-dimensional array; the stored array's rank must match Dimensions for
          // GetValue to accept it.
          firstElementValue = value.GetValue(indices);
        }

        // The element model must be a VisualModel, since its Left and Top are set below.
        var childModel = (VisualModel)arrayModel.ArrayElement;

        // Set ArrayElement to null to allow it to be attached to another parent.
        arrayModel.ArrayElement = null;
          
        // Set the left and top of the new scalar model to the old arrayModel.
        childModel.Left = arrayModel.Left;
        childModel.Top = arrayModel.Top;

        // Replacement happens only after the element is detached from the array, so it can take
        // the array's place in the parent.
        arrayModel.Replace(childModel);
        if (firstElementValue != null)
        {
          // The value is seeded only if the scalar exposes a default value provider that allows a
          // reset.
          IDefaultValueProvider valueProvider = childModel.GetDefaultValueProvider();
          if (valueProvider != null && valueProvider.CanResetToDefault)
          {
            // The first element becomes the new default and ResetToDefault then resets the control
            // to that default.
            valueProvider.DefaultValue = firstElementValue;
            valueProvider.ResetToDefault();
          }
        }

        transaction.Commit();
      }
    }

    #endregion

    #region Array Commands

    /// <summary>
    /// Toggles the HorizontalScrollBarVisibility setting on a <see cref="ArrayConstantViewModel"/> when the command executes.
    /// </summary>
    public static readonly ICommandEx HorizontalScrollBarVisibilityCommand = new ShellSelectionRelayCommand(SetHorizontalScrollBarVisibility, CanSetHorizontalScrollBarVisibility)
    {
      LabelTitle = LocalizedStrings.MocCommonArrayCommands_HorizontalScrollBarVisibilityCommandName,
      UniqueId = "NI.MocCommonArrayCommands:HorizontalScrollBarVisibilityCommand",
      UIType = "checkBox"
    };

    /// <summary>
    /// Toggles the VerticalScrollBarVisibility setting on a <see cref="ArrayConstantViewModel"/> when the command executes.
    /// </summary>
    public static readonly ICommandEx VerticalScrollBarVisibilityCommand = new ShellSelectionRelayCommand(SetVerticalScrollBarVisibility, CanSetVerticalScrollBarVisibility)
    {
      LabelTitle = LocalizedStrings.MocCommonArrayCommands_VerticalScrollBarVisibilityCommandName,
      UniqueId = "NI.MocCommonArrayCommands:VerticalScrollBarVisibilityCommand",
      UIType = "checkBox"
    };

    /// <summary>
    /// Toggles the IndexVisibility setting on a <see cref="ArrayConstantViewModel"/> when the command executes.
    /// </summary>
    public static readonly ICommandEx IndexVisibilityCommand = new ShellSelectionRelayCommand(SetIndexVisibility, CanSetIndexVisibility)
    {
      LabelTitle = LocalizedStrings.MocCommonArrayCommands_IndexVisiblityName,
      UIType = "checkBox",
      UniqueId = "NI.MocCommonArrayCommands:IndexVisibilityCommand"
    };

    /// <summary>
    /// Adds one dimension to a selected <see cref="ArrayConstantViewModel"/>.
    /// </summary>
    public static readonly ICommandEx AddDimensionCommand = new ShellSelectionRelayCommand(AddDimension, CanAddDimension)
    {
      LabelTitle = LocalizedStrings.MocCommonArrayCommands_AddDimensionCommandName,
      UniqueId = $"{typeof(ArrayConstantViewModel).Name}AddDimension",
      Weight = 0.71
    };

    /// <summary>
    /// Command for resizing the element to fit its current value.
    /// </summary>
    public static readonly ICommandEx SizeElementToDataCommand = new ShellSelectionRelayCommand(HandleSizeElementToContent, CanSizeElementToContent)
    {
      LabelTitle = LocalizedStrings.MocCommonArrayCommands_SizeElementToDataCommandName,
      UniqueId = $"{typeof(ArrayConstantViewModel).Name}SizeToContent",
    };

    /// <summary>
    /// Removes one dimension from a selected <see cref="ArrayConstantViewModel"/>.
    /// </summary>
    public static readonly ICommandEx RemoveDimensionCommand = new ShellSelectionRelayCommand(RemoveDimension, CanRemoveDimension)
    {
      LabelTitle = LocalizedStrings.MocCommonArrayCommands_RemoveDimensionCommandName,
      UniqueId = $"{typeof(ArrayConstantViewModel).Name}RemoveDimension",
      Weight = 0.72
    };

    /// <summary>
    /// Replaces a selected array viewer with its element control, keeping the first array value;
    /// its can-execute method hides it when the first selected item is not an array viewer.
    /// </summary>
    public static readonly ICommandEx ChangeToScalarCommand = new ShellSelectionRelayCommand(ChangeArrayToScalar, CanChangeArrayToScalar)
    {
      UniqueId = "NI.ArrayViewerCommands:ChangeToScalarCommand",
      LabelTitle = LocalizedStrings.DataAccessorEditor_ChangeToScalarCommandName,
      Weight = 0.52,
    };

    #endregion
  }

}
