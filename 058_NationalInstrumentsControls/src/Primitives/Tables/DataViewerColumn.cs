using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
#nullable disable
#pragma warning disable 1573

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Class to represent the definition of a column for a specified viewer.
/// </summary>
public abstract class DataViewerColumn : DependencyObject
{
	#region Dependency Properties

	/// <summary>Identifies the HeaderTemplate dependency property.</summary>
	public static readonly DependencyProperty HeaderTemplateProperty =
		DependencyProperty.Register(nameof(HeaderTemplate), typeof (DataTemplate), typeof (DataViewerColumn),
			new PropertyMetadata(null, OnVisualDependencyPropertyChanged));

	/// <summary>Identifies the SortDirection dependency property.</summary>
	public static readonly DependencyProperty SortDirectionProperty =
		DependencyProperty.Register(nameof(SortDirection), typeof (ListSortDirection?), typeof (DataViewerColumn),
			new PropertyMetadata(null, OnSortDirectionPropertyChanged));

	/// <summary>
	/// Identifies the CanUserSort dependency property.
	/// </summary>
	public static readonly DependencyProperty CanUserSortProperty =
		DependencyProperty.Register(nameof(CanUserSort), typeof (bool), typeof (DataViewerColumn),
			new PropertyMetadata(true));

	/// <summary>Identifies the Width dependency property.</summary>
	public static readonly DependencyProperty WidthProperty =
		DependencyProperty.Register(nameof(Width), typeof (DataViewerLength), typeof (DataViewerColumn),
			new PropertyMetadata(DataViewerLength.Auto, WidthChangedShim));

	/// <summary>Identifies the MinWidth dependency property.</summary>
	public static readonly DependencyProperty MinWidthProperty =
		DependencyProperty.Register(nameof(MinWidth), typeof (double), typeof (DataViewerColumn),
			new UIPropertyMetadata(20D, MinWidthChangedShim, CoerceToWholeNumber),
			DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

	/// <summary>Identifies the MaxWidth dependency property.</summary>
	public static readonly DependencyProperty MaxWidthProperty =
		DependencyProperty.Register(nameof(MaxWidth), typeof (double), typeof (DataViewerColumn),
			new UIPropertyMetadata(double.PositiveInfinity, MaxWidthChangedShim, CoerceToWholeNumber),
			DependencyPropertyCallbacks.IsNotNegative<double>);

	/// <summary>Identifies the IsReadOnly dependency property.</summary>
	public static readonly DependencyProperty IsReadOnlyProperty =
		DependencyProperty.Register(nameof(IsReadOnly), typeof (bool), typeof (DataViewerColumn),
			new PropertyMetadata(false, OnVisualDependencyPropertyChanged));

	#endregion
	#region Public properties

	/// <summary>
	/// Gets or sets the data template to apply to the column header.
	/// </summary>
	public DataTemplate? HeaderTemplate
	{
		get { return (DataTemplate) GetValue(HeaderTemplateProperty); }
		set { SetValue(HeaderTemplateProperty, value); }
	}

	/// <summary>
	/// Gets or sets the sort criteria of this column.
	/// </summary>
	public ListSortDirection? SortDirection
	{
		get { return (ListSortDirection?) GetValue(SortDirectionProperty); }
		set { SetValue(SortDirectionProperty, value); }
	}

	/// <summary>
	/// Gets or sets a value indicating whether the data can be sorted on this column.
	/// Setting the property to false prevents sorting the items even if the the ItemsSource is an ICollectionView and
	/// IsAutoSort is true.
	/// </summary>
	public bool CanUserSort
	{
		get { return (bool) GetValue(CanUserSortProperty); }
		set { SetValue(CanUserSortProperty, value); }
	}

	/// <summary>
	/// Gets or sets the width of this column.
	/// </summary>
	public DataViewerLength Width
	{
		get { return (DataViewerLength) GetValue(WidthProperty); }
		set { SetValue(WidthProperty, value); }
	}

	/// <summary>
	/// Static property-changed callbacks forward to private instance methods. A Width change
	/// recomputes the column lengths and repaints, while a MinWidth or MaxWidth change only
	/// recomputes the lengths.
	/// </summary>
	private static void WidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var column = (DataViewerColumn) d;
		column.OnWidthChanged();
	}

	/// <summary>
	/// Gets or sets the min width.
	/// </summary>
	public double MinWidth
	{
		get { return (double) GetValue(MinWidthProperty); }
		set { SetValue(MinWidthProperty, value); }
	}

