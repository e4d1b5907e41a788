/*
 * Wraps a FileNameTextModel for comparison as a visual model wrapper. It leaves the text symbol
 * out of the dynamic properties compared on the element itself. The factory is exported through
 * MEF as an ICompareWrapperFactory and pairs FileNameTextModel with this wrapper type through
 * GenericWrapperFactory.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    using NationalInstruments.SourceModel;

    /// <summary>
    /// FileNameTextModelWrapper
    /// </summary>
    public class FileNameTextModelWrapper : VisualModelWrapper
    {
        /// <summary>
        /// ComparableDynamicPropertiesFromSelf
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Only TextModel.TextSymbol is removed, and every other base property passes
                // through in the base order. A change to the text symbol alone therefore yields no
                // property difference from this element.
                return base.ComparableDynamicPropertiesFromSelf.Where(property => property.Key != TextModel.TextSymbol);
            }
        }

        /// <summary>
        /// FileNameTextModelWrapper ctor
        /// </summary>
        /// <param name="fileNameTextModel"></param>
        /// <param name="owner"></param>
        public FileNameTextModelWrapper(FileNameTextModel fileNameTextModel, ContentWrapper owner) : base(fileNameTextModel, owner)
        {
        }
    }

    /// <summary>
    /// A factory over the wrappers for <see cref="FileNameTextModel"/>.
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class FileNameTextModelWrapperFactory : GenericWrapperFactory<FileNameTextModel, FileNameTextModelWrapper>
    {
    }
}
