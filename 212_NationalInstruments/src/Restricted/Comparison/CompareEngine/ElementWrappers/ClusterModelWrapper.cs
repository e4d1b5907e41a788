using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// Element Wrapper for <see cref="ClusterModel"/>.
	/// </summary>
	public class ClusterModelWrapper : VisualModelWrapper
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterModelWrapper"/> class.
		/// </summary>
		/// <param name="clusterModel">The cluster model to be wrapped.</param>
		/// <param name="owner">Owner ContentWrapper.</param>
		public ClusterModelWrapper(ClusterModel clusterModel, ContentWrapper owner)
			: base(clusterModel, owner)
		{
		}
		
		/// <summary>
		/// Gets the dynamic properties of element that can be compared. They are the dynamic properties that are on the element itself.
		/// </summary>
		protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
			=> base.ComparableDynamicPropertiesFromSelf.Where(property => property.Key != ClusterModel.ClusterTypeSymbol);
	}
}
