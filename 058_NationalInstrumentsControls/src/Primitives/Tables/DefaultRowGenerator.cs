using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Creates generic containers for data viewer rows.
/// </summary>
public class DefaultRowGenerator : RowGenerator
{
	/// <summary>
	/// Built once and shared. Make closes the helper over the concrete list type and may return
	/// null, in which case no row is created.
	/// </summary>
	private static readonly IGenericMaker<Func<IList, object?>> _createAndAddItemMaker =
		GenericMemberUtility.CreateMethodMaker<IList, object>(() => CreateAndAddItem<object[], object>(null));

	/// <summary>
	/// The element type must be a class with a parameterless constructor.
	/// </summary>
	static T CreateAndAddItem<TList, T>(TList list)
		where TList : IList<T>
		where T : class, new()
	{
		var instance = new T();
		list.Add(instance);
		return instance;
	}

	/// <summary>
	/// Subclasses should override this method to define how the row generator generates items.
	/// </summary>
	/// <param name="dataViewer">The data viewer that is generating the row.</param>
	/// <param name="itemsSource">The items source containing the row that is being generated.</param>
	/// <param name="descriptor">The descriptor that is currently described by the list.</param>
	/// <param name="rowIndex">The index of the item to create.</param>
	protected override object? CreateRowCore(DataGrid dataViewer, IList itemsSource, PropertyDescriptor? descriptor,
		int rowIndex)
	{
		Func<IList, object?>? createAndAddItem =
			_createAndAddItemMaker.Make(itemsSource.GetType());
		// Read-only and fixed-size lists cannot grow, so no row is created and null is returned.
		if (itemsSource.IsReadOnly || itemsSource.IsFixedSize || createAndAddItem == null)
			return null;
		object newRow;
		// Keeps adding items until the list reaches rowIndex + 1 and returns the last one added.
		// For example, Count 3 and rowIndex 5 adds three items and returns the one at index 5. The
		// do-while adds at least one item even if rowIndex is already below Count.
		do
		{
			newRow = createAndAddItem(itemsSource);
		} while (itemsSource.Count <= rowIndex);

		return newRow;
	}
}
