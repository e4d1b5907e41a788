/*
 * Supplies the diagram view model for a VI reference literal: its configuration pane, its icon and
 * nine-grid rendering, and its behavior as a drop target. The pane reuses the data type viewer
 * and, behind a feature toggle, the configure button from VIReferenceCommands, so literals are
 * retyped through the same flow as controls. As a designer parent it accepts one dropped call node
 * whose target VI shares the node's dependency resolution scope. FinishPlacement takes that
 * target's signature as a strict VI reference and then either deletes the dropped node or
 * repositions it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.Shell;
using static NationalInstruments.VI.Design.VIReferenceCommands;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Composition;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using MethodCall = NationalInstruments.SourceModel.MethodCall;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Defines and implements the behavior for the VIReferenceLiteralViewModel.
  /// </summary>
  public class VIReferenceLiteralViewModel : LiteralViewModel, IDesignerParent, ILiteralModelXamlGeneratorHelper
  {
    /// <summary>
    /// Initializes a new instance of the VIReferenceLiteralViewModel class. 
    /// </summary>
    /// <param name="model">The literal model</param>
    public VIReferenceLiteralViewModel(ILiteralModel model) : base(model)
    {
    }

    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);

      // Each selected item must be a literal view model; otherwise only the base content is added.
      if (context.Selection.All(s => s is VIReferenceLiteralViewModel))
      {
        // Add the configuration pane if only VIReferenceLiteralViewModel(s) are selected.
        using (context.AddConfigurationPaneContent())
        using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
        {
          // With the toggle off, literals show only the data type viewer and cannot be retyped
          // from the pane.
          if (VIFeatureToggles.IsConfigureVIReferenceNodesFromRightRailEnabled)
          {
            AddConfigureVIReferenceCommand(context);
          }

          // Same viewer parameters as for controls; the shown type is filled in by the command's
          // can-execute refresh.
          context.Add(VIReferenceDataTypeCommand.SetParameter(new DataTypeViewerCommandParameter()
          {
            MaximumMembersToExpandComposite = 10,
            ViewModel = context.Selection.First(),
            Resources = ShellCommands.GetEditSite(context).Host.GetSharedExportedValue<StockDiagramUIResources>()
          }));
        }
      }
    }

    public override string ForegroundResourcePath
    {
      get { return "Resources/Diagram/Constants/FixedLiteralForeground"; }
    }

    protected override ResourceUri IconResourceUri
    {
      get
      {
        // The icon and the nine-grid data use the same strictness test, so both follow the
        // literal's current type.
        var contentPath = GetContentPathForReferenceLiteral((VIReferenceLiteral)Element);
        var resourcePathKey = string.Format("{0}/{1}", "Resources/Diagram/Constants", contentPath);

        return new ResourceUri(typeof(MocCommonResource), resourcePathKey);
      }
    }

    public override IEnumerable<NineGridData> NineGridRenderData
    {
      get
      {
        var path = GetContentPathForReferenceLiteral((VIReferenceLiteral)Element);
        return this.GetFixedLiteralRenderData(path);
      }
    }

    #region Access Renderer from XAML

    private static string GetContentPathForReferenceLiteral(VIReferenceLiteral viReferenceLiteral)
    {
      // Non-strict literals use the opaque refnum art and strict ones the strict reference art;
      // the icon looks the name up under Resources/Diagram/Constants.
      if (!viReferenceLiteral.IsStrictVIReferenceLiteral)
        return "OpaqueRefnumLiteralConstant";
      else
        return "StrictReferenceConstant";
    }

    #endregion

    #region IDesignerParent members

    /// <inheritdoc/>
    public ReparentingStyle ReparentingStyle
    {
      get { return ReparentingStyle.Forceful; }
    }

    /// <inheritdoc/>
    public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
    {
      // Exactly one dropped element is accepted; dropping several at once is refused.
      if (!infos.HasExactly(1))
        return false;

      MocCommonMethodCall parentMethodCall = infos.First().Element as MocCommonMethodCall;
      // Elements that are not method calls, and calls with no selected target or envoy, yield null
      // and are refused.
      Envoy calledVI = (parentMethodCall as MethodCall)?.SelectedMethodCallTarget?.AssociatedEnvoy;
      if (calledVI == null)
        return false;

      // The drop is accepted only when the called VI resolves dependencies in the same scope as
      // the call node.
      return (calledVI.GetDependencyResolutionScope() == parentMethodCall.GetDependencyResolutionScope());
    }
    /// <inheritdoc />
    public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
    {
      // The literal never has children, so there is never anything to remove.
      return false;
    }
    /// <inheritdoc />
    public void AddChildren(IEnumerable<ReparentingInformation> infos)
    {
    }

    /// <inheritdoc />
    public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
    {
      throw new NotImplementedException("VIReferenceLiteral doesn't have children which can be removed.");
    }

    /// <inheritdoc />
    public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
    {
      throw new NotImplementedException("VIReferenceLiteral doesn't have children whose positions can be updated.");
    }

    private bool ShouldDeleteNode(MovementSource nodeMovementSource)
    {
      // Copy, duplicate and both paste sources count as nodes created only for this drop; every
      // other movement source leads to repositioning.
      return nodeMovementSource == MovementSource.Copy ||
             nodeMovementSource == MovementSource.Duplicate ||
             nodeMovementSource == MovementSource.NewFromPaste ||
             nodeMovementSource == MovementSource.ExistingFromPaste;
    }

    /// <inheritdoc />
    public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
    {
      // Relies on CanAddChildren having accepted exactly one method call with a selected target;
      // the cast and the target access throw otherwise.
      ReparentingInformation reparentingInfo = infos.First();
      MocCommonMethodCall methodCall = (MocCommonMethodCall)reparentingInfo.Element;
      // The literal adopts the call target's signature wrapped as a strict VI reference.
      Literal.DataType = DfirTypes.MakeStrictVIReference(methodCall.SelectedMethodCallTarget.Signature);

      // Pasted, copied or duplicated call nodes exist only to carry their target,
      // so they are removed once the type is taken. Moved or newly created nodes are repositioned instead.
      if (ShouldDeleteNode(reparentingInfo.MovementContext.MovementSource))
      {
        // For a pasted node, either link or call node or directly being dropped (CtrlShift + Drag), then delete the node from
        // the OwningDiagram when FinishPlacement is called.
        methodCall.OwningDiagram.RemoveNode(methodCall);
      }
      else
      {
        // Compensate for the point of tangency of the viewmodel when the node was dropped from the palette or created by a double-click.
        var startOffset = reparentingInfo.MovementContext.SnapHelper.StartOffset[(VIMethodCallViewModel)reparentingInfo.ViewModel];
        var targetControl = reparentingInfo.EditControl.EditPanel;
        var currentMouseLocation = reparentingInfo.MovementContext.InitialMovePoint;
        SMPoint targetMouseLocation = (SMPoint)DesignerSurfaceProperties.TranslateToModelPosition(targetControl, currentMouseLocation.GetPosition(targetControl));
        
        // The drop point, translated into edit-panel model coordinates, minus the grab offset
        // recorded for this view model; for example, a drop at (200, 150) with offset (20, 10)
        // puts TopLeft at (180, 140).
        methodCall.TopLeft = targetMouseLocation - startOffset;
      }
    }
    
    /// <inheritdoc cref="ILiteralModelXamlGeneratorHelper.Generate"/>
    public TypelessXamlElement Generate(MarkupExtension valueBinding)
    {
      // The generated XAML nests an opaque refnum literal control inside a nine-grid background
      // view.
      TypelessXamlElement xamlEl = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
      TypelessXamlElement controlXamlEl = XamlGenerationHelper.CreateTypelessElementForType(typeof(OpaqueRefnumLiteralControl));

      xamlEl.ContentObjects.Add(controlXamlEl);
      return xamlEl;
    }

    //Read-only property
    public SMPoint PastePositionOffset { get; private set; }

    #endregion
  }
}
