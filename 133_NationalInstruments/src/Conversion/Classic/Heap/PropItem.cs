/*
 * Heap controller for one property item of a property node, holding that item's private data and
 * property list. Its only conversion work is a post-parsing step that fills in qualified names;
 * the post-traversal step does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using BlockDiagramController = NationalInstruments.Conversion.Classic.Heap.BlockDiagramController;
using BasicObject = NationalInstruments.Conversion.Classic.Heap.Interfaces.IBasicObject;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.PropItem)]
    public class PropItem : BlockDiagramController
    {
        [HeapTagName(HeapTagName.PrivDataList)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<PrivateDataHelper> PrivDataList { get; } = new List<PrivateDataHelper>();

        [HeapTagName(HeapTagName.PropList)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<BasicObject> PropList { get; } = new List<BasicObject>();

        /// <summary>
        /// Completes at once without adding a node for the item.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }
        internal override void OnBinaryParsingFinished()
        {
            // Base handling finishes first.
            base.OnBinaryParsingFinished();

            // Only PropItemInfo entries get a parsed name; entries of other types in the list are
            // left as they are.
            foreach (var subProp in PropList.OfType<PropItemInfo>())
            {
                subProp.QualifiedPropertyItemName = subProp.PropertyItemName.ParseClassicQualifiedName();
            }
        }

    }
}
