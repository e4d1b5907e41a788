/*
 * Shows any IEnumerable in the debugger as an array whose element type comes from the collection's
 * IEnumerable<T>, or object when none is found. The constructor records the collection and its
 * element type; Items passes both to GetItems, which gets an array-building delegate for that type
 * from s_makeArray and runs it.
 */
#pragma warning disable 1591

namespace NationalInstruments.Restricted
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using NationalInstruments.DataInfrastructure.Descriptors;

	/// <exclude />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class EnumerableDebugView
	{
		/// <summary>
		/// Makes array-building delegates from the generic ToArray, with the non-generic ToArray
		/// passed to Cache for the object key.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly IGenericMaker<Func<IEnumerable, Array>> s_makeArray =
			GenericMemberUtility
				.CreateMethodMaker<IEnumerable, Array>(
					() => ToArray(default(IEnumerable<object>))
				)
				.Cache(
					ToArray,
					Tuple.Create(typeof(object), default(Type))
				);

		private readonly IEnumerable _enumerable;
		private readonly Type _genericItemType;

		public EnumerableDebugView(IEnumerable collection)
		{
			// A null collection throws here on GetType.
			var arguments = GenericMemberUtility.GetAssignedTypeArguments(typeof(IEnumerable<>), collection.GetType());
			_enumerable = collection;
			// Only the first IEnumerable<> type argument found is used.
			_genericItemType = arguments.Count == 0 ? typeof(object) : arguments[0].Assignments[0];
		}

		/// <summary>
		/// Gets the members of the collection as an array.
		/// </summary>
		/// <value>An <see cref="Array"/> of the members.</value>
		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		public Array Items
		{
			get
			{
				// Builds a new array, enumerating the collection, on every read.
				return GetItems(_enumerable, _genericItemType);
			}
		}

		internal static Array GetItems(IEnumerable collection, Type elementType)
		{
			var makeArray = s_makeArray.Make(elementType);
			return makeArray(collection);
		}

		private static T[] ToArray<T>(IEnumerable<T> collection)
			=> System.Linq.Enumerable.ToArray(collection);

		/// <summary>
		/// Cast&lt;object&gt; boxes value-type items.
		/// </summary>
		private static object[] ToArray(IEnumerable collection)
			=> System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(collection));
	}
}

#pragma warning restore 1591
