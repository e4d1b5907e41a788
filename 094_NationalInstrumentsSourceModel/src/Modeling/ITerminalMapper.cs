/*
 * Pairs terminals from one set with terminals in another and returns the pairs as
 * Mapping<Terminal> values. There are two separate entry points, one for relinking and one for
 * replacing, and they share the same signature.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Defines the mappings of <see cref="Terminal"/>s to other <see cref="Terminal"/>s.
	/// </summary>
	public interface ITerminalMapper
	{
		/// <summary>
		/// Both sequences are passed whole, so the implementation sees every candidate on each side
		/// before it pairs any of them.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Relink", Justification = "TODO")]
		IEnumerable<Mapping<Terminal>> MapTerminalsForRelink(IEnumerable<Terminal> fromTerminals, IEnumerable<Terminal> toTerminals);
	
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
		IEnumerable<Mapping<Terminal>> MapTerminalsForReplace(IEnumerable<Terminal> fromTerminals,IEnumerable<Terminal> toTerminals);
	}
}
