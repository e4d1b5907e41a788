using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides the content for the directory distribution output type.
    /// </summary>
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:Directory", "Distribution:Directory", typeof(LocalizedStrings), "DirectoryDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:Directory")]
    [PartMetadata("LicenseIdentifier", new string[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}" })]
    [PartMetadata("ExportIdentifier", "{2F0323A6-F06C-453A-B351-E358BE8811E1}")]
    public sealed class DirectoryDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider, IDistributionOutputTypeContentProvider
    {
        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> BindingKeywords =>
            EnumerableHelper.ToEnumerable(new BindingKeyword("DistributionOutputType:Directory"));
    }
}
