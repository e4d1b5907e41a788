using System.Linq;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents an object that can be a child of a graph.
	/// </summary>
	public interface IGraphChild
	{
		/// <summary>
		/// Registers the object to a graph as its parent.
		/// </summary>
		/// <param name="parent">The object to set the parent.</param>
		void RegisterParent(IGraph parent);

		/// <summary>
		/// Initializes the object with its index within the parent's list of children.
		/// </summary>
		/// <param name="index">The index of this object within the parent's list of children.</param>
		void Initialize(int index);

		/// <summary>
		/// Unregisters the object from its graph as its parent.
		/// </summary>
		/// <param name="parent">The object to clear as its parent.</param>
		void UnregisterParent(IGraph parent);

		/// <summary>
		/// Uninitializes the object.
		/// </summary>
		void Uninitialize();
	}
}
