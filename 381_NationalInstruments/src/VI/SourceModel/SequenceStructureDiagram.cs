using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A diagram within a sequence structure
    /// </summary>
    public abstract class SequenceStructureDiagram : NestedDiagram
    {
        /// <summary>
        /// Gets the structure
        /// </summary>
        public SequenceStructure Structure
        {
            get { return base.Structure as SequenceStructure; }
        }

        /// <summary>
        /// Indicates to the persistence system that this element should never be saved.
        /// Since SequenceFrames are persisted as part of SequenceStructures, this method always returns false.
        /// </summary>
        /// <param name="options">The current options for the generation routine.</param>
        /// <returns>returns false</returns>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // Returning false means this element is never excluded from generation, whatever the
            // options are.
            return false;
        }

        /// <summary>
        /// Checks if the diagram can be deleted
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The minimum size of the diagram
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // This is 60 px wide and 50 px tall. The relayout's shrinking loop treats the
                // width here as the lower bound for each frame.
                return new SMSize(60, 50);
            }
        }

        /// <summary>
        /// During deletion, we must remove any tunnels that are terminated in this diagram
        /// </summary>
        protected override void OnDeleting()
        {
            // every border-node terminates in specific spots in border node diagrams
            // to get all terminals in this diagram, we query all border-nodes and extract the terminals
            foreach (BorderNode borderNode in Structure.BorderNodes.SelectMany(b => b.BorderNodeTerminals).Where(t => t.Diagram == this).Select(t => t.BorderNode).ToList())
                // We are deleting something that is iterated through in an outer loop so let's make a copy using the ToList() method in the above foreach loop
            {
                borderNode.Delete();
            }

            // Tunnels are removed before the base deletion, while the frame is still attached to
            // the structure.
            base.OnDeleting();
        }
    }
}
