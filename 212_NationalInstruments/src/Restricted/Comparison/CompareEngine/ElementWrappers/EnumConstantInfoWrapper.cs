using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Element Wrapper for <see cref="EnumConstantInfo"/>
    /// </summary>
    public class EnumConstantInfoWrapper :
        NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper, IDisplayValueElement
    {

        #region Constructor
        /// <summary>
        /// EnumConstantInfoWrapper constructor
        /// </summary>
        /// <param name="enumConstantInfo">The constant info</param>
        /// <param name="owner">The owner wrapper</param>
        public EnumConstantInfoWrapper(EnumConstantInfo enumConstantInfo, NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper owner)
            : base(enumConstantInfo, owner)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Cast <see cref="NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper.Element"/> to <see cref="EnumConstantInfo"/>.
        /// </summary>
        public EnumConstantInfo SpecificConstantInfo => (EnumConstantInfo)Element;

        #endregion

        #region IDisplayValueElement Members
        /// <inheritdoc />
        public NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper Wrapper => this;

        /// <inheritdoc />
        public string DisplayValue => ((SelectorConstantInfo)SpecificConstantInfo).DisplayValue as string;
        #endregion
    }
}
