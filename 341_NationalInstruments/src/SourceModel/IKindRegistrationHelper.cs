using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Helps register kinds.
	/// </summary>
	internal interface IKindRegistrationHelper
	{
		/// <summary>
		/// Derives a new kind from the specified base kind.
		/// </summary>
		/// <param name="baseKind">The base kind.</param>
		/// <param name="derivedKindName">The name of the derived kind.</param>
		/// <param name="attribute">The kind attribute.</param>
		/// <returns>The derived kind.</returns>
		KindInfo DeriveKind(KindInfo baseKind, XName derivedKindName, KindAttribute attribute);
	}
}
