using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides ControlFactory specific Metadata information.
    /// </summary>
    public class ControlFactoryInfoImplementation : MetadataViewBase, IControlFactoryInfo
    {
        /// <summary>
        /// MetadataViewBase constructor.
        /// </summary>
        /// <param name="metadataValues">The metadata dictionary.</param>
        #region Constructors

        public ControlFactoryInfoImplementation(IDictionary<string, object> metadataValues) : base(metadataValues) { }

        #endregion

        #region IControlFactoryInfo Members

        /// <summary>
        /// Gets the value of the PanelPaletteIdentifier.
        /// </summary>
        public string PanelPaletteIdentifier { get; private set; }

        /// <summary>
        /// Gets the value of the Weight.
        /// </summary>
        public double Weight { get; private set; }

        #endregion
    }

    /// <summary>
    /// Exports an IControlFactory.
    /// 
    /// This is stable API, meaning it cannot be removed nor have a function signature that changes
    /// after a major release.
    /// </summary>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportControlFactoryAttribute : ExportAttribute
    {
        #region Constructors
        /// <summary>
        /// Constructor that exports the specified panel palette of IControlFactory.
        /// </summary>
        /// <param name="panelPaletteIdentifier">The panel palette for this control factory.</param>
        /// <param name="weight">The weight for the control factory</param>
        public ExportControlFactoryAttribute(string panelPaletteIdentifier = "Panel", double weight = .5)
            : base(typeof(IControlFactory))
        {
            // MEF reads these property values as export metadata, keyed by property name; the
            // metadata view exposes them through matching property names.
            PanelPaletteIdentifier = panelPaletteIdentifier;
            // Without an argument the weight is 0.5 and the palette identifier is "Panel".
            Weight = weight;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the panel palette identifier for this control factory.
        /// </summary>
        public string PanelPaletteIdentifier { get; private set; }

        /// <summary>
        /// Gets the weight for this control factory.
        /// </summary>
        public double Weight { get; private set; }
        #endregion
    }
}
