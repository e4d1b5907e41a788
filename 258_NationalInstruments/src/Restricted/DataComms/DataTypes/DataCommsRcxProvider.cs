/*
 * Supplies the DataComms resource streams to the composition container as a shared IRcxProvider.
 * LoadRcxStreams is lazy. It produces the embedded base resource first. When code readiness is
 * above None it adds a second embedded resource. Then it produces every .rcx file found under the
 * plugin descriptors folder, one at a time as the caller enumerates.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.SourceModel;

using DataCommsConstants = NationalInstruments.Restricted.DataComms.VI.Dfir.DataCommsConstants;
using DataCommsRuntimePluginManager = NationalInstruments.Restricted.DataComms.Compiler.RuntimePluginManagerWrapper;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    [UdrNamespace("DataComms")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [Export(typeof(IRcxProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataCommsRcxProvider : IRcxProvider
    {
        public IEnumerable<Stream> LoadRcxStreams()
        {
            // This is read when enumeration starts, not when LoadRcxStreams is called, because the
            // method is an iterator.
            CodeReadiness readiness = CodeReadinessSupport.ReadinessLevel;
            if (readiness == CodeReadiness.None)
            {
                yield return GetType().Assembly.GetManifestResourceStream(DataCommsConstants.RcxDirectoryPath + ".DataComms.rcx");

                foreach (Stream stream in GetPluginDefinedRcxFiles())
                {
                    yield return stream;
                }
            }
            else
            {
                // Any readiness other than None gets DataCommsNext.rcx after DataComms.rcx; in
                // both branches the plugin files come last.
                yield return GetType().Assembly.GetManifestResourceStream(DataCommsConstants.RcxDirectoryPath + ".DataComms.rcx");
                yield return GetType().Assembly.GetManifestResourceStream(DataCommsConstants.RcxDirectoryPath + ".DataCommsNext.rcx");

                foreach (Stream stream in GetPluginDefinedRcxFiles())
                {
                    yield return stream;
                }
            }
        }

        public string RelativePathToResources
        {
            get
            {
                return DataCommsConstants.RcxProviderRelativePathToResources;
            }
        }

        /// <summary>
        /// Yields nothing when the folder is missing; otherwise opens each .rcx file in it and in
        /// all its subfolders, read-only with read sharing. The streams are not disposed here, so
        /// the consumer must close them.
        /// </summary>
        private IEnumerable<Stream> GetPluginDefinedRcxFiles()
        {
            if (LongPathDirectory.Exists(DataCommsRuntimePluginManager.PluginDescriptorsFolderAbsolutePath))
            {
                foreach (string file in LongPathDirectory.EnumerateFiles(DataCommsRuntimePluginManager.PluginDescriptorsFolderAbsolutePath, "*.rcx", SearchOption.AllDirectories))
                {
                    yield return LongPathFile.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
            }
        }
    }
}
