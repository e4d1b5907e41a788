using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Provides rcx streams from embedded resource</summary>
    [Export(typeof(IRcxProvider))]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [UdrNamespaceAttribute("XmlDomReference")]
    public class RcxProvider : IRcxProvider
    {
        /// <summary>Loads rcx files from embedded resource streams</summary>
        /// <returns>an enumerable of rcx streams</returns>
        public IEnumerable<System.IO.Stream> LoadRcxStreams()
        {
            // This yields exactly one stream. GetManifestResourceStream returns null when no
            // embedded resource has this exact name, and the caller owns any stream returned.
            yield return this.GetType().Assembly.GetManifestResourceStream("NationalInstruments.LabVIEW.VI.XmlDomReference.DOMUserDefRef.rcx");
        }

        /// <summary>Gets the relative path of the resource folder.</summary>
        public string RelativePathToResources
        {
            get { return string.Empty; }
        }
    }
}
