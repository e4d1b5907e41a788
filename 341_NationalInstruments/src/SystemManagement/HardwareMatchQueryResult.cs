/*
 * Pairs matched content, which may be null, with the type of match that produced it, as a
 * read-only value.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
	internal struct HardwareMatchQueryResult<T>
		where T : class, ISystemModelContent
	{
		public HardwareMatchQueryResult(T? content, HardwareMatchType type)
		{
			Content = content;
			MatchType = type;
		}
		
		public T? Content { get; }

		public HardwareMatchType MatchType { get; }
	}
}
