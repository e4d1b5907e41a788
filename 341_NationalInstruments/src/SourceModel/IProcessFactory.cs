using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Block Diagram Process Factory.
	/// </summary>
	public interface IProcessFactory
	{
		/// <summary>
		/// Computes the adoptable catalog items.
		/// </summary>
		/// <param name="parentProcess">The parent process which will take on the child.</param>
		/// <returns>If all child candidates are adoptable then return a null enumerable. This represents an special indication to adopt any allowed process.</returns>
		IEnumerable<XName> AdoptableCatalogItems(IProcess parentProcess);
		
		/// <summary>
		/// Determines whether this instance [can adopt] the specified node.
		/// </summary>
		/// <param name="parentProcess">Process seeking to adopt the child process.</param>
		/// <param name="childProcess">The process that is being considered to be adopted.</param>
		/// <returns><c>true</c> if this instance [can adopt] the specified node; otherwise, <c>false</c>.</returns>
		bool CanAdopt(IProcess parentProcess, IProcess childProcess);
		
		/// <summary>
		/// Access the cardinality of this process.
		/// </summary>
		/// <remarks>
		/// A process can have more than one child process of the same type. Each instance of a process owns its
		/// own process factory.
		/// </remarks>
		Cardinality Cardinality { get;}
	}
}
