using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.SourceModel.Node;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the RegisterEventCallbackNode
    /// </summary>
    public sealed class RegisterEventCallbackNodeViewModel : GrowNodeViewModel
    {
        /// <summary>
        /// Padding value used for icon location
        /// </summary>
        public const int Padding = 5;

        /// <summary>
        /// For MEF instantiation of NodeViewModels
        /// </summary>
        /// <param name="element">The element being displayed</param>
        public RegisterEventCallbackNodeViewModel(RegisterEventCallback element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the URI to the image we'll draw
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(this, "Design/Resources/RegisterEventCallbackNode");
            }
        }

        /// <summary>
        /// Only the list template gets the dedicated diagram control; every other template uses the
        /// base visual.
        /// </summary>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            if (((Node)Model).Template == ViewElementTemplate.List)
            {
                return new RegisterEventCallbackNodeDiagramControl();
            }
            return base.CreateVisualControl(parent);
        }

        /// <summary>
        /// Creates a callback VI for the node and places a strictly typed static VI reference to it,
        /// wired to the given terminal.
        /// </summary>
        /// <param name="node">The RegisterEventCallbackNode model object</param>
        /// <param name="terminal">The terminal to wire from</param>
        /// <param name="originalDocument">Current document for VI</param>
        /// <param name="functionType">UDE instance type</param>
        public void CreateAndWireStaticVIRefNode(RegisterEventCallback node, RegisterEventCallbackNodeTerminal terminal, Document originalDocument, ValriTor functionType)
        {
            // The callback document is created before placement, even when no placement tool is
            // found and nothing is placed.
            Document document = CreateCallbackVIForRegisterEventCallback.CreateCallbackVIDocument((Diagram)node.Diagram, originalDocument, functionType);

            var placementViewModel = PlacementViewModel.GetPlacementTool(EditControl);

            // Without a placement tool on the edit control the reference is not placed or wired.
            if (placementViewModel != null)
            {
                var mergeResult = new CreateMergeScriptAndMergeResult(
                    null,
                    (MergeScriptBuildResult mergescript) =>
                    {
                        // Create the static VI Ref and add it to the diagram
                        var staticVIRef = StaticVIReference.Create(
                            new ElementCreateInfo(Host, (Diagram)node.Diagram));
                        // The node is added to the diagram before TargetName is set, and it is
                        // added even when no file was chosen, so the reference can have no target.
                        node.Diagram.AddNode(staticVIRef);
                        // If document.Envoy is null, then this implies that user has hit cancel/escape button in File Browse dialog.
                        if (document.Envoy != null)
                        {
                            staticVIRef.TargetName = document.Envoy.Name;
                        }
                        // Always marked strictly typed, whether or not a target was set.
                        staticVIRef.StrictlyTypedVIReference = true;

                        return staticVIRef.ToEnumerable();
                    });

                // Placement runs asynchronously and its result is not awaited, so this method
                // returns before wiring completes.
                AsyncHelpers.IgnoreAwait(placementViewModel.PlaceAndWireAsync(mergeResult, terminal, null, true));
            }
        }

        /// <summary>
        /// Get the collection of RenderData that is needed to draw the NodeViewModel
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // In icon view a stretched background is drawn below the header; the top margin of
                // HeaderHeight keeps it off the header strip.
                if (IsIconView)
                {
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode_Background"),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Stretch = Stretch.Fill,
                        Margin = new Thickness(0, HeaderHeight, 0, 0),
                        Slicing = new Thickness(5),
                    };
                }

                // The header strip is HeaderHeight tall; its bottom margin of Height -
                // HeaderHeight pins it to the top of the node.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode"),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = Stretch.Fill,
                    Width = Bounds.Width,
                    Height = (float)HeaderHeight,
                    Margin = new Thickness(0, 0, 0, Height - HeaderHeight),
                    Slicing = new Thickness(5),
                };

                if (ForegroundImageData != null)
                {
                    yield return ForegroundImageData;
                }

                if (IsIconView)
                {
                    // The name text is fitted to the model bounds, not to the view model's Bounds.
                    yield return NodeNameAsRenderData(new SMSize(((Node)Model).Bounds.Width, ((Node)Model).Bounds.Height));
                }
            }
        }

        /// <summary>
        /// The label text is fixed, not taken from the node name. It is fitted inside the node less
        /// Padding; with a 40x30 node the fit area is 35x25.
        /// </summary>
        private TextData NodeNameAsRenderData(SMSize size)
        {
            TextData nodeTextRenderData = new TextData()
            {
                Text = "RegisterEventCallback",
                TextWrapping = true,
                Height = size.Height - Padding,
            };

            nodeTextRenderData.ComputeFitSize(new SMSize(size.Width - Padding, size.Height - Padding));
            // The left margin is 1 while the other sides use Padding.
            nodeTextRenderData.Margin = (Thickness)new SMThickness(1, Padding, Padding, Padding);

            return nodeTextRenderData;
        }
    }
}
