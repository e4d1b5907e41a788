/*
 * Registers a distribution output type content provider for the OPackage output type, with a
 * localized display name and no second keyword. All behavior comes from
 * DistributionOutputTypeContentProvider; this class only supplies its binding keywords.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides command content for OPackage distribution outputs
    /// </summary>
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:OPackage", null, typeof(LocalizedStrings), "OPackageDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:OPackage")]
    [PartMetadata("ExportIdentifier", "{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}")]
    public sealed class OPackageDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider, IDistributionOutputTypeContentProvider
    {
        /// <inheritdoc/>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // Returns a new one-item sequence on each read, using the same keyword string as the
            // class attributes.
            get { return new BindingKeyword("DistributionOutputType:OPackage").ToEnumerable(); }
        }
    }
}
