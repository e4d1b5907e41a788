using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Generic wrapper factory for creating specfic driver wrappers.
    /// </summary>
    public class GenericWrapperFactory<TType, TWrapper> : ICompareWrapperFactory
        where TType : Element
        where TWrapper : ElementWrapper
    {
        /// <summary>
        /// Gets the type of content that this factory supports.
        /// </summary>
        public System.Type ContentType
        {
            get { return typeof(TType); }
        }

        /// <summary>
        /// Creates a comparison wrapper for the given content.
        /// </summary>
        public ElementWrapper CreateComparisonWrapper(Element content, ElementWrapper ownerWrapper)
        {
            // Null means this factory does not handle the content's type.
            if (content as TType == null)
                return null;

            // Created by reflection, so TWrapper needs a public constructor accepting (content,
            // ownerWrapper). A missing constructor only shows up here, at run time.
            return (ElementWrapper)System.Activator.CreateInstance(typeof(TWrapper), content, ownerWrapper);
        }
    }
}
