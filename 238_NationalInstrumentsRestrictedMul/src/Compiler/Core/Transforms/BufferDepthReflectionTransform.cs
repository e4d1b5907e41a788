/*
 * Forwards the buffer-depth result stored in the diagram's compile info to the active reflector of
 * the DFIR root. ImplementsMyReflectionInterface accepts only reflectors that implement
 * IReflectBufferDepth, which is the interface Execute casts the active reflector to. When the
 * compile is to be abandoned, Execute returns before reading compile info, and the reflector gets
 * no call.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class BufferDepthReflectionTransform : IDfirReflectionTransform
    {
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            return reflector is IReflectBufferDepth;
        }

        public bool NeedsTransaction
        {
            get { return true; }
        }

        public bool IsBackgroundThreadSafe
        {
            get
            {
                // The strategy below is fixed at NoHierarchyLock, so this always returns true.
                return ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.NoHierarchyLock;
            }
        }

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy
        {
            get { return ThreadAndHierarchyLockingStrategy.NoHierarchyLock; }
        }

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            // Grab the active reflector
            var activeReflector = (IReflectBufferDepth)DfirReflectionUtilities.GetActiveReflector(dfirRoot);
            activeReflector.ReflectBufferDepth(dfirRoot, compileInfo.BufferDepthResult);
        }
    }
}
