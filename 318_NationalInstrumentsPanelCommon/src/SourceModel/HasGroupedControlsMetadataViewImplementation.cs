using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// HasGroupedControlsMetadataViewImplementation.
    /// </summary>
    public class HasGroupedControlsMetadataViewImplementation : MetadataViewBase, IHasGroupedControlsMetadataView
    {
        /// <summary>
        /// HasGroupedControlsMetadataViewImplementation.
        /// </summary>
        /// <param name="metadataValues">metadataValues.</param>
        #region Constructors

        public HasGroupedControlsMetadataViewImplementation(IDictionary<string, object> metadataValues) : base(metadataValues) { }

        #endregion

        #region IHasGroupedControlsMetadataView Members

        /// <summary>
        /// Gets the associated model type name.
        /// </summary>
        public string ModelType { get; private set; }

        #endregion
    }
}
