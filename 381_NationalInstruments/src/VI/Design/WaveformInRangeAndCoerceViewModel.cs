/*
 * Draws a range-and-coerce node on a waveform diagram and exposes its two limit flags as checkbox
 * commands in the configuration pane. The RenderData getter picks the node's background image from
 * the two flags, which the view model reads from and writes to the WaveformInRangeAndCoerce model,
 * each write inside a transaction. The static commands act on the current selection: the
 * can-execute handlers only push the combined checked state into a checkable parameter, and the
 * execute handlers flip the flag on every selected node of this type at once. CreateCommandContent
 * places both commands in the Behavior group.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.UIModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;


namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// WaveformInRangeAndCoerce Viewmodel
  /// </summary>
  public  class WaveformInRangeAndCoerceViewModel : NodeViewModel
  {
    #region Constructor

    /// <summary>
    /// WaveformInRangeAndCoerceViewModel constructor
    /// </summary>
    /// <param name="model"><see cref="WaveformInRangeAndCoerce"/> model</param>
    public WaveformInRangeAndCoerceViewModel(WaveformInRangeAndCoerce model) : base(model)
    {}

    #endregion

    #region public Properties

    /// <summary>
    /// The render data used to draw this node
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      // Yields the plain primitive rectangle first and then a background image chosen from the two
      // flags.
      get
      {
    yield return StockAssets.GetPrimitiveRectangle(this);

    var backgroundImage = new ViewModelImageData(this);
    // A null flag counts as false here, so the four flag combinations map to four images, tested
    // low-only first.
    if (!this.IncludeHighLimit.GetValueOrDefault() && this.IncludeLowLimit.GetValueOrDefault())
    {
      backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce");
    }
    else if (this.IncludeHighLimit.GetValueOrDefault() && this.IncludeLowLimit.GetValueOrDefault())
    {
      // Both limits included.
      backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_BothFill");
    }
    else if (this.IncludeHighLimit.GetValueOrDefault() && !this.IncludeLowLimit.GetValueOrDefault())
    {
      // High limit only.
      backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_TopFill");
    }
    else
    {
      // Neither limit included, and also the case when both read as null.
      backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_NoFill");
    }

    yield return backgroundImage;

      }
    }

    /// <summary>
    /// The model representing <see cref="WaveformInRangeAndCoerceViewModel"/>
    /// </summary>
    public WaveformInRangeAndCoerce InRangeAndCoerceNode
    {
      // Casts the base Element, so the view model must have been built from a
      // WaveformInRangeAndCoerce model.
      get { return (WaveformInRangeAndCoerce)Element;}
    }
    /// <summary>
    /// Checks to see if high limit is included in range and coersion
    /// </summary>
    public Boolean? IncludeHighLimit
    {
      // The model value is cast to a plain bool before being wrapped, so this getter does not
      // produce a null nullable.
      get { return (Boolean) GetProperty<WaveformInRangeAndCoerce>(e => e.IncludeHighLimit); }
      set
      {
        // The model is changed only inside a transaction, which is committed after the change is
        // made.
        using (var transaction = TransactionManager.BeginTransaction("Set IncludeHighLimit"))
        {
          Execute<WaveformInRangeAndCoerce>(model =>
          {
            // A null value is not accepted: reading value.Value throws InvalidOperationException.
            model.IncludeHighLimit = value.Value;
          });
          transaction.Commit();
        }
      }
    }
    /// <summary>
    /// Checks to see if low limit is included in range and coersion
    /// </summary>
    public Boolean? IncludeLowLimit
    {
      // Same pattern as IncludeHighLimit, for the low limit.
      get { return (Boolean)GetProperty<WaveformInRangeAndCoerce>(e => e.IncludeLowLimit); }
      set
      {
        using (var transaction = TransactionManager.BeginTransaction("Set IncludeLowLimit"))
        {
          Execute<WaveformInRangeAndCoerce>(model =>
          {
            // As with the high limit, a null value throws here.
            model.IncludeLowLimit = value.Value;
          });
          transaction.Commit();
        }
      }
    }

    #endregion

    #region Commands

    /// <summary>
    /// Declared before the two commands because static fields are initialized in textual order;
    /// placed after them, it would still be null when they build their UniqueId strings, such as
    /// "NI.WaveformInRangeAndCoerceViewModel:SetIncludeHighLimitCommand".
    /// </summary>
    private static readonly string _uniqueIdPrefix = "NI.WaveformInRangeAndCoerceViewModel:";
    /// <summary>
    /// Command to set an include high limit
    /// </summary>
    public static readonly ICommandEx IncludeHighLimitCommand = new ShellSelectionRelayCommand(OnSetIncludeHighLimit, OnCanSetIncludeHighLimit)
    {
    LabelTitle = LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeHighLimitCommandName,
    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeHighLimit_32x32.png"),
    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeHighLimit_16x16.png"),
    UniqueId = _uniqueIdPrefix + "SetIncludeHighLimitCommand",
    UIType = "checkBox",
    };

    /// <summary>
    /// Command to set an include low limit
    /// </summary>
    public static readonly ICommandEx IncludeLowLimitCommand = new ShellSelectionRelayCommand(OnSetIncludeLowLimit, OnCanSetIncludeLowLimit)
    {
    LabelTitle = LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeLowLimitCommandName,
    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeLowLimit_32x32.png"),
    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeLowLimit_16x16.png"),
    UniqueId = _uniqueIdPrefix + "SetIncludeLowLimitCommand",
    UIType = "checkBox",
    };

    [SuppressMessage("IPA.Analyzers", "IPA107:Argument exceptions must not be thrown for parameter values that are not the first in a signature", Justification = "CommandParameter, Selection and EditSite are internal framework classes")]
    private static void OnSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // Only selected nodes of this type are toggled; any other selected items are ignored.
      var typedSelection = selection.OfType<WaveformInRangeAndCoerceViewModel>().WhereNotNull();
      // With no matching nodes nothing happens, which also ensures the First call below has an
      // element.
      if (typedSelection.Any())
      {
        var state = typedSelection.OfType<WaveformInRangeAndCoerceViewModel>().GetCheckedState(vm => vm != null && vm.IncludeHighLimit.HasValue && vm.InRangeAndCoerceNode.IncludeHighLimit);
        // Only a definite true state counts as checked. For example, if GetCheckedState yields
        // null or false, setChecked is false and every node gets IncludeHighLimit = true; if it
        // yields true, every node is cleared.
        bool setChecked = state.HasValue && state.Value;
        // The first node's transaction manager opens one outer transaction; each property setter
        // below then opens its own transaction inside it.
        using (var transaction = typedSelection.First().TransactionManager.BeginTransaction("Set IncludeHighLimit"))
        {
          // Every node gets the same value rather than each flipping its own, so the selection
          // ends up uniform.
          typedSelection.ForEach(vm => vm.IncludeHighLimit = !setChecked);
          transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Never disables the command; it only keeps the checkbox display in step with the selection.
    /// </summary>
    [SuppressMessage("IPA.Analyzers", "IPA107:Argument exceptions must not be thrown for parameter values that are not the first in a signature", Justification = "CommandParameter, Selection and EditSite are internal framework classes")]
    private static bool OnCanSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // The checked state is set only when the framework passes a checkable parameter; otherwise
      // nothing is updated.
      if (parameter is ICheckableCommandParameter)
      {
        ((ICheckableCommandParameter)parameter).IsChecked = selection.OfType<WaveformInRangeAndCoerceViewModel>().
          GetCheckedState(vm => vm != null && vm.IncludeHighLimit.HasValue && vm.InRangeAndCoerceNode.IncludeHighLimit);
      }
      // The command is always enabled, even when no node of this type is selected.
      return true;
    }


    [SuppressMessage("IPA.Analyzers", "IPA107:Argument exceptions must not be thrown for parameter values that are not the first in a signature", Justification = "CommandParameter, Selection and EditSite are internal framework classes")]
    private static void OnSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // Mirrors OnSetIncludeHighLimit for the low-limit flag.
      var typedSelection = selection.OfType<WaveformInRangeAndCoerceViewModel>().WhereNotNull();
      if (typedSelection.Any())
      {
        var state = typedSelection.OfType<WaveformInRangeAndCoerceViewModel>().GetCheckedState(vm => vm != null && vm.IncludeLowLimit.HasValue && vm.InRangeAndCoerceNode.IncludeLowLimit);
        // Only a definite true state counts as checked, so a null or false state sets the flag on
        // all nodes and a true state clears it on all.
        bool setChecked = state.HasValue && state.Value;
        using (var transaction = typedSelection.First().TransactionManager.BeginTransaction("Set IncludeLowLimit"))
        {
          // All selected nodes receive the same value inside the one outer transaction.
          typedSelection.ForEach(vm => vm.IncludeLowLimit = !setChecked);
          transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Mirrors OnCanSetIncludeHighLimit and likewise always returns true.
    /// </summary>
    [SuppressMessage("IPA.Analyzers", "IPA107:Argument exceptions must not be thrown for parameter values that are not the first in a signature", Justification = "CommandParameter, Selection and EditSite are internal framework classes")]
    private static bool OnCanSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      if (parameter is ICheckableCommandParameter)
      {
        ((ICheckableCommandParameter)parameter).IsChecked = selection.OfType<WaveformInRangeAndCoerceViewModel>().
          GetCheckedState(vm => vm != null && vm.IncludeLowLimit.HasValue && vm.InRangeAndCoerceNode.IncludeLowLimit);
      }
      return true;
    }

    /// <summary>
    /// Controls content in the configuration panel associated with this object. This method is virtual and can be overriden to customize the content created.
    /// </summary>
    /// <param name="context">The context object to contribute commands to.</param>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      // The base content is added first, and the configuration-pane group is appended after it.
      base.CreateCommandContent(context);
      // The nested using scopes put both commands in the Behavior group of the configuration pane;
      // disposing each scope closes that group.
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
        {
          // Both commands are checkboxes, so their checked state comes from the can-execute
          // handlers above.
          context.Add(IncludeHighLimitCommand);
          context.Add(IncludeLowLimitCommand);
        }
      }
    }
    #endregion
  }
}
