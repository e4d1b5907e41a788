using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// GroupedControlMetadataViewImplementation.
    /// </summary>
    public class GroupedControlMetadataViewImplementation : MetadataViewBase, IGroupedControlMetadataView
    {
        /// <summary>
        /// GroupedControlMetadataViewImplementation.
        /// </summary>
        /// <param name="metadataValues">metadataValues.</param>
        #region Constructors

        public GroupedControlMetadataViewImplementation(IDictionary<string, object> metadataValues) : base(metadataValues) { }

        #endregion

        #region IGroupedControlMetadataView Members

        /// <summary>
        /// Gets the associated model type name.
        /// </summary>
        public string ModelType { get; private set; }

        #endregion
    }
}
