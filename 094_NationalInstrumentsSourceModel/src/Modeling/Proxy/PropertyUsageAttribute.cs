using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Base class defining whether a property should be used at model-time or compile-time.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsageAttribute(AttributeTargets.Property | AttributeTargets.Field)]
    public class PropertyUsageAttribute : Attribute
    {
        internal bool IsModelOnly { get; private set; }
        /// <summary>
        /// DesignTime and CompileTime are derived from XamlUsage each time they are read, so they
        /// always agree with it.
        /// </summary>
        internal bool DesignTime { get { return XamlUsage.AllowedAtDesign(); } }
        internal bool CompileTime { get { return XamlUsage.AllowedAtCompile(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyUsageAttribute"/> class.
        /// </summary>
        /// <param name="modelUsage">
        /// Indicates whether this property was used when the element is in the model or when it's in the program
        /// </param>
        /// <param name="xamlUsage">Indicates where a property is to be used</param>
        public PropertyUsageAttribute(ModelUsage modelUsage, XamlUsage xamlUsage)
        {
            // IsModelOnly is kept alongside ModelUsage as a precomputed flag; it is true only for
            // ModelUsage.ModelOnly.
            IsModelOnly = modelUsage == ModelUsage.ModelOnly;
            ModelUsage = modelUsage;
            XamlUsage = xamlUsage;
        }

        /// <summary>
        /// Gets the MOdelUsage of a Propery
        /// </summary>
        public ModelUsage ModelUsage { get; private set; }

        /// <summary>
        /// Gets the XamlUsage of a Propery
        /// </summary>
        public XamlUsage XamlUsage { get; private set; }
    }
}
