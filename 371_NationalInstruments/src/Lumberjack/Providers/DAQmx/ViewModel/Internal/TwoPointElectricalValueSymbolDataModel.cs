/*
 * Property data model for an electrical value of a two-point scale. Writing a value passes this
 * data model's property symbol and the number to the scale model, which sets that electrical point
 * and clears its timestamp. The creator builds one for a set of elements and a property.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class TwoPointElectricalValueSymbolDataModel : DialogUIModelPropertySymbolDataModel
	{
		public TwoPointElectricalValueSymbolDataModel(IEnumerable<Element> models, PropertySymbol electricalPointPropertySymbol)
			: base(models, electricalPointPropertySymbol)
		{ }

		public static PropertySymbolDataModelCreator GetCreator() => _creator;

		protected override void SetValueOnOneElement(Element model, object value)
		{
			var twoPointScaleModel = model as TwoPointScaleModel;
			// Identifier is passed as the electrical point's property symbol, so one class can
			// serve more than one point of the scale, chosen by the symbol it was built with.
			var electricalPointPropertySymbol = Identifier;
			twoPointScaleModel.SetElectricalPointAndClearTimestamp(electricalPointPropertySymbol, (double)value);
		}

		private static readonly TwoPointElectricalValueSymbolDataModelCreator _creator = new TwoPointElectricalValueSymbolDataModelCreator();
	}

	internal sealed class TwoPointElectricalValueSymbolDataModelCreator : PropertySymbolDataModelCreator
	{
		protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, bool startTransaction)
		{
			return new TwoPointElectricalValueSymbolDataModel(models, property);
		}
	}
}
