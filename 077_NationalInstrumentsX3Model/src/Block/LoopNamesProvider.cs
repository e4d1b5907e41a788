/*
 * Gathers the InterruptName of every ConfigurableWhileLoop in each X3VIDocument source file of the
 * active project and returns them with duplicates removed and in sorted order, recomputed on each
 * read of Names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.Model.Block
{
    [Export]
    public class LoopNamesProvider
    {
        [Import]
        public IDocumentManager DocumentManager
        {
            get;
            set;
        }

        public IEnumerable<string> Names
        {
            get
            {
                // Walks the active project breadth-first, keeping only source file references that
                // have a loaded Definition and an overriding model definition type of
                // "X3VIDocument".
                var filesInProject = ((Element)DocumentManager.ActiveProject).GetDescendantsBreadthFirst()
                    .Where(t => t is SourceFileReference && ((SourceFileReference)t).Definition != null && ((SourceFileReference)t).OverridingModelDefinitionType == "X3VIDocument");

                var names = filesInProject.SelectMany(t =>
                {
                    // Each kept Definition is cast to VirtualInstrument, and the whole block
                    // diagram is searched, so loops nested inside other structures are included.
                    var loops = ((Element)((VirtualInstrument)((SourceFileReference)t).Definition).BlockDiagram).GetDescendantsBreadthFirst().Where(u => u is ConfigurableWhileLoop);
                    return loops.Select(u => ((ConfigurableWhileLoop)u).InterruptName);
                });

                // Distinct runs before Sort, and Sort uses the default string comparer, so the
                // caller gets a new sorted list with each name once.
                var result = names.Distinct().ToList();
                result.Sort();
                return result;
            }
        }
    }
}
