/*
 * Property data model for a y-intercept value. Writing a value to an element calls SetYIntercept
 * on it, with false as the second argument, when the element is a ZeroedYInterceptPropertyModel;
 * other element types are skipped. The creator builds one for a set of elements and a property.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class YInterceptSymbolDataModel : DialogUIModelPropertySymbolDataModel
	{
		public YInterceptSymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
			: base(models, property)
		{ }

		public static PropertySymbolDataModelCreator GetCreator() => _creator;

		/// <summary>
		/// The value must be a boxed double; a boxed int or another numeric type throws when
		/// unboxed.
		/// </summary>
		protected override void SetValueOnOneElement(Element model, object value)
		{
			(model as ZeroedYInterceptPropertyModel)?.SetYIntercept((double)value, false);
		}

		private static readonly YInterceptSymbolDataModelCreator _creator = new YInterceptSymbolDataModelCreator();
	}

	internal sealed class YInterceptSymbolDataModelCreator : PropertySymbolDataModelCreator
	{
		protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, bool startTransaction)
		{
			return new YInterceptSymbolDataModel(models, property);
		}
	}
}
