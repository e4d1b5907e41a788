using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.SkinProviders
{
    /// <summary>
    /// Provides the application with the ability to load the Chrome skin
    /// </summary>
    [Export(typeof(ISkinProvider))]
    [ExportMetadata("SkinName", "Chrome")]
    public class ChromeSkinProvider : BaseSkinProvider
    {
        /// <summary>
        /// The skin path.
        /// </summary>
        public override string Postfix
        {
            // Becomes the file name segment, e.g. "Numeric.ChromeSkin.xaml"; it must match the
            // resource name inside the skin assembly.
            get
            {
                return "ChromeSkin";
            }
        }
    }
}
