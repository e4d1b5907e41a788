/*
 * Registers, through composition export attributes, a content provider for the OPackage
 * distribution output type, whose display name comes from a localized string resource; beyond the
 * base provider it only supplies the keyword it binds to.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:OPackage", null, typeof(LocalizedStrings), "OPackageDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:OPackage")]
    [PartMetadata("ExportIdentifier", "{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}")]
    internal sealed class OPackageDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider, IDistributionOutputTypeContentProvider
    {
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // Yields one keyword, the same string the export and BindsToKeyword attributes use.
            get { return new BindingKeyword("DistributionOutputType:OPackage").ToEnumerable(); }
        }
    }
}
