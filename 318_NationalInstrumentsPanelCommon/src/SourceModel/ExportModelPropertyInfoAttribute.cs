using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exports an IModelPropertyInfo.
    /// This is stable API, meaning it cannot be removed nor have a function signature that changes
    /// after a major release.
    /// </summary>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportModelPropertyInfoAttribute : ExportAttribute
    {
        #region Constructors
        /// <summary>
        /// Constructor that exports ModelPropertyInfo with the specified model type.
        /// </summary>
        /// <param name="modelType">The specified model type.</param>
        public ExportModelPropertyInfoAttribute(Type modelType)
            : base(typeof(IModelPropertyInfo))
        {
            // The full type name is stored as metadata, and it is matched by name rather than by
            // Type.
            ModelType = modelType.FullName;
        }
        #endregion
        /// <summary>
        /// The model that is decribed by the category info.
        /// </summary>
        public string ModelType { get; private set; }
    }

    /// <summary>
    /// Provides ModelCategoryInfo specific Metadata information.
    /// </summary>
    public class ModelPropertyInfoMetadataViewImplementation : MetadataViewBase, IModelPropertyInfoMetadataView
    {
        #region Constructors

        /// <summary>
        /// Metadata values are mapped onto ModelType by the base class.
        /// </summary>
        public ModelPropertyInfoMetadataViewImplementation(IDictionary<string, object> metadataValues) : base(metadataValues) { }

        #endregion
        #region IModelPropertyInfoMetadataView Members

        /// <summary>
        /// Gets the associated model type name.
        /// </summary>
        public string ModelType { get; private set; }

        #endregion
    }
}
