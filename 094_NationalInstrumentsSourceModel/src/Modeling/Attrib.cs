using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Inserts a child at the given index; the reason tells why the transaction item is calling
	/// back.
	/// </summary>
	public delegate void InsertChild(int childIndex, Element child, TransactionItemCallbackReason reason);

	/// <summary>
	/// Inserts an alias at the given index, so the same child can be listed without being
	/// re-parented.
	/// </summary>
	public delegate void InsertChildAlias<T>(int childIndex, T child) where T : Element;

	/// <summary>
	/// The interface for a dynamic parent-child collection. 
	/// </summary>
	/// <typeparam name="T">The type of the object being collected.</typeparam>
	public interface IParentChildCollection<T> : IList<T>, INotifyCollectionChanged
	{
		/// <summary>
		/// Indicates whether this item is a child or an alias.
		/// </summary>
		/// <param name="item">The item to check.</param>
		bool IsAlias(T item);
		
		/// <summary>
		/// True if the given item belongs to this collection
		/// </summary>
		bool IsChild(T item);
		
		/// <summary>
		/// Adds the item as an alias rather than as a child, so IsAlias is true for it and the
		/// parent is left unchanged.
		/// </summary>
		void AddAlias(T item);
		
		/// <summary>
		/// Removes an alias that was added with AddAlias.
		/// </summary>
		void RemoveAlias(T item);
	}

	/// <summary>
	/// Resolves the value of a property.
	/// </summary>
	public interface IPropertyResolver
	{
		/// <summary>
		/// Resolves the given property with the given value.
		/// </summary>
		/// <param name="property">The property to resolve.</param>
		/// <param name="value">The value of the property.</param>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
		void ResolveProperty(PropertyIdentifier property, object value);
	}

	/// <summary>
	/// An item whose placement and resizing can be configured.
	/// </summary>
	public interface IResizableItem
	{
		/// <summary>
		/// Gets the importance of the item when resizing.
		/// </summary>
		PlacementResizeImportance PlacementResizeImportance { get; }

		/// <summary>
		/// Gets the placement position of the item.
		/// </summary>
		PlacementPosition PlacementPosition { get; }

		/// <summary>
		/// Gets the directions in which the item can be resized.
		/// </summary>
		ResizeDirection ResizeDirections { get; }

		/// <summary>
		/// Gets the minimum width of the item.
		/// </summary>
		double MinWidth { get; }

		/// <summary>
		/// Gets the minimum height of the item.
		/// </summary>
		double MinHeight { get; }
	}

	/// <summary>
	/// An element whose selection is tied to a master element.
	/// </summary>
	public interface ISelectableSlaveElement
	{
		/// <summary>
		/// Gets the master element to select.
		/// </summary>
		Element SelectableMasterElement { get; }
	}
	
	/// <summary>
	/// Directions of grow. 
	/// </summary>
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal enum LinkDirection
	{
		/// <summary>Link to an outer transaction</summary>
		LinkToAnOuterTransaction,
		/// <summary>Link to a nested transaction</summary>
		LinkToANestedTransaction
	}

	/// <summary>
	/// The result of laying out the joints of a wire.
	/// </summary>
	public enum LayoutWireJointsResult
	{
		/// <summary>The wire is good.</summary>
		WireIsGood,
		/// <summary>The wire needs stretching.</summary>
		WireNeedsStretching
	}

	/// <summary>
	/// The kinds of change made to a list.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "TODO")]
	public enum ListChangeTypes
	{
		/// <summary>An item was added.</summary>
		Add,
		/// <summary>An item was inserted.</summary>
		Insert,
		/// <summary>An item was removed.</summary>
		Remove,
		/// <summary>An item was moved.</summary>
		Move,
		/// <summary>An item was replaced.</summary>
		Replace,
		/// <summary>The list was cleared.</summary>
		Clear
	}

}
