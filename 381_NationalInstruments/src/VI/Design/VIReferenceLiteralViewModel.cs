using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.LabVIEW.VI.Resources;
using System.Windows.Media;

namespace NationalInstruments.VI.Design
{
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using System.Windows;

    /// <summary>
    /// View Model for the VI Reference
    /// </summary>
    public class VIReferenceLiteralViewModel : LiteralViewModel, IDesignerParent
    {
        /// <summary>
        /// Construct a new Parent View Model
        /// </summary>
        /// <param name="model">The literal model being displayed</param>
        public VIReferenceLiteralViewModel(ILiteralModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Adds the drag and drop help text to the configuration pane
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    ShellCommandInstance helpTextCommand = new ShellRelayCommand().SetParameter(new TextCommandParameter()
                    {
                        Italicize = true,
                        Brush = PlatformBrushes.NIBlackBrush,
                        FontWeight = FontWeights.Medium,
                    });
                    helpTextCommand.UniqueId = "NI.LabVIEW.VI:VIReference.HelpTextCommand";

                    // The note is built by inserting the lowercased "create constant" menu label
                    // into the drag and drop message.
                    context.Add(helpTextCommand, new StaticTextFactory()
                    {
                        Text = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.VIReferenceDragDropNote, LocalizedStrings.CreateWireMenuConstant_LabelTitle.ToLowerInvariant()),
                        CreateLabel = false,
                        TextWrapping = TextWrapping.Wrap,
                    });
                }
            }
        }

        /// <summary>
        /// Returns a collection of RenderData objects which the current NodeViewModel will use to render
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The icon shows whether the literal is strictly typed; the cast through "as"
                // expects the element to be a VIReferenceLiteral.
                if ((Element as VIReferenceLiteral).IsStrictVIReferenceLiteral)
                {
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(this, "Design/Resources/StrictlyTypedVIReferenceLiteral"),
                    };
                }
                else
                {
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(this, "Design/Resources/GenericVIReferenceLiteral"),
                    };
                }
            }
        }

        /// <summary>
        /// Describes the style of reparenting that this designer implements
        /// </summary>
        public ReparentingStyle ReparentingStyle
        {
            get
            {
                return NationalInstruments.Design.ReparentingStyle.Literal;
            }
        }

        /// <summary>
        /// Indicate what children can be added to this designerParent.
        /// </summary>
        /// <param name="infos">The children to add</param>
        /// <returns>true if the children can be added</returns>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            bool result = false;

            // Only a single dropped element is accepted, and it must be a method call that has a
            // resolved target.
            if (infos.HasExactly(1))
            {
                MocCommonMethodCall vim = infos.First().Element as MocCommonMethodCall;
                Envoy envoy = vim?.SelectedMethodCallTarget?.QualifiedTarget;
                if (envoy != null)
                {
                    // The drop is allowed only when the called VI and the method call share the
                    // same owning target scope, so a reference never crosses targets.
                    object targetScope = TargetScopeServiceHelpers.GetSelfOwningTargetScope(envoy, true);
                    object containingTargetScope = TargetScopeServiceHelpers.GetSelfOwningTargetScope(vim, true);
                    result = targetScope == containingTargetScope;
                }
            }

            return result;
        }

        /// <summary>
        /// Indicate what children can be removed from this designerParent.
        /// </summary>
        /// <param name="infos">The children to remove</param>
        /// <returns>true if the children can be removed</returns>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // The literal never holds children, so removal is always refused.
            return false;
        }

        /// <summary>
        /// Add children to this designerParent.  
        /// </summary>
        /// <remarks>
        /// CanAddChildren will have been called from this component, returning true, before calling AddChildren.
        /// </remarks>
        /// <param name="infos">The children to add</param>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Remove children from this designerParent.
        /// </summary>
        /// <remarks>
        /// CanRemoveChildren will have been called from this component, returning true, before calling RemoveChildren.
        /// </remarks>
        /// <param name="infos">The children to remove</param>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            throw new NotImplementedException("VIReferenceLiteral doesn't have children which can be removed.");
        }

        /// <summary>
        /// This method is called during end of input on any selected element.  It is a way to do new reparenting.
        /// For most designer parents, this call should do nothing.  
        /// </summary>
        /// <param name="infos">The children which are already descendants, the bounding boxes of which may have
        /// changed.</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            throw new NotImplementedException("VIReferenceLiteral doesn't have children whose positions can be updated.");
        }

        /// <summary>
        /// For these movement sources the dropped method call only supplies the type and is then
        /// removed; any other source keeps the node and moves it back.
        /// </summary>
        private bool ShouldDeleteNode(MovementSource nodeMovementSource)
        {
            switch (nodeMovementSource)
            {
                case MovementSource.DragAndDrop:
                case MovementSource.None:
                case MovementSource.Duplicated:
                case MovementSource.WireAttach:
                case MovementSource.PaletteItem:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This method gets called after Add and after mouse up.  Any real reparenting or positioning calls should
        /// happen in this method.
        /// </summary>
        /// <param name="infos">The children which are already descendants, the bounding boxes of which may have
        /// changed.</param>
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            // Relies on CanAddChildren having accepted exactly one method call, so First() and the
            // cast hold.
            ReparentingInformation info = infos.First();
            MocCommonMethodCall vim = (MocCommonMethodCall)info.Element;
            // The literal takes the strict VI refnum type of the called VI's signature before the
            // node is removed or moved.
            Literal.DataType = DfirTypes.MakeStrictVIRefnum(vim.SelectedMethodCallTarget.Signature);
            if (ShouldDeleteNode(info.MovementContext.MovementSource))
            {
                vim.Diagram.RemoveNode(vim);
            }
            else
            {
                // Restores the node to where the move started: the initial pointer position in
                // model coordinates minus the offset of the node from the pointer.
                SMPoint startOffset = info.MovementContext.SnapHelper.StartOffset[(VIMethodCallViewModel)info.ViewModel];
                PlatformVisual visual = (PlatformVisual)info.EditControl.EditPanel;
                var initialPos = info.MovementContext.InitialMovePoint;
                SMPoint offset = (SMPoint)DesignerSurfaceProperties.TranslateToModelPosition(visual, (Point)initialPos.GetPosition(visual));

                vim.TopLeft = offset - startOffset;
            }
        }

        /// <summary>
        /// The offset to use when pasting this VIReferenceLiteral.
        /// </summary>
        public SMPoint PastePositionOffset { get; private set; }
    }
}
