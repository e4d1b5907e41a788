/*
 * Supplies the embedded ni.iovar.rcx resource as a shared IRcxProvider under the "Variable" UDR
 * namespace, but only while the IO variable feature toggle is on.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.FeatureToggles;

using DataCommsConstants = NationalInstruments.Restricted.DataComms.VI.Dfir.DataCommsConstants;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    [UdrNamespace("Variable")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [Export(typeof(IRcxProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SharedIOVariableRcxProvider : IRcxProvider
    {
        public IEnumerable<Stream> LoadRcxStreams()
        {
            // Checked when enumeration begins, not at call time; with the toggle off the sequence
            // is empty rather than null.
            if (DataCommsFeatureToggles.IsEnableIOVariableEnabled)
            {
                yield return GetType().Assembly.GetManifestResourceStream(DataCommsConstants.RcxDirectoryPath + ".ni.iovar.rcx");
            }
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
