using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// Wrapper for <see cref="RingConstantInfo"/>.
	/// </summary>
	public class RingConstantInfoWrapper :
		NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper, IDisplayValueElement
	{
		#region Constructor
		/// <summary>
		/// RingConstantInfoWrapper constructor
		/// </summary>
		/// <param name="ringConstantInfo">The constant info</param>
		/// <param name="owner">The owner wrapper</param>
		public RingConstantInfoWrapper(RingConstantInfo ringConstantInfo, NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper owner)
			: base(ringConstantInfo, owner)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Cast <see cref="NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper.Element"/> to <see cref="RingConstantInfo"/>.
		/// </summary>
		public RingConstantInfo SpecificConstantInfo => (RingConstantInfo)Element;

		#endregion

		#region IDisplayValueElement Members
		/// <inheritdoc />
		public NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper Wrapper
		{
			// This wrapper's DisplayValue, read through 'as string', is null for any non-string
			// value. That null makes BehaviorWrapper fall back to the base pairing for every
			// follower, not just this one.
			get { return this; }
		}
		/// <inheritdoc />
		public string DisplayValue => ((SelectorConstantInfo)SpecificConstantInfo).DisplayValue as string;
		#endregion
	}
}
