using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.SkinProviders
{
    /// <summary>
    /// Provides the skin path that will load the Flat skin
    /// </summary>
    [Export(typeof(ISkinProvider))]
    [ExportMetadata("SkinName", "Flat")]
    public class FlatSkinProvider : BaseSkinProvider
    {
        /// <summary>
        /// The skin path.
        /// </summary>
        public override string Postfix
        {
            // Becomes the file name segment, e.g. "Numeric.FlatSkin.xaml"; it must match the
            // resource name inside the skin assembly.
            get
            {
                return "FlatSkin";
            }
        }
    }
}
