using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// MergeResults are returned on the return of a <see cref="MergeCopyPaste.MergeFragment"/> call, MergeResult
	/// tells the callee about the elements that were merged into the file.
	/// </summary>
	public class MergeResult
	{
		/// <summary>
		/// Gets or sets the elements that were added. This list will contain copies of the elements added to the file
		/// with no context applied. This list will NOT contain references to elements that already existed in the
		/// file.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
		public IList<Element> ElementsAdded { get; set; }

		/// <summary>
		/// Creates a MergeResult with a single item added to the ElementsAdded list.
		/// </summary>
		public static MergeResult SingleItemResult(Element item)
		{
			// A MergeResult made with the default constructor has a null ElementsAdded. This
			// factory always creates the list and adds the item exactly as given.
			var result = new MergeResult();
			result.ElementsAdded = new List<Element>();
			result.ElementsAdded.Add(item);
			return result;
		}
	}
}
