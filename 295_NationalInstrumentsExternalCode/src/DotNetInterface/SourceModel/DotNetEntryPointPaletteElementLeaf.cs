/*
 * Produces a palette leaf whose merge script places a method call node for a .NET entry point. The
 * Target getter builds the script on first read, reaching the entry point's envoy through a weak
 * reference. Generation makes a scratch source file holding a new VI and adds the method call node
 * to that VI's block diagram inside a committed transaction. It then serializes the node with
 * MergeScriptBuilder.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
	/// <summary>
	/// Palette element representing .NET entry point.
 	/// </summary>
	internal class DotNetEntryPointPaletteElementLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Cached merge script. A null or empty value makes the next read of Target regenerate it,
        /// and so does assigning an empty string through the setter.
        /// </summary>
        private string _target;
        /// <summary>
        /// Held weakly so the palette leaf does not keep the entry point's envoy alive.
        /// </summary>
        private readonly WeakReference<Envoy> _entryPointEnvoyWeakReference;

	    /// <summary>
        /// Class constructor
	    /// </summary>
	    public DotNetEntryPointPaletteElementLeaf(DotNetEntryPoint entryPointModel, string name, string image, string uniqueId, double weight) :
            base(name, image, string.Empty, uniqueId, weight)
	    {
            _entryPointEnvoyWeakReference = new WeakReference<Envoy>(entryPointModel.ReferencingEnvoy);
	    }

	    /// <summary>
	    /// Merge script string related to the child node plugin
	    /// </summary>
	    public override string Target
        {
		    get 
		    {
		        // An empty script from a collected envoy is not kept, so each later read tries to
		        // generate it again.
		        if (string.IsNullOrEmpty(_target))
		        {
		            _target = GenerateMergeScriptForDotNetEntryPoint();
		        }
                return _target; 
            }
            set { _target = value; }
	    }
        
        private string GenerateMergeScriptForDotNetEntryPoint()
        {
            Envoy entryPointEnvoy;
            // If the envoy has been collected, no node is built and the script is an empty string.
            if (_entryPointEnvoyWeakReference.TryGetTarget(out entryPointEnvoy))
            {
                var mergeScriptBuilder = new MergeScriptBuilder(entryPointEnvoy.Host);
                
                MocCommonMethodCall mocCommonDotNetMethodCall = CreateMocCommonMethodCallForEntryPoint(entryPointEnvoy);
                mergeScriptBuilder.AddElement(new MergeElementInfo(mocCommonDotNetMethodCall));
                
                return mergeScriptBuilder.ToString();
            }

            return string.Empty;
        }

        // Creates a method call node for the entry point.
        // Uses the scratch vi to create the node so we can guarantee that all references are resolved
        private MocCommonMethodCall CreateMocCommonMethodCallForEntryPoint(Envoy entryPointEnvoy)
        {
            var scratchVI = CreateScratchVI(entryPointEnvoy.Host);
            BlockDiagram scratchBlockDiagram = scratchVI.BlockDiagram;
            var mocCommonDotNetMethodCall = MocCommonMethodCall.Create(new ElementCreateInfo(scratchBlockDiagram.Host));

            // The node's target is the envoy's relative dependency name, set before the node joins
            // the diagram.
            mocCommonDotNetMethodCall.Target = entryPointEnvoy.MakeRelativeDependencyName();

            // Adding the node and switching it to the List template share one committed
            // transaction on the scratch diagram.
            using (var transaction = scratchBlockDiagram.TransactionManager.BeginTransaction("Create and customize method call node", TransactionPurpose.User))
            {
                scratchBlockDiagram.AddChild(mocCommonDotNetMethodCall);
                mocCommonDotNetMethodCall.Template = ViewElementTemplate.List;
                transaction.Commit();
            }

            return mocCommonDotNetMethodCall;
        }

        private static VirtualInstrument CreateScratchVI(ICompositionHost host)
        {
            SourceFile tempFile = SourceFile.CreateScratchSourceFile(host);
            var virtualInstrument = VirtualInstrument.Create(new ElementCreateInfo(host));
            // The VI is added to the scratch file in its own committed transaction, before any
            // node is placed on its diagram.
            using (var transaction = tempFile.TransactionManager.BeginTransaction("Add VI definition to SourceFile", TransactionPurpose.User))
            {
                tempFile.AddDefinition(virtualInstrument);
                transaction.Commit();
            }

            return virtualInstrument;
        }
	}
}
