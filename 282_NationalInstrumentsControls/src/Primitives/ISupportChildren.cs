namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents an object that has a collection of children.
	/// </summary>
	public interface ISupportChildren
	{
		/// <summary>
		/// Gets the collection of objects that are children of this object.
		/// </summary>
		ObjectCollection Children { get; }

		/// <summary>
		/// Transfers the object passed to this object's list of child objects.
		/// </summary>
		/// <param name="child">The child to insert into the Children collection.</param>
		void AddDependentChild(object child);

		/// <summary>
		/// Removes the specified object from the object's list of child objects.
		/// </summary>
		/// <param name="child">The child to remove from the Children collection.</param>
		void RemoveDependentChild(object child);
	}
}
