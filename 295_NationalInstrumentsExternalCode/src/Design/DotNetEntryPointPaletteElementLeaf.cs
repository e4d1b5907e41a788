/*
 * Builds, on first request, the merge script that a palette item for a .NET entry point drops onto
 * a diagram. The Target getter calls GenerateMergeScriptForDotNetEntryPoint, which gets a method
 * call node from CreateMocCommonMethodCallForEntryPoint and serializes it with MergeScriptBuilder.
 * That node lives on a scratch VI's block diagram and is pointed at the entry point through a
 * weakly held envoy. It is then switched to list view, labelled, and given header terminals placed
 * by HeaderPositions. The script is kept in _target until Target is set again.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// .NET entry point palette leaf where the Target is not created at construction time.
    /// </summary>
    class DotNetEntryPointPaletteElementLeaf : PaletteElementLeaf
    {
        string _target;
        /// <summary>
        /// Held weakly so the leaf does not keep the entry point envoy alive; once it has been
        /// collected, generated nodes carry no target, label or terminals.
        /// </summary>
        private readonly System.WeakReference<Envoy> _entryPointEnvoyWeakReference;

        /// <summary>
        /// The base receives string.Empty as its target, so the first read of Target triggers
        /// generation of the merge script.
        /// </summary>
        public DotNetEntryPointPaletteElementLeaf(DotNetEntryPoint entryPointModel, string name, string image, 
            string uniqueId, double weight) : base(name, image, string.Empty, uniqueId, weight)
        {
            _entryPointEnvoyWeakReference = new System.WeakReference<Envoy>(entryPointModel.ReferencingEnvoy);
        }


        /// <inheritdoc cref="PaletteElementLeaf" />
        public override string Target
        {
            get
            {
                // Null and empty both count as not yet generated, so assigning an empty string
                // makes the next read build the script again.
                if (string.IsNullOrEmpty(_target))
                {
                    _target = GenerateMergeScriptForDotNetEntryPoint();
                }
                return _target;
            }

            set
            {
                _target = value;
            }

        }





        private string GenerateMergeScriptForDotNetEntryPoint()
        {
            var resultMergeScriptBuilder = new MergeScriptBuilder(Palette.Host);
            MocCommonMethodCall resultMethodCallForEntryPointWithNamedNode =  CreateMocCommonMethodCallForEntryPoint();
            resultMergeScriptBuilder.AddElement(new MergeElementInfo(resultMethodCallForEntryPointWithNamedNode));


            return resultMergeScriptBuilder.ToString();
        }

        private MocCommonMethodCall CreateMocCommonMethodCallForEntryPoint()
        {
            // The node needs a container with a host and a transaction manager; a new scratch VI
            // supplies one without touching any open document.
            var scratchVi = CreateScratchVI(Palette.Host);
            var container = scratchVi.BlockDiagram;
            var methodCall = MocCommonMethodCall.Create(new ElementCreateInfo(container.Host));

            // When the envoy is no longer alive, the node is returned as created: no target, not
            // added to the diagram, and with no label or terminals.
            if (_entryPointEnvoyWeakReference.TryGetTarget(out Envoy entryPointEnvoy))
            {
                methodCall.Target = entryPointEnvoy.MakeRelativeDependencyName();
                // Adding and customizing the node commit in one transaction; the header terminals
                // are added in a second transaction that starts after the list view layout is
                // applied.
                using (var uiTransaction = container.TransactionManager.BeginTransaction("Create and customize method call node"))
                {
                    container.AddChild(methodCall);
                    CustomizeMethodCall(methodCall);

                    uiTransaction.Commit();
                }

                using (var headerTransaction = container.TransactionManager.BeginTransaction("Move fixed terminals to header"))
                {
                    // The cast assumes the envoy's reference definition is a DotNetEntryPoint; any
                    // other definition type throws InvalidCastException here.
                    AddReferenceAndErrorTerminalsToHeader(methodCall, (DotNetEntryPoint)entryPointEnvoy.ReferenceDefinition);
                    headerTransaction.Commit();
                }
            }

            return methodCall;
        }

        private static VirtualInstrument CreateScratchVI(NationalInstruments.Composition.ICompositionHost host)
        {
            var scratchSourceFile = SourceFile.CreateScratchSourceFile(host);
            var scratchVi = VirtualInstrument.Create(new ElementCreateInfo(host));
            using (var transaction = scratchSourceFile.TransactionManager.BeginTransaction("Add VI definition to SourceFile"))
            {
                scratchSourceFile.AddDefinition(scratchVi);
                transaction.Commit();
            }
            return scratchVi;
        }

        private void CustomizeMethodCall(MocCommonMethodCall methodCall)
        {
            ChangeMethodCallToListView(methodCall);
            AddLabel(methodCall);
        }

        private static void ChangeMethodCallToListView(MocCommonMethodCall methodCall)
        {
            methodCall.Template = ViewElementTemplate.ListView;
            // The terminal layout is recomputed for the list view template using the
            // loading-from-defined-method-call reason.
            new MethodCallTerminalLayout(methodCall).LayoutMethodCall(MethodCallSignatureChangeReason.LoadingFromDefinedMethodCall);
        }

        private void AddLabel(MocCommonMethodCall methodCall)
        {
            methodCall.CreateLabel();
            methodCall.Label.Visible = true;
            methodCall.Label.IsReadOnly = false;
            // Only the text before the first parenthesis is used, e.g. a Display of "Run(Int32
            // count)" gives the label "Run"; a Display without a parenthesis is used whole.
            string labelText = Display.Split('(').ElementAt(0);
            methodCall.Label.Text = labelText;
        }

        private void AddReferenceAndErrorTerminalsToHeader(MocCommonMethodCall methodCall, DotNetEntryPoint dotNetEntryPoint)
        {
            var indentifierTerminalMap = HeaderPositions();
            foreach (var component in dotNetEntryPoint.Components)
            {
                // Only diagram parameters whose Name matches one of the four header identifiers
                // get a terminal; every other component is skipped.
                if (component is DotNetEntryPointDiagramParameter dataNode && indentifierTerminalMap.TryGetValue(dataNode.Name, out TerminalPosition terminalPosition))
                {
                    // Only In maps to an input terminal; every other call direction becomes an
                    // output.
                    var direction = dataNode.CallDirection == ParameterCallDirection.In ? Direction.Input : Direction.Output;

                    string terminalID = terminalPosition.TerminalID;
                    SMPoint terminalHotspot = terminalPosition.TerminalHotspot;
                    NodeTerminal nodeTerminal = new NodeTerminal(direction, dataNode.DataType, terminalID, terminalHotspot);
                    methodCall.AddTerminal(nodeTerminal);
                }
            }
        }

        private static Dictionary<string, TerminalPosition> HeaderPositions()
        {
            // Worked numbers: input terminals sit at x 0 and outputs at x 150; the instance pair
            // is at y 5 and the error pair at y 5 + 5 + 10 = 20. Instance terminals use index 0
            // and error terminals index 1 on their side.
            var xDistanceFromEdge = 150;
            var instanceY = 5;
            var errorY = instanceY + 5 + 10;
            return new Dictionary<string, TerminalPosition>
            {
                {ExternalCode.SourceModel.DotNetEntryPoint.InstanceInTerminalIdentifier, new TerminalPosition(0, instanceY, TerminalSide.Left, 0) },
                {ExternalCode.SourceModel.DotNetEntryPoint.InstanceOutTerminalIdentifier, new TerminalPosition(xDistanceFromEdge, instanceY, TerminalSide.Right, 0) },
                {ExternalCode.SourceModel.DotNetEntryPoint.ErrorInTerminalIdentifier, new TerminalPosition(0, errorY, TerminalSide.Left, 1) },
                {ExternalCode.SourceModel.DotNetEntryPoint.ErrorOutTerminalIdentifier, new TerminalPosition(xDistanceFromEdge, errorY, TerminalSide.Right, 1) }
            };
        }
        

        /// <summary>
        /// Pairs a hotspot point with a terminal ID string made from a SideIndex, e.g. left side
        /// with index 1 for the error input.
        /// </summary>
        private struct TerminalPosition
        {
            public readonly SMPoint TerminalHotspot;
            public readonly string TerminalID;
            public TerminalPosition(int hotspotX, int hotspotY, TerminalSide side, int terminalIndex)
            {
                TerminalHotspot = new SMPoint(hotspotX, hotspotY);
                TerminalID = new SideIndex(side, terminalIndex).ToString();
            }
        }
    }
}
