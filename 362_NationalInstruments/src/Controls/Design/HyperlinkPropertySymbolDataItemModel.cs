using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// A property data item model that handles a property modification where the Hyperlink control's URL reference and content are the same.
	/// </summary>
	public class HyperlinkPropertySymbolDataItemModel : PropertySymbolDataItemModel
	{
		/// <summary>
		/// One creator instance is shared by every caller of GetCurrentAndDefaultCreator.
		/// </summary>
		private static readonly HyperlinkPropertySymbolDataItemCurrentValueModelCreator _currentCreator = new HyperlinkPropertySymbolDataItemCurrentValueModelCreator();

		/// <summary>
		/// The current value model creator.
		/// </summary>
		public static PropertySymbolDataModelCreator GetCurrentAndDefaultCreator()
		{
			return _currentCreator;
		}

		/// <summary>
		/// Constructor for the Hyperlink PropertySymbol model.
		/// </summary>
		/// <param name="models">Collection of documentModels owning the model.</param>
		/// <param name="property">The backing DynamicProperty for the SymbolProperty.</param>
		/// <param name="clearCurrentValue">determines whether or not to clear the current property value.</param>
		public HyperlinkPropertySymbolDataItemModel(IEnumerable<UIModel> models, PropertySymbol property, bool clearCurrentValue)
			: base(models, property, clearCurrentValue)
		{
		}

		/// <summary>
		/// Sets the specified value on the specified model. Handles case where the models have the hyperlink url and content set to the same string.
		/// <param name="model">The model to set the value on</param>
		/// <param name="value">The value to set on the model</param> 
		/// </summary>
		protected override void SetValueOnOneElement(Element model, object value)
		{
			// The base setter runs first, so the address is stored before the content is synced to
			// it.
			base.SetValueOnOneElement(model, value);
			// The check is made after the base setter has run, so it sees the model as it stands
			// once the address has been written.
			if (model is HyperlinkControlModel hyperlinkModel && hyperlinkModel.IsUrlSameAsContent)
			{
				// The cast assumes the edited property is a string, so a non-string value throws
				// here after the base setter has already applied it.
				hyperlinkModel.Content = (string)value;
			}
		}
	}

	/// <summary>
	/// Handles the case where we need to create the current value data model when setting the hyperlink content and url property to the same value.
	/// </summary>
	public class HyperlinkPropertySymbolDataItemCurrentValueModelCreator : PropertySymbolDataModelCreator
	{
		/// <summary>
		/// When overridden, constructs a new <see cref="HyperlinkPropertySymbolDataItemModel"/> and returns it.
		/// </summary>
		protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, bool startTransaction)
		{
			// Non-UIModel elements are dropped here, and the current value is always cleared
			// whatever the caller asked.
			return new HyperlinkPropertySymbolDataItemModel(models.OfType<UIModel>(), property, true);
		}

		/// <inheritdoc />
		public override PropertySymbolDataModel AttemptToCreate(IEnumerable<Element> models, PropertySymbol property, System.ComponentModel.PropertyChangedEventHandler handler, bool startTransaction)
		{
			// The handler is ignored and no property type is passed, so creation never falls
			// through to another creator.
			return ConstructDataModel(models, property, null, startTransaction);
		}
	}
}