	/// <summary>
	/// Only the lengths are recomputed here, with no repaint request, unlike a Width change.
	/// </summary>
	private static void MinWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var column = (DataViewerColumn) d;
		column.OnMinWidthChanged();
	}

	/// <summary>
	/// Gets or sets the max width.
	/// </summary>
	public double MaxWidth
	{
		get { return (double) GetValue(MaxWidthProperty); }
		set { SetValue(MaxWidthProperty, value); }
	}

	private static void MaxWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var column = (DataViewerColumn) d;
		column.OnMaxWidthChanged();
	}

	/// <summary>
	/// Gets or sets whether or not the column cells are read only.
	/// </summary>
	public bool IsReadOnly
	{
		get { return (bool) GetValue(IsReadOnlyProperty); }
		set { SetValue(IsReadOnlyProperty, value); }
	}

	/// <summary>
	/// Header is a plain field, not a dependency property, so it cannot be bound or styled. Only
	/// the setter triggers a repaint.
	/// </summary>
	private string _header;

	/// <summary>
	/// Gets or sets the column header label.
	/// </summary>
	public string? Header
	{
		get { return _header; }
		set
		{
			// Strings compare by value here, so assigning an equal label does not repaint.
			if (_header == value)
			{
				return;
			}
			var oldValue = _header;
			_header = value;
			HeaderChanged(oldValue);
		}
	}

	void HeaderChanged(string? oldValue)
	{
		ParentDataViewer?.InternalOnInvalidateViewportRender();
	}

	#endregion
	#region CLI Properties

	/// <summary>
	/// Creates a new instance of the <see cref="DataViewerColumn" /> class.
	/// </summary>
	protected DataViewerColumn()
	{
		StyleProperties = new PropertyBag();
		// Any change in the style bag repaints the parent viewer, so style values need no further
		// notification.
		StyleProperties.PropertyChanged += delegate { InvalidateParentRender(); };
	}

	internal bool IsDefault { get; set; }

	/// <summary>
	/// Gets a property bag containing column style information.
	/// </summary>
	public PropertyBag StyleProperties { get; }

	/// <summary>
	/// Get the width of the column after it has been laid out.
	/// </summary>
	public double ActualWidth => ParentDataViewer?.GetColumnCellWidth(this, ColumnIndex).Value ?? 0d;

	#endregion
	#region Internal properties

	/// <summary>
	/// Stays null until a viewer adopts the column. While it is null, width, sort and visual
	/// changes are silently dropped.
	/// </summary>
	internal DataViewer? ParentDataViewer { get; set; }

	#endregion
	#region Static methods

	internal static void OnVisualDependencyPropertyChanged(DependencyObject sender,
		DependencyPropertyChangedEventArgs e)
	{
		sender.AssertType<DataViewerColumn>().InvalidateParentRender();
	}

	/// <summary>
	/// The viewer is told of the new direction first, and the repaint is requested afterwards.
	/// </summary>
	static void OnSortDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var column = d.AssertType<DataViewerColumn>();
		column.ParentDataViewer?.OnColumnSortDirectionChanged(column, e);
		OnVisualDependencyPropertyChanged(d, e);
	}

	/// <summary>
	/// Coercion rounds MinWidth and MaxWidth to whole numbers. Math.Round uses banker's rounding by
	/// default, so 12.5 becomes 12 and 13.5 becomes 14. WPF validates the raw value before this
	/// coercion runs.
	/// </summary>
	private static object CoerceToWholeNumber(DependencyObject d, object baseValue)
	{
		return Math.Round(baseValue.AssertType<double>());
	}

	#endregion
	#region Methods

	private void OnWidthChanged()
	{
		UpdateTabularViewColumnLengths();
		InvalidateParentRender();
	}

	private void OnMinWidthChanged()
	{
		UpdateTabularViewColumnLengths();
	}

	private void OnMaxWidthChanged()
	{
		UpdateTabularViewColumnLengths();
	}

	/// <summary>
	/// Does nothing while the column is detached.
	/// </summary>
	private void UpdateTabularViewColumnLengths()
	{
		ParentDataViewer?.UpdateTabularViewColumnLengths();
	}

	internal void InvalidateParentRender()
	{
		ParentDataViewer?.InternalOnInvalidateViewportRender();
	}

	/// <summary>
	/// Returns -1 when the column has no parent or is not in the parent's Columns list.
	/// </summary>
	internal int ColumnIndex
	{
		get { return ParentDataViewer?.Columns.IndexOf(this) ?? -1; }
	}

	#endregion
}
