using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Registry of kinds.
	/// </summary>
	[StableApi]
	public interface IKindRegistry
	{
		/// <summary>
		/// Gets the kind with the specified name.
		/// </summary>
		KindInfo GetKind(KindName name);

		/// <summary>
		/// Attempts to get the kind with the specified name.
		/// </summary>
		bool TryGetKind(KindName name, out KindInfo kind);

		/// <summary>
		/// Gets the kind with the specified name.
		/// </summary>
		KindInfo GetKind(XName name);

		/// <summary>
		/// Attempts to find the kind with the specified name.
		/// </summary>
		bool TryFindKind(XName name, out KindInfo kind);
	}
}
