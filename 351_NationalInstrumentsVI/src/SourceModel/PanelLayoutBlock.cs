using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a block, which is a a subset of a connector pane. Its ordered from top to bottom
    /// </summary>
    public class PanelLayoutBlock
    {
        private readonly IEnumerable<VisualModel> _blockItems;

        public IEnumerable<VisualModel> BlockItems
        {
            get { return _blockItems; }
        }

        public List<VisualModel> Inputs { get; private set; } = new List<VisualModel>();

        public List<VisualModel> Outputs { get; private set; } = new List<VisualModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelLayoutBlock"/> class.
        /// </summary>
        /// <param name="blockItems">The items of the block.</param>
        public PanelLayoutBlock(IEnumerable<VisualModel> blockItems)
        {
            _blockItems = blockItems;
        }

        /// <summary>
        /// Sorts the controls from <see cref="BlockItems"/> into either inputs or outputs
        /// </summary>
        /// <returns>Returns true if at least one item from BlockItems is in input or output, otherwise false.</returns>
        public bool CategorizeItems()
        {
            bool containsItem = false;

            foreach (VisualModel item in BlockItems)
            {
                // Items whose directionality is neither Input nor Output are left out of both
                // lists.
                if (item.ToBindable().Directionality == Directionality.Input)
                {
                    Inputs.Add(item);
                }
                else if (item.ToBindable().Directionality == Directionality.Output)
                {
                    Outputs.Add(item);
                }
            }

            // Returns false when no item is an input or output, including when BlockItems is
            // empty.
            if (Inputs.Any() || Outputs.Any())
            {
                containsItem = true;
            }

            return containsItem;
        }
    }
}
