using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// A model element that can contain TextCodeContent.
	/// </summary>
	public interface ITextCodeElement
	{
		/// <summary> Owning composition host for <see cref="Element"/>.</summary>
		ICompositionHost Host { get; }
		
		/// <summary>The transaction manager that is associated to this ModelElement.</summary>
		ITransactionManager TransactionManager { get; }
	
		/// <summary>The transaction recruiter associated with this TransactionManager.</summary>
		ITransactionRecruiter TransactionRecruiter { get; }
	
		/// <summary>The element services supported on the TransactionManager.</summary>
		IElementServices ElementServices { get; }
	
		/// <summary>Returns true if this element (or ITextBuffer) contains text based code.</summary>
		bool IsTextBasedDocument { get; }

		/// <summary>Gets a reference to the class that represents the buffer contents.</summary>
		ITextCodeContent TextCodeContent { get; }

		/// <summary>The owning element.</summary>
		Element Owner { get; }
	
		/// <summary>The unique textbook-wide Id.</summary>
		ContentId Identifier { get; }
	}
}
