using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Encapsulates diagram functionality of a <see cref="SequenceStructure"/>.
    /// </summary>
    public abstract class SequenceStructureDiagram : NestedDiagram
    {
        /// <summary>
        /// Gets the structure wrapped by this diagram.
        /// </summary>
        public new SequenceStructure Structure
        {
            get { return base.Structure as SequenceStructure; }
        }

        /// <summary>
        /// Indicates whether this instance should be generated at all, regardless of the <see cref="ElementGenerationOptions"/>.
        /// </summary>
        /// <param name="options">Options for the element generation.</param>
        /// <returns>True if this element instance should not be generated; false otherwise.</returns>
        /// <seealso cref="Element.DoNotGenerateThisElement"/>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return false;
        }

        /// <inheritdoc/>
        public override bool CanDelete { get { return true; } }

        /// <inheritdoc/>
        public override SMSize MinimumSize { get { return new SMSize(60, 50); } }

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            // Border nodes are collected with ToList first, because deleting them while
            // enumerating Structure.BorderNodes would modify that collection. Any node with a
            // terminal inside this frame is removed. A node with terminals in two frames may
            // appear twice in the list.
            foreach(var borderNode in Structure.BorderNodes.SelectMany(b=>b.BorderNodeTerminals).Where(t=>t.Diagram == this).Select(t=>t.BorderNode).ToList())
            {
                borderNode.Delete();
            }
            base.OnDeleting();
        }
    }
}
