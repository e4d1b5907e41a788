using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// Represents a wrapper around a <see cref="UIModel"/>.
	/// </summary>
	public class UIModelWrapper : ContentWrapper
	{
		/// <summary>
		/// Gets or sets the data item.
		/// </summary>
		public DataItemWrapper DataItem { get; set; }

		/// <summary>
		/// Gets all the properties of the element.
		/// </summary>
		public IEnumerable<KeyValuePair<PropertySymbol, PropertyExpression>> Properties => ((NationalInstruments.SourceModel.UIModel)Content).AllPropertyExpressions;

		/// <summary>
		/// Gets the difference types.
		/// </summary>
		public override DifferenceTypes DifferenceTypes => (DataItem != null || Element is IDataTypeReferenceOwner) ? DifferenceTypes.FunctionalChanged : DifferenceTypes.VisualChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="UIModelWrapper"/> class.
		/// </summary>
		/// <param name="uiModel">The associated <see cref="UIModel"/>.</param>
		/// <param name="owner">The owner model wrapper.</param>
		public UIModelWrapper(NationalInstruments.SourceModel.UIModel uiModel, ContentWrapper owner)
		: base(uiModel, owner)
		{
		}

		/// <summary>
		/// Gets a value indicating whether the element participates in the Z-order comparison.
		/// </summary>
		public override bool ParticipateZOrderComparison => true;

		/// <inheritdoc/>
		protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
		{
			base.CustomizeCompareResult(target, matchResult, compareResult);
			// The data item comparison follows the base comparison, so its differences come after
			// the property differences. The target must be a UIModelWrapper, or the cast throws.
			DataItemWrapper.CompareDataItems(DataItem, ((UIModelWrapper)target).DataItem, matchResult, compareResult);
		}

		/// <inheritdoc/>
		protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf =>
			base.ComparableDynamicPropertiesFromSelf
				.Where(pair => pair.Key != NationalInstruments.SourceModel.UIModel.TransientNameSymbol && !IsDefaultDataItemBinding(pair));

		/// <summary>
		/// A binding to this wrapper's own data item is dropped from the dynamic properties,
		/// because CompareDataItems already covers it. When DataItem is null, only a binding whose
		/// DataItem is null matches.
		/// </summary>
		private bool IsDefaultDataItemBinding(KeyValuePair<PropertySymbol, object> pair)
		{
			if (pair.Value is NationalInstruments.MocCommon.SourceModel.DataItemBindingExpression dataItemBindingExpression)
			{
				return dataItemBindingExpression.DataItem == DataItem?.SpecificDataItem;
			}

			return false;
		}

		/// <inheritdoc/>
		protected override DifferenceTypes GetDifferenceTypesForDynamicProperty(PropertySymbol propertySymbol, object sourceValue, object targetValue) => DifferenceTypes.VisualChanged;

		protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
		{
			var pairsToCompare = base.GetFollowerPairsToCompare(source, target, matchResultSet);
			// Each side's owner is taken from its first follower. An empty side gives a null
			// owner, and no font filtering is done.
			var sourceOwner = source.FirstOrDefault()?.Owner;
			var targetOwner = target.FirstOrDefault()?.Owner;
			// A font setting that is also the value of one of the owner's properties would
			// otherwise be reported twice.
			if (sourceOwner != null && targetOwner != null)
			{
				//Skip the child's font setting when it is also held as a property of the owner
				ListHelper.RemoveWhere(pairsToCompare, pair => HasDuplicatedFontSettingPropertyInOwner(pair.Key, sourceOwner.Element) || HasDuplicatedFontSettingPropertyInOwner(pair.Value, targetOwner.Element));
			}
			return pairsToCompare;
		}

		private bool HasDuplicatedFontSettingPropertyInOwner(ElementWrapper elementWrapper, Element ownerElement)
		{
			// A missing side of a pair never counts as a duplicate.
			if (elementWrapper == null) return false;

			return elementWrapper.Element is FontSetting fontSetting && ownerElement.GetAllProperties().Any(property => property.Value == fontSetting);
		}
	}
}
