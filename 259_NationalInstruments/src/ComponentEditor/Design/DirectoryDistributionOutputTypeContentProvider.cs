using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    ///  A class that represents a provider for "Directory" type distribution outputs.
    /// </summary>
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:Directory", "Distribution:Directory", typeof(LocalizedStrings),
        nameof(LocalizedStrings.DirectoryDistributionOutputType_DisplayName))]
    [BindsToKeyword("DistributionOutputType:Directory")]
    [PartMetadata("LicenseIdentifier", new[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}" })]
    [PartMetadata("ExportIdentifier", "{2F0323A6-F06C-453A-B351-E358BE8811E1}")]
    public sealed class DirectoryDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider
    {
        /// <inheritdoc cref="IDistributionOutputTypeContentProvider" />
        public override IEnumerable<BindingKeyword> BindingKeywords => new BindingKeyword("DistributionOutputType:Directory").ToEnumerable();
    }
}
