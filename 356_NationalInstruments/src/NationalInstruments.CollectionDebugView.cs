namespace NationalInstruments
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq.Expressions;

	using NationalInstruments.DataInfrastructure.Descriptors;

	/// <summary>
	/// Provides a debugger view of a collection, because collections do not 
	/// implement generic IList which is required by .NET's default debugger
	/// view.  Additionally provides type-safety for elements in the collection
	/// to be shown in the debugger view.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CollectionDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		static readonly IGenericMaker<Func<IEnumerable, Array>> GenericGetItems =
			GenericMemberUtility.CreateMethodMaker<IEnumerable, Array>(
				() => GetItems<object>(null));

		readonly IEnumerable _collection;
		readonly Type _firstParameter;

		/// <summary>
		/// Returns an instance of the debug view.
		/// </summary>
		/// <param name="collection">
		/// The backing collection represented by the debugger view.
		/// </param>
		public CollectionDebugView(IEnumerable collection)
		{
			// Throws when the collection implements no ICollection<T>, since item [0] is read
			// without a check.
			var arguments = GenericMemberUtility.GetAssignedTypeArguments(typeof(ICollection<>), collection.GetType());
			_collection = collection;
			// Only the first generic interface match is used when the type implements several
			// ICollection<T>.
			_firstParameter = (Type)arguments[0].Assignments[0];
		}

		/// <summary>
		/// The collection's contents.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		public Array Items
		{
			get { return GetItems(_collection, _firstParameter); }
		}

		internal static Array GetItems(IEnumerable collection, Type elementType)
		{
			// Builds GetItems<T> for the element type at run time so the debugger shows a typed
			// T[] array.
			var getItems = GenericGetItems.Make(elementType);
			return getItems(collection);
		}

		internal static T[] GetItems<T>(ICollection<T> collection)
		{
			var array = new T[collection.Count];
			// Copies into a fresh array so the debugger view does not hold the live collection.
			collection.CopyTo(array, 0);
			return array;
		}
	}
}
