using NationalInstruments.Internal.MAX.ObjectModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Property row template selector.
	/// </summary>
	public class PropertyRowTemplateSelector : DataTemplateSelector
	{
		/// <summary>
		/// Gets or sets the template for bool rows.
		/// </summary>
		/// <value>The template for bool rows.</value>
		public DataTemplate BoolRow { get; set; }

		/// <summary>
		/// Gets or sets the template for choice rows.
		/// </summary>
		/// <value>The template for choice rows.</value>
		public DataTemplate ChoiceRow { get; set; }

		/// <summary>
		/// Gets or sets the default template for double rows.
		/// </summary>
		/// <value>The default template for double rows.</value>
		public DataTemplate DefaultDoubleRow { get; set; }

		/// <summary>
		/// Gets or sets the default template for integer rows.
		/// </summary>
		/// <value>The default template for integer rows.</value>
		public DataTemplate DefaultIntegerRow { get; set; }

		/// <summary>
		/// Gets or sets the default template for rows.
		/// </summary>
		/// <value>The default template for rows.</value>
		public DataTemplate DefaultRow { get; set; }

		/// <summary>
		/// Gets or sets the default template for unsigned integer rows.
		/// </summary>
		/// <value>The default template for unsigned integer rows.</value>
		public DataTemplate DefaultUnsignedIntegerRow { get; set; }

		/// <summary>
		/// Gets or sets the IP address row template.
		/// </summary>
		/// <value>The IP address row template.</value>
		public DataTemplate IPAddressRow { get; set; }

		/// <summary>
		/// Gets or sets the multiline row template.
		/// </summary>
		/// <value>The multiline row template.</value>
		public DataTemplate MultilineRow { get; set; }

		/// <summary>
		/// Gets or sets the numeric range double row template.
		/// </summary>
		/// <value>The numeric range double row template.</value>
		public DataTemplate NumericRangeDoubleRow { get; set; }

		/// <summary>
		/// Gets or sets the numeric range integer row template.
		/// </summary>
		/// <value>The numeric range integer row template.</value>
		public DataTemplate NumericRangeIntegerRow { get; set; }

		/// <summary>
		/// Gets or sets the numeric range unsigned integer row template.
		/// </summary>
		/// <value>The numeric range unsigned integer row template.</value>
		public DataTemplate NumericRangeUnsignedIntegerRow { get; set; }

		/// <summary>
		/// Gets or sets the date time row template.
		/// </summary>
		/// <value>The date time row template.</value>
		public DataTemplate DateTimeRow { get; set; }

		/// <summary>
		/// Gets or sets the read only BOOL row template.
		/// </summary>
		/// <value>The read only BOOL row template.</value>
		public DataTemplate ReadOnlyBoolRow { get; set; }

		/// <summary>
		/// Gets or sets the default read only row template.
		/// </summary>
		/// <value>The default read only row template.</value>
		public DataTemplate ReadOnlyDefaultRow { get; set; }

		/// <summary>
		/// Selects the template based on the given item and container.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="container">The container.</param>
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// WPF may call selectors while containers are being built; null inputs are rejected
			// rather than defaulted.
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			if (container == null)
			{
				throw new ArgumentNullException("container");
			}

			if (container as FrameworkElement == null)
			{
				throw new ArgumentException("The container must be a FrameworkElement");
			}

			var propertyVM = item as SimplePropertyModel;
			if (propertyVM == null)
			{
				// Only SimplePropertyModel items are expected in the properties list; anything
				// else is a binding error.
				throw new ArgumentException("Unexpected item type. Expected PropertyViewModel but found " + item.GetType());
			}

			var propertyTemplateType = propertyVM.Template;
			switch (propertyTemplateType)
			{
				case TemplateType.BoolRow:
				{
					return BoolRow;
				}

				case TemplateType.ChoiceRow:
				{
					return ChoiceRow;
				}

				case TemplateType.MultilineRow:
				{
					return MultilineRow;
				}

				case TemplateType.NumericRangeRow:
				{
					// Assumes a NumericRange template is only used by
					// ContinuousRangePropertyModel; any other type throws InvalidCastException.
					var continuousRange = (NationalInstruments.Internal.Uixml.ObjectModel.ContinuousRangePropertyModel)propertyVM;
					switch (continuousRange.NumericType)
					{
						case NationalInstruments.Internal.Uixml.ObjectModel.TextValidationType.Integer:
						{
							return NumericRangeIntegerRow;
						}

						case NationalInstruments.Internal.Uixml.ObjectModel.TextValidationType.Double:
						{
							return NumericRangeDoubleRow;
						}
					}

					// Any numeric type other than Integer or Double, including UnsignedInteger,
					// uses the unsigned row.
					return NumericRangeUnsignedIntegerRow;
				}

				case TemplateType.IPAddressRow:
				{
					return IPAddressRow;
				}

				case TemplateType.DefaultDoubleRow:
				{
					return DefaultDoubleRow;
				}

				case TemplateType.DefaultIntegerRow:
				{
					return DefaultIntegerRow;
				}

				case TemplateType.DefaultUnsignedIntegerRow:
				{
					return DefaultUnsignedIntegerRow;
				}

				case TemplateType.DateTimeRow:
				{
					return DateTimeRow;
				}
			}

			// Template types not listed above fall back to the plain text row; the read-only
			// template properties are never returned here.
			return DefaultRow;
		}
	}
}
