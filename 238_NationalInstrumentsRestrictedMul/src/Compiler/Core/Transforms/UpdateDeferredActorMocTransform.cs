using System;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System.Numerics;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Visits each actor with a deferred MOC and asks it to calculate its MOC.  Ideally this is a functional transform,
    /// but it isn't right now.
    /// </summary>
	public class UpdateDeferredActorMocTransform : IDfirTransform
    {
		#region IDfirTransform Members

        /// <summary>
        /// Executes the tranform.
        /// </summary>
        /// <param name="dfirRoot">The Dfir containing the block diagram to operate on.</param>
        /// <param name="cancellationToken">A token to check for cancellation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // This pass does not call ShouldAbandonCompile. It stops only when cancelled, by
            // throwing.
            cancellationToken.ThrowIfCanceled();
            dfirRoot.MarkErrorCategoryChanged(DspDiagramMessages.UpdateDeferredActorMoCTransformCategory);

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            foreach (var deferredActor in dfirRoot.BlockDiagram.GetAllNodes().OfType<IDeferredSDFActorMOC>())
            {
                var node = deferredActor as Node;
                // Implementers of the interface that are not a Node are skipped.
                if (node != null)
                {
                    // In behavioral simulation we need to calculate the MOC in a slightly different manner
                    // only an FFT that does not use floating point behavioral simulation calculates its MOC here
                    if ((compileInfo.CompileMode == CompileMode.BehavioralSimulation) &&
                        !(node is FFTNode && !((FFTNode) node).UseFloatingPointBehavioralSimulation))
                    {
                        continue;
                    }

                    var mocData = deferredActor.CalculateActorMOC(compileInfo.Device, cancellationToken);
                    node.GetActorAttributes().InitiationInterval = mocData.InitiationInterval;
                    node.GetActorAttributes().ExecutionTime = mocData.ExecutionTime;

                    //update the parent clump's Execution Times and Initiation Interval
                    var s = node.ParentDiagram.ParentStructure;
                    // This walks up the enclosing structures to the root and updates every clump
                    // on the way. Structures that are not clumps are passed through.
                    while (s != null && s != node.DfirRoot)
                    {
                        var clump = s as ClumpNode;
                        if (clump != null)
                        {
                            //get the clump attributes
                            var clumpAttributes = dfirRoot.GetActorAttributes(clump);

                            IExecutionTime execTime = mocData.ExecutionTime;
                            IInitiationInterval initInterval = mocData.InitiationInterval;
                            if (clump is SimpleClumpNode || clump is UnwiredActorClumpNode)
                            {
                                // simple and unwired actor clumps take the node's values directly
                            }
                            else if (clump is HomogenousClumpNode)
                            {
                                // is homogeneous clump, add the exec time and II
                                execTime = StaticExecutionTime.Create(clumpAttributes.ExecutionTime.SingleValue + mocData.ExecutionTime.SingleValue);
                                initInterval = StaticInitiationInterval.Create(ModelHelpers.Max(clumpAttributes.InitiationInterval.SingleValue, mocData.InitiationInterval.SingleValue));
                            }
                            else
                            {
                                // Any other clump type aborts the whole transform with an
                                // exception.
                                throw new System.InvalidOperationException("Attempted to update ET/II for node inside unsupported clump type.");
                            }

                            // both clump types require updating
                            clumpAttributes.InitiationInterval = initInterval;
                            clumpAttributes.ExecutionTime = execTime;
                            // Outer clumps are computed again from the node's own values, not from
                            // the inner clump's new totals.
                            s = (clump as Node).ParentDiagram.ParentStructure;
                        }
                        else
                        {
                            //if this is not a clump iterate upwards
                            s = s.ParentDiagram.ParentStructure;
                        }
                    }
                }
            }
        }
		#endregion
    }
}
