using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.DynamicProperties
{
    #region ExposePropertySymbolServiceFactoriesAttribute class

    /// <summary>
    /// Attribute that when added to a class and its base, causes all 
    /// <see cref="PropertySymbol"/>s declared in that class to be exported. Also
    /// exports metadata describing which <see cref="PropertySymbol"/>s have been
    /// exported and which <see cref="Type"/>(s) are assignable from the
    /// services that will accompany the <see cref="PropertySymbol"/>s. This
    /// allows any MEF client to import the exported
    /// <see cref="PropertySymbol"/>s via a custom filter.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ExposePropertySymbolServiceFactoriesAttribute : ExposeExportedPropertySymbolsAttribute
    {
        /// <summary>
        /// Initializes a new instance of the ExposePropertySymbolServiceFactoriesAttribute class.
        /// </summary>
        /// <param name="declaringType">Type type that declares the exported <see cref="PropertySymbol"/>.</param>
        /// <param name="factoryType">Specify the type of service exported with <see cref="PropertySymbol"/>s.</param>
        public ExposePropertySymbolServiceFactoriesAttribute(Type declaringType, Type factoryType) : base(declaringType, factoryType.FullName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExposePropertySymbolServiceFactoriesAttribute class.
        /// </summary>
        /// <param name="declaringType">Type type that declares the exported <see cref="PropertySymbol"/>.</param>
        /// <param name="factoryType">Specify the type of service exported with <see cref="PropertySymbol"/>s.</param>
        /// <param name="additionalTypes">Specify the additional types of service exported with <see cref="PropertySymbol"/>s.</param>
        public ExposePropertySymbolServiceFactoriesAttribute(Type declaringType, Type factoryType, params Type[] additionalTypes)
            : base(declaringType, PropertySymbolServiceFactoryHelpers.MakeKeywords(factoryType,additionalTypes))
        {
        }
    }
    #endregion

    #region InheritedExposePropertySymbolsAttribute class

    /// <summary>
    /// Attribute that when added to a base class causes all 
    /// <see cref="PropertySymbol"/>s declared in the base and derived classes to be exported. Also
    /// exports metadata describing which <see cref="PropertySymbol"/>s have been
    /// exported and which <see cref="Type"/>(s) are assignable from the
    /// services that will accompany the <see cref="PropertySymbol"/>s. This
    /// allows any MEF client to import the exported
    /// <see cref="PropertySymbol"/>s via a custom filter.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class InheritedExposePropertySymbolServiceFactoriesAttribute : InheritedExposeExportedPropertySymbolsAttribute
    {
        /// <summary>
        /// Initializes a new instance of the InheritedExposePropertySymbolServiceFactoriesAttribute class.
        /// </summary>
        /// <param name="declaringType">Type type that declares the exported <see cref="PropertySymbol"/>.</param>
        /// <param name="factoryType">Specify the type of service exported with <see cref="PropertySymbol"/>s.</param>
        public InheritedExposePropertySymbolServiceFactoriesAttribute(Type declaringType, Type factoryType) : base(declaringType, factoryType.FullName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InheritedExposePropertySymbolServiceFactoriesAttribute class.
        /// </summary>
        /// <param name="declaringType">Type type that declares the exported <see cref="PropertySymbol"/>.</param>
        /// <param name="factoryType">Specify the type of service exported with <see cref="PropertySymbol"/>s.</param>
        /// <param name="additionalTypes">Specify the additional types of service exported with <see cref="PropertySymbol"/>s.</param>
        public InheritedExposePropertySymbolServiceFactoriesAttribute(Type declaringType, Type factoryType, params Type[] additionalTypes)
            : base(declaringType, PropertySymbolServiceFactoryHelpers.MakeKeywords(factoryType, additionalTypes))
        {
        }
    }
    #endregion
}
