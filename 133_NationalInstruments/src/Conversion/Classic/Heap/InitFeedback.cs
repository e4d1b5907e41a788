/*
 * Initialize-feedback node that, when given a loop, adds itself to that loop's
 * FeedbackInitializers collection.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	/// <summary>
	/// InitializeFeedback node.
	/// </summary>
	[ClassID(ClassID.InitializeFeedback)]
	public class InitFeedback : LeftFeedback
	{
		private Loop _loop;

		[HeapTagName(HeapTagName.IFeedbackLoop)]
		[TagDataType(TagDataType.ScopedObject)]
		public Loop Loop
		{
			get
			{
				return _loop;
			}
			set
			{
				_loop = value;
				// A null loop skips registration, and nothing here removes this node from a
				// previously assigned loop.
				_loop?.FeedbackInitializers.Add(this);
			}
		}
	}
}
