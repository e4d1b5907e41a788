using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.SkinProviders
{
    /// <summary>
    /// Skin Provider support for Scuba loading
    /// </summary>
    [Export(typeof(ISkinProvider))]
    [ExportMetadata("SkinName", "Scuba")]
    public class ScubaSkinProvider : BaseSkinProvider
    {
        /// <summary>
        /// The skin path.
        /// </summary>
        public override string Postfix
        {
            // Becomes the file name segment, e.g. "Numeric.ScubaSkin.xaml"; it must match the
            // resource name inside the skin assembly.
            get
            {
                return "ScubaSkin";
            }
        }
    }
}
