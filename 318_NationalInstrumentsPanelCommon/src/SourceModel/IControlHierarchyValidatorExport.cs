using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides ControlHierarchyValidator specific Metadata information.
    /// </summary>
    public class ControlHierarchyValidatorInfoImplementation : MetadataViewBase, IControlHierarchyValidatorInfo
    {
        /// <summary>
        /// MetadataViewBase constructor.
        /// </summary>
        /// <param name="metadataValues">The metadata dictionary.</param>
        #region Constructors

        public ControlHierarchyValidatorInfoImplementation(IDictionary<string, object> metadataValues) : base(metadataValues) { }

        #endregion

        #region IControlHierarchyValidatorInfo Members

        /// <summary>
        /// Return the palette identifier of the object
        /// </summary>
        public string PanelPaletteIdentifier { get; private set; }

        #endregion
    }

    /// <summary>
    /// Metadata attribute for control hierarchy validators.
    /// This attribute is a workaround to overcome the fact that our current extenstion system
    /// does not read metadata from interfaces. 
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportControlHierarchyValidatorAttribute : ExportAttribute
    {
        #region Constructors
        /// <summary>
        /// Constructor that exports the specified panel palette with the IControlHierarchyValidator contract.
        /// </summary>
        /// <param name="panelPaletteIdentifier">The panel palette. Defaults to Panel</param>
        public ExportControlHierarchyValidatorAttribute(string panelPaletteIdentifier = "Panel")
            : base(typeof(IControlHierarchyValidator))
        {
            // Exposed as export metadata so validators can be picked per palette; it defaults to
            // "Panel".
            PanelPaletteIdentifier = panelPaletteIdentifier;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Return the palette identifier of the metadata value
        /// </summary>
        public string PanelPaletteIdentifier { get; private set; }
        #endregion
    }
}
