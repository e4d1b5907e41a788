using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// An init feedback node. Contains a reference to the restore feedback.
    /// </summary>
    [ClassID(ClassID.InitializeFeedback)]
    public class InitializeFeedback : LeftFeedback
    {
        private Loop _loop;

        /// <summary>
        /// The loop this feedback node is associated with.
        /// </summary>
        [HeapTagName(HeapTagName.IFeedbackLoop)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public Loop Loop
        {
            get { return _loop; }

            // Setting the loop also registers this node in that loop's FeedbackInitializers.
            // Assigning it twice adds a duplicate entry, and reassigning it never removes the node
            // from the old loop.
            set
            {
                _loop = value;
                _loop?.FeedbackInitializers.Add(this);
            }
        }
    }
}
