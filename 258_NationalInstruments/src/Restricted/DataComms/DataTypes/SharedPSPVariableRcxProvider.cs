/*
 * Supplies the embedded ni.pspvar.rcx resource as a shared IRcxProvider under the "Variable" UDR
 * namespace, the same namespace as the IO variable provider. No feature toggle gates it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.SourceModel;

using DataCommsConstants = NationalInstruments.Restricted.DataComms.VI.Dfir.DataCommsConstants;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    [UdrNamespace("Variable")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [Export(typeof(IRcxProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SharedPSPVariableRcxProvider : IRcxProvider
    {
        public IEnumerable<Stream> LoadRcxStreams()
        {
            // The stream is opened lazily on enumeration and is left for the caller to dispose.
            yield return GetType().Assembly.GetManifestResourceStream(DataCommsConstants.RcxDirectoryPath + ".ni.pspvar.rcx");
        }

        public string RelativePathToResources
        {
            get
            {
                return DataCommsConstants.RcxProviderRelativePathToResources;
            }
        }
    }
}
