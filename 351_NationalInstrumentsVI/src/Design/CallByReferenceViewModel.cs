/*
 * Draws a call-by-reference node in one of several styles read from the model: fork style, join
 * style, and a default for any other style. The style picks the node's images and which terminals
 * get an indicator. RenderData yields the harness border, ring, inner rectangle and top icon, then
 * one connector-pane indicator for each visible non-fixed terminal, placed by its side and index
 * and tinted by its data type. When every selected item is a join-style node, CreateCommandContent
 * adds a timeout group to the configuration pane. The group's two static commands read and write
 * WaitOnAsynchronousTimeoutInMilliseconds across the whole selection, where -1 means wait
 * indefinitely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.FuseControls;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.SourceModel.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.VI.Design
{
  public class CallByReferenceViewModel : NodeViewModel
  {
    /// <summary>
    /// Bottom-only margin of 2 placed under the top icon in TopIcon; the other three sides are
    /// zero.
    /// </summary>
    private readonly SMThickness _topIconMargin = new SMThickness(0.0f, 0.0f, 0.0f, 2f);
    /// <summary>
    /// Instance field, so each view model owns its own group command; it is used only as the
    /// heading of the timeout group in CreateCommandContent.
    /// </summary>
    private readonly ICommandEx _timeoutGroupCommand = new ShellRelayCommand()
    {
      UniqueId = "NI.ConfigurationPaneCommands:WaitOnAsynchronousTimeoutGroupCommand",
      LabelTitle = LocalizedStrings.WaitOnAsycnhronous_Options_Timeout,
      Weight = 0.1
    };
    /// <summary>
    /// Prefix shared by the UniqueId of both static commands below, each of which appends its own
    /// suffix.
    /// </summary>
    private static readonly string _uniqueIdString = "NI.LabVIEW.VI:CallByReference.";
    /// <summary>
    /// Checkbox command. Its can-execute handler sets the check mark from the selection, and its
    /// execute handler writes -1 when checked or 0 when unchecked to every selected node. Being
    /// static, one instance serves all view models, and its state comes only from the selection
    /// passed in.
    /// </summary>
    internal static readonly ShellSelectionRelayCommand WaitIndefinitelyForWaitOnAsynchronous = new ShellSelectionRelayCommand(new ShellSelectionRelayCommand.ExecuteHandler(CallByReferenceViewModel.OnSelectWaitIndefinitelyForWaitOnAsynchronous), new ShellSelectionRelayCommand.CanExecuteHandler(CallByReferenceViewModel.CanSelectWaitIndefinitelyForWaitOnAsynchronous))
    {
      UniqueId = CallByReferenceViewModel._uniqueIdString + "WaitIndefinitely",
      LabelTitle = LocalizedStrings.WaitOnAsycnhronous_Options_WaitIndefinitely
    };
    /// <summary>
    /// Numeric command for the timeout in milliseconds. It is enabled only while no selected node's
    /// timeout equals -1, so the number box is greyed out whenever the checkbox's indefinite value
    /// is in effect.
    /// </summary>
    internal static readonly ShellSelectionRelayCommand TimeoutForWaitOnAsynchronous = new ShellSelectionRelayCommand(new ShellSelectionRelayCommand.ExecuteHandler(CallByReferenceViewModel.OnSetWaitOnAsynchronousTimeout), new ShellSelectionRelayCommand.CanExecuteHandler(CallByReferenceViewModel.CanSetWaitOnAsynchronousTimeout))
    {
      UniqueId = CallByReferenceViewModel._uniqueIdString + "SetWaitOnAsynchronousTimeout",
      LabelTitle = LocalizedStrings.WaitOnAsycnhronous_Options_TimeoutInMilliseconds
    };

    public CallByReferenceViewModel(CallByReference callByReference)
      : base((Node) callByReference)
    {
    }

    public override bool CanChangeTemplate
    {
      get
      {
        return false;
      }
    }

    protected override ResourceUri ForegroundUri
    {
      get
      {
        return new ResourceUri((object) this, "Design/Resources/CallByReference");
      }
    }

    /// <summary>
    /// Typed view of Element; the as cast yields null rather than throwing for another element
    /// type.
    /// </summary>
    public CallByReference CallByReference
    {
      get
      {
        return this.Element as CallByReference;
      }
    }

    /// <summary>
    /// Any value of -1 or lower counts as waiting indefinitely, so a stored -5 checks the box just
    /// as -1 does.
    /// </summary>
    private bool WaitIndefinitely
    {
      get
      {
        return this.CallByReference.WaitOnAsynchronousTimeoutInMilliseconds <= -1;
      }
    }

    /// <summary>
    /// Only sets the check state and always reports the checkbox as enabled; GetCheckedState
    /// combines WaitIndefinitely over the selected call-by-reference view models into the single
    /// state shown.
    /// </summary>
    private static bool CanSelectWaitIndefinitelyForWaitOnAsynchronous(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      ICheckableCommandParameter commandParameter = parameter as ICheckableCommandParameter;
      commandParameter.IsChecked = CommandHelpers.GetCheckedState<CallByReferenceViewModel>(selection.OfType<CallByReferenceViewModel>(), (Func<CallByReferenceViewModel, bool>) (waitOnAsync => waitOnAsync.WaitIndefinitely));
      return true;
    }

    /// <summary>
    /// Writes one timeout to every selected call-by-reference node inside a single transaction,
    /// which is committed once for all of them. The transaction manager comes from the first
    /// selected view model, so the selection must contain at least one.
    /// </summary>
    private static void OnSelectWaitIndefinitelyForWaitOnAsynchronous(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;
      List<CallByReferenceViewModel> selectedViewModels = selection.OfType<CallByReferenceViewModel>().ToList<CallByReferenceViewModel>();
      bool? isChecked = checkableCommandParameter != null ? checkableCommandParameter.IsChecked : new bool?();
      // Checked gives -1 (wait indefinitely); unchecked resets the timeout to 0 rather than
      // restoring any earlier value.
      int timeout = isChecked.Value ? -1 : 0;
      using (IActiveTransaction transaction = selectedViewModels.First<CallByReferenceViewModel>().TransactionManager.BeginTransaction("Set timeout for wait on asynchronous", TransactionPurpose.Other))
      {
        foreach (CallByReferenceViewModel referenceViewModel in selectedViewModels)
          referenceViewModel.CallByReference.WaitOnAsynchronousTimeoutInMilliseconds = timeout;
        transaction.Commit();
      }
    }

    /// <summary>
    /// Fills the number box and decides whether it is enabled. For example, timeouts [500, 500]
    /// show 500 and enable the box, and [500, 200] show an empty value and enable it. Timeouts [-1,
    /// 200] show empty and disable it, and [-1, -1] show -1 and disable it.
    /// </summary>
    private static bool CanSetWaitOnAsynchronousTimeout(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      IValueCommandParameter valueCommandParameter = parameter as IValueCommandParameter;
      List<int> timeouts = selection.OfType<CallByReferenceViewModel>().Select<CallByReferenceViewModel, int>((Func<CallByReferenceViewModel, int>) (vm => vm.CallByReference.WaitOnAsynchronousTimeoutInMilliseconds)).ToList<int>();
      int commonValue;
      if (EnumerableHelper.TryGetCommonValue<int>((IEnumerable<int>) timeouts, out commonValue))
      {
        valueCommandParameter.Value = (object) commonValue;
        return commonValue != -1;
      }
      valueCommandParameter.Value = (object) null;
      return !timeouts.Contains(-1);
    }

    /// <summary>
    /// Applies the typed number to all selected nodes in one transaction, in the same way as the
    /// checkbox handler.
    /// </summary>
    private static void OnSetWaitOnAsynchronousTimeout(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
    {
      int timeout = (int) (parameter as IValueCommandParameter).Value;
      // Any entry below -1 collapses to -1. Typing -20 therefore stores -1, which the checkbox
      // reads as wait indefinitely and which disables this box.
      if (timeout <= -1)
        timeout = -1;
      List<CallByReferenceViewModel> selectedViewModels = selection.OfType<CallByReferenceViewModel>().ToList<CallByReferenceViewModel>();
      using (IActiveTransaction transaction = selectedViewModels.First<CallByReferenceViewModel>().TransactionManager.BeginTransaction("Set timeout for wait on asynchronous", TransactionPurpose.Other))
      {
        foreach (CallByReferenceViewModel referenceViewModel in selectedViewModels)
          referenceViewModel.CallByReference.WaitOnAsynchronousTimeoutInMilliseconds = timeout;
        transaction.Commit();
      }
    }

    /// <summary>
    /// A TypeAppearanceProperty change calls InvalidateRender so RenderData, whose indicator tints
    /// come from data types, is rebuilt; all other properties only reach the base handler.
    /// </summary>
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      if (!(propertyName == "TypeAppearanceProperty"))
        return;
      this.InvalidateRender();
    }

    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      // The timeout group appears only when every selected item is a join-style
      // CallByReferenceViewModel; a single other item in the selection hides it.
      if (!context.Selection.All<IViewModel>(new Func<IViewModel, bool>(this.IsWaitOnAsynchronousNode)))
        return;
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(this._timeoutGroupCommand))
        {
          context.Add((ICommandEx) CallByReferenceViewModel.WaitIndefinitelyForWaitOnAsynchronous, CheckBoxFactory.ForConfigurationPane);
          context.Add((ICommandEx) CallByReferenceViewModel.TimeoutForWaitOnAsynchronous, (ICommandVisualFactory) new NumericTextBoxFactory(SolvaNia.Int32, false));
        }
      }
    }

    /// <summary>
    /// True only for a CallByReferenceViewModel whose model style is JoinNode; every other view
    /// model type gives false.
    /// </summary>
    private bool IsWaitOnAsynchronousNode(IViewModel viewModel)
    {
      if (viewModel is CallByReferenceViewModel)
        return ((CallByReference) viewModel.Model).CallByReferenceStyle == CallByReferenceStyles.JoinNode;
      return false;
    }

    /// <summary>
    /// Harness layers are yielded before the connector-pane indicators, and both sequences are
    /// lazy, so they are recomputed on every read.
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        return this.GetNodeHarnessIcon().Concat<RenderData>(this.GetConnectorPaneIcon());
      }
    }

    /// <summary>
    /// The inner area is the node bounds less 10 in width (5 per side) and less 30 plus the
    /// top-terminal padding in height (a 25 top band plus 5 at the bottom). Bounds of 60 by 80 with
    /// padding 0 give a 50 by 50 inner area. Layers come out as border, ring, inner rectangle, then
    /// top icon.
    /// </summary>
    private IEnumerable<RenderData> GetNodeHarnessIcon()
    {
      float iconHeight = this.CallByReference.Bounds.Height - (30 + this.CallByReference.PaddingToLayoutTopTerminals);
      float iconWidth = this.CallByReference.Bounds.Width - 10f;
      yield return this.HarnessBorder;
      yield return (RenderData) this.GetHarnessRing(new SMSize(iconWidth, iconHeight));
      yield return (RenderData) this.GetBaseIcon(new SMSize(iconWidth, iconHeight));
      yield return (RenderData) this.TopIcon;
    }

    public override IEnumerable<NineGridData> IconData
    {
      get
      {
        yield return (NineGridData) new ViewModelImageData((ElementViewModel) this)
        {
          ImageUri = this.GetIconImageUriForCallByReferenceStyleNode()
        };
      }
    }

    /// <summary>
    /// Light rectangle sized to the inner area and pushed down by 25 plus the top-terminal padding,
    /// matching the height removed in GetNodeHarnessIcon; slicing of 8 keeps its corners unscaled
    /// when it stretches.
    /// </summary>
    private NineGridData GetBaseIcon(SMSize size)
    {
      NineGridData nineGridData = StockAssets.GetLightPrimitiveRectangle((ViewElementViewModel) this);
      nineGridData.Margin = (Thickness) new SMThickness(5f, (float) (25 + this.CallByReference.PaddingToLayoutTopTerminals), 5f, 5f);
      nineGridData.Slicing = (Thickness) new SMThickness(8f);
      nineGridData.Height = size.Height;
      nineGridData.Width = size.Width;
      nineGridData.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      nineGridData.VerticalAlignment = VerticalAlignment.Top;
      return nineGridData;
    }

    /// <summary>
    /// Left-aligned, vertically stretched harness image whose slicing keeps a 25-unit top band and
    /// 8-unit sides and bottom from stretching.
    /// </summary>
    private NineGridData HarnessBorder
    {
      get
      {
        int sideInset = 8;
        int bottomInset = 8;
        return new ViewModelImageData((ElementViewModel) this)
        {
          ImageUri = new ResourceUri((object) this, "Design/Resources/CallByReferenceHarness"),
          VerticalAlignment = VerticalAlignment.Stretch,
          HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
          Slicing = (Thickness) new SMThickness((float) sideInset, 25f, (float) sideInset, (float) bottomInset)
        };
      }
    }

    /// <summary>
    /// The ring is the inner area grown back by 5 on each side and by 25 + 5 plus the padding in
    /// height, which is the full node size. An inner area of 50 by 50 with padding 0 gives a 60 by
    /// 80 ring.
    /// </summary>
    private NineGridData GetHarnessRing(SMSize size)
    {
      int sideInset = 8;
      int topInset = 28;
      int bottomInset = 8;
      ViewModelImageData viewModelImageData = new ViewModelImageData((ElementViewModel) this)
      {
        ImageUri = new ResourceUri((object) this, "Design/Resources/CallByReferenceHarnessRing"),
        Slicing = (Thickness) new SMThickness((float) sideInset, (float) topInset, (float) sideInset, (float) bottomInset)
      };
      ((RenderData) viewModelImageData).Height = (float) ((double) size.Height + 25.0 + 5.0 + (double) this.CallByReference.PaddingToLayoutTopTerminals);
      ((RenderData) viewModelImageData).Width = size.Width + 5f + 5f;
      ((RenderData) viewModelImageData).HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      ((RenderData) viewModelImageData).VerticalAlignment = VerticalAlignment.Stretch;
      return (NineGridData) viewModelImageData;
    }

    private NineGridData TopIcon
    {
      get
      {
        return new ViewModelImageData((ElementViewModel) this)
        {
          ImageUri = this.GetTopIconImageUriForCallByReferenceStyleNode(),
          HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
          VerticalAlignment = VerticalAlignment.Top,
          Margin = (Thickness) this._topIconMargin
        };
      }
    }

    /// <summary>
    /// Draws an indicator for each terminal after the first FixedTerminalCount, keeping only
    /// terminals visible for the current style whose identifier parses as a SideIndex; the rest are
    /// dropped. Indicators start 7 in from the sides and 25 + padding + 2 from the top, then shift
    /// by GetMarginDelta. isConfiguredState is true when the reference terminal carries a strict VI
    /// reference type.
    /// </summary>
    private IEnumerable<RenderData> GetConnectorPaneIcon()
    {
      bool isConfiguredState = VITypes.IsStrictVIReference(this.CallByReference.ReferenceInTerminal.DataType);
      SMThickness paddingMargin = new SMThickness(7f, (float) (25 + this.CallByReference.PaddingToLayoutTopTerminals + 2), 7f, 7f);
      foreach (WireableTerminal wireableTerminal in this.CallByReference.Terminals.OfType<WireableTerminal>().Skip<WireableTerminal>(this.CallByReference.FixedTerminalCount).Where<WireableTerminal>((Func<WireableTerminal, bool>) (t => this.IsTerminalVisibleOnCallByReferenceStyleNode((Terminal) t, isConfiguredState))))
      {
        SideIndex sideIndex;
        if (SideIndex.TryParseSideIndex(wireableTerminal.TerminalIdentifier, out sideIndex))
        {
          TerminalSide side = sideIndex.Side;
          ViewModelImageData viewModelImageData = (ViewModelImageData) this.CreateConnectorPaneIndicator(paddingMargin + this.GetMarginDelta(sideIndex), wireableTerminal.TerminalIdentifier);
          ((RenderData) viewModelImageData).VerticalAlignment = this.GetVerticalAlignment(side);
          ((RenderData) viewModelImageData).HorizontalAlignment = this.GetHorizontalAlignment(side);
          // The tint comes from the terminal's data type through the shared
          // StockDiagramUIResources export.
          viewModelImageData.MaskBrush = this.Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush((IViewModel) this, ((Terminal) wireableTerminal).DataType);
          yield return (RenderData) viewModelImageData;
        }
      }
    }

    /// <summary>
    /// With a strict reference, void-typed terminals are hidden. Otherwise fork style shows only
    /// inputs, join style shows only outputs, and any other style shows all terminals.
    /// </summary>
    private bool IsTerminalVisibleOnCallByReferenceStyleNode(
      NationalInstruments.SourceModel.Terminal terminal,
      bool isConfiguredState)
    {
      if (isConfiguredState && terminal.DataType.IsVoid())
        return false;
      switch (this.CallByReference.CallByReferenceStyle)
      {
        case CallByReferenceStyles.ForkNode:
          return terminal.Direction == Direction.Input;
        case CallByReferenceStyles.JoinNode:
          return terminal.Direction == Direction.Output;
        default:
          return true;
      }
    }

    /// <summary>
    /// Each indicator starts top-right, but the caller then overrides both alignments from the
    /// terminal's side, so only the image and margin set here last.
    /// </summary>
    private NineGridData CreateConnectorPaneIndicator(SMThickness margin, string identifier)
    {
      ViewModelImageData viewModelImageData = new ViewModelImageData((ElementViewModel) this)
      {
        ImageUri = this.GetTerminalIconUri(identifier),
        VerticalAlignment = VerticalAlignment.Top,
        HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
        Margin = (Thickness) margin
      };
      return (NineGridData) viewModelImageData;
    }

    /// <summary>
    /// Left and right terminals step down 10 per index starting from zero, while top and bottom
    /// terminals step right 10 per index starting at 10. Index 2 on the right side adds 20 to the
    /// top margin, and index 0 on the top side adds 10 to the left margin.
    /// </summary>
    private SMThickness GetMarginDelta(SideIndex sideIndex)
    {
      switch (sideIndex.Side)
      {
        case TerminalSide.Left:
        case TerminalSide.Right:
          return (float) sideIndex.Index * new SMThickness(0.0f, 10f, 0.0f, 0.0f);
        case TerminalSide.Top:
        case TerminalSide.Bottom:
          return (float) (sideIndex.Index + 1) * new SMThickness(10f, 0.0f, 0.0f, 0.0f);
        default:
          return new SMThickness();
      }
    }

    /// <summary>
    /// Only bottom-side terminals align to the bottom; left, right and top terminals all align to
    /// the top.
    /// </summary>
    private VerticalAlignment GetVerticalAlignment(TerminalSide side)
    {
      switch (side)
      {
        case TerminalSide.Top:
          return VerticalAlignment.Top;
        case TerminalSide.Bottom:
          return VerticalAlignment.Bottom;
        default:
          return VerticalAlignment.Top;
      }
    }

    /// <summary>
    /// Right-side terminals align right; every other side, top and bottom included, aligns left.
    /// </summary>
    private System.Windows.HorizontalAlignment GetHorizontalAlignment(TerminalSide side)
    {
      if (side == TerminalSide.Right)
        return System.Windows.HorizontalAlignment.Right;
      return System.Windows.HorizontalAlignment.Left;
    }

    /// <summary>
    /// Same style choice as the top icon, here used for the IconData image.
    /// </summary>
    private ResourceUri GetIconImageUriForCallByReferenceStyleNode()
    {
      switch (this.CallByReference.CallByReferenceStyle)
      {
        case CallByReferenceStyles.ForkNode:
          return new ResourceUri((object) this, "Design/Resources/StartAsynchronousCall");
        case CallByReferenceStyles.JoinNode:
          return new ResourceUri((object) this, "Design/Resources/WaitOnAsynchronousCall");
        default:
          return new ResourceUri((object) this, "Design/Resources/CallByReference");
      }
    }

    private ResourceUri GetTopIconImageUriForCallByReferenceStyleNode()
    {
      switch (this.CallByReference.CallByReferenceStyle)
      {
        case CallByReferenceStyles.ForkNode:
          return new ResourceUri((object) this, "Design/Resources/StartAsynchronousCallTop");
        case CallByReferenceStyles.JoinNode:
          return new ResourceUri((object) this, "Design/Resources/WaitOnAsynchronousCallTop");
        default:
          return new ResourceUri((object) this, "Design/Resources/CallByReferenceTop");
      }
    }

    /// <summary>
    /// Picks a corner or center indicator image by identifier. The last row is the connector-pane
    /// height of the reference's first generic parameter divided by 10, minus one. A height of 40
    /// gives row 3, so R3 maps to BottomRight and L3 to BottomLeft. L0 and R0 always map to the top
    /// corners, even when row 0 is also the last row, and anything else gets Center.
    /// </summary>
    private ResourceUri GetTerminalIconUri(string terminalIdentifier)
    {
      int pixelsPerShellCoordinate = 10;
      int lastRow = this.CallByReference.ReferenceInTerminal.DataType.GetGenericParameters().FirstOrDefault<ValriTor>().GetConnectorPaneHeight() / pixelsPerShellCoordinate - 1;
      string bottomRightIdentifier = "R" + lastRow.ToString();
      string bottomLeftIdentifier = "L" + lastRow.ToString();
      switch (terminalIdentifier)
      {
        case "L0":
          return new ResourceUri((object) this, "Design/Resources/TopLeft");
        case "R0":
          return new ResourceUri((object) this, "Design/Resources/TopRight");
        default:
          if (terminalIdentifier.Equals(bottomRightIdentifier))
            return new ResourceUri((object) this, "Design/Resources/BottomRight");
          break;
      }
      if (terminalIdentifier.Equals(bottomLeftIdentifier))
        return new ResourceUri((object) this, "Design/Resources/BottomLeft");
      return new ResourceUri((object) this, "Design/Resources/Center");
    }
  }
}
