using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents the various types of data available from a collection.
	/// This is used by the graph class to be able to discover the metadata
	/// about the data object it controls.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix",
		Justification = "By design.")]
	public interface IGraphDataCollection
	{
		/// <summary>
		/// This is a method rather than a property because the list is computed on each call.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
			Justification = "Result requires calculation.")]
		ReadOnlyCollection<Type> GetDataTypes();

		/// <summary>
		/// Raised when the collection's contents change.
		/// </summary>
		event EventHandler<GraphCollectionChangedEventArgs> DataChanged;

		int Count { get; }

		/// <summary>
		/// The decomposeOption trait controls how the data is split into the returned buffers.
		/// </summary>
		BufferCollection GetDataBuffers(Trait decomposeOption);

		void LoadDataBuffers(IList<IBuffer> dimensionValues);

		/// <summary>
		/// Nullable, so null is a third state distinct from true and false.
		/// </summary>
		bool? MarkIndexData { get; set; }
	}
}
