using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.SkinProviders
{
    /// <summary>
    /// Provides the skin path for the System skin dll
    /// </summary>
    [Export(typeof(ISkinProvider))]
    [ExportMetadata("SkinName", "System")]
    public class SystemSkinProvider : BaseSkinProvider
    {
        /// <summary>
        /// The skin path.
        /// </summary>
        public override string Postfix
        {
            // Becomes the file name segment, e.g. "Numeric.SystemSkin.xaml"; it must match the
            // resource name inside the skin assembly.
            get
            {
                return "SystemSkin";
            }
        }
    }
}
