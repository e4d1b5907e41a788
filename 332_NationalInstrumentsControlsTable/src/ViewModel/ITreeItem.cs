using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// An interface that lets the tables framework know how to manage items that can be displayed in a tree.
	/// </summary>
	/// <remarks>Mostly this interface lets the framework determine row colors, etc.</remarks>
	public interface ITreeItem<T> where T : ITreeItem<T>
	{
		/// <summary>Gets or sets the parent of this item.</summary>
		T Parent { get; set; }

		/// <summary>Gets the children of this item.</summary>
		IList<T> Children { get; }

		/// <summary>Gets or sets whether the children of this node are collapsed.</summary>
		/// <seealso cref="Children"/>
		bool AreChildrenCollapsed { get; set; }
	}
}
