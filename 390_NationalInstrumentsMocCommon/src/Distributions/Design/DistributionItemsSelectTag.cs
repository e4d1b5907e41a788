/*
 * Transaction tag that carries the elements to select; it takes part in undo and redo and always
 * reports the fixed name "DistributionItemsSelectTag".
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionItemsSelectTag : ITag
    {
        private const string Tag = "DistributionItemsSelectTag";

        public DistributionItemsSelectTag(IEnumerable<Element> items)
        {
            Items = items;
        }

        public IEnumerable<Element> Items { get;  }
        public bool ParticipatesInUndoRedo => true;
        public string TagName => Tag;
    }
}
