/*
 * Exports an empty class through MEF, carrying only its part metadata identifier.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra
{
	[Export]
	[PartMetadata("AssemblyLicense", "{2640BA7B-49C8-4391-9C71-E7FD86991272}")]
	public class AssemblyLicense
	{
	}
}
