/*
 * Wraps a ComboBoxConstantInfo so the compare engine can pair it by its displayed text. Through
 * IDisplayValueElement it exposes itself as Wrapper and its DisplayValue, which BehaviorWrapper
 * groups on when matching source and target followers.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Element Wrapper for <see cref="ComboBoxConstantInfo"/>
    /// </summary>
    public class ComboBoxConstantInfoWrapper :
        NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper, IDisplayValueElement
    {
        #region Constructor
        /// <summary>
        /// ComboBoxConstantInfoWrapper constructor
        /// </summary>
        /// <param name="comboBoxConstantInfo">The constant info</param>
        /// <param name="owner">The owner wrapper</param>
        public ComboBoxConstantInfoWrapper(ComboBoxConstantInfo comboBoxConstantInfo, NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper owner)
            : base(comboBoxConstantInfo, owner)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Cast <see cref="NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper.Element"/> to <see cref="ComboBoxConstantInfo"/>.
        /// </summary>
        public ComboBoxConstantInfo SpecificConstantInfo => (ComboBoxConstantInfo)Element;

        #endregion

        #region IDisplayValueElement Members
        /// <inheritdoc />
        public NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper Wrapper
        {
            // Returns this instance, so code holding only the interface reaches the same wrapper.
            get { return this; }
        }
        /// <inheritdoc />
        public string DisplayValue
        {
            // The cast reads DisplayValue through the SelectorConstantInfo base; "as string" gives
            // null for a non-string value, and a null key makes BehaviorWrapper fall back to base
            // pairing for every follower.
            get { return ((SelectorConstantInfo)SpecificConstantInfo).DisplayValue as string; }
        }
        #endregion
    }
}
