using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.SkinProviders
{
    /// <summary>
    /// Skin Provider support for WebGlossy loading
    /// </summary>
    [Export(typeof(ISkinProvider))]
    [ExportMetadata("SkinName", "WebGlossy")]
    public class WebGlossySkinProvider : BaseSkinProvider
    {
        /// <summary>
        /// The skin path.
        /// </summary>
        public override string Postfix
        {
            // Becomes the file name segment, e.g. "Numeric.WebGlossySkin.xaml"; it must match the
            // resource name inside the skin assembly.
            get
            {
                return "WebGlossySkin";
            }
        }
    }
}
