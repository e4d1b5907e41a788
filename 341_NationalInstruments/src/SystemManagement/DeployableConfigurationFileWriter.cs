/*
 * Writes hardware configuration exports for a set of system model contents and non-project
 * hardware items. With no non-project items the result is a single XML file. Otherwise that XML is
 * written under a "_staged" name, the non-project provider exports its own file beside the target,
 * both are packed into a zip at the target path, and the two intermediate files are deleted. The
 * staging entry point runs all of this inside a temporary directory and copies the finished file
 * out. The composition host is the only shared state; it supplies the deployment manager, the
 * non-project provider and background scheduling.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Class responsible for writing configuration export files that can be run
    /// through NIESi.
    /// </summary>
    internal sealed class DeployableConfigurationFileWriter
    {
        internal const string ImportInstallerPackageName = "ni-hardware-configuration-importer";
        /// <summary>
        /// Keeps the XML from taking the target path that the zip will use. MakeZipEntryName strips
        /// it again, so "hw.zip_staged" becomes an entry named "hw.zip".
        /// </summary>
        private const string StagingFileSuffix = "_staged";

        private readonly ICompositionHost _host;

        public DeployableConfigurationFileWriter(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Write to file with staging by writing configuration export 
        /// to a temporary directory (using TempDirectoryPath) first then copy it to the
        /// desired location.
        /// </summary>
        /// <param name="filePath">The file path to write the configuration file to</param>
        /// <param name="systemModelContents">A collection of system model content</param>
        /// <param name="nonProjectItems">A collection of nonProject hardware items</param>
        public async Task WriteConfigurationFileUsingStagingDirectoryAsync(string filePath,
            IEnumerable<ISystemModelContent> systemModelContents, IEnumerable<NonProjectHardwareItemInfo> nonProjectItems)
        {
            string configurationFileName = LongPath.GetFileName(filePath);
            // The directory is named after the file, for example "hw.zip" gives
            // "<temp>/hw.zip_staging/hw.zip".
            string tempStagingDirectory = LongPath.Combine(
                TempFileManagement.TempDirectoryPath,
                configurationFileName + "_staging");
            LongPathDirectory.CreateDirectory(tempStagingDirectory);
            string stagingFilePath = LongPath.Combine(tempStagingDirectory, configurationFileName);

            try
            {
                await WriteConfigurationFileAsync(stagingFilePath, systemModelContents, nonProjectItems);
                // The zip step opens its file with CreateNew, so building into the fresh staging
                // directory and copying with overwrite lets an existing target be replaced.
                LongPathFile.Copy(stagingFilePath, filePath, true);
            }
            finally
            {
                // Runs on success or failure; recursive because the directory can still hold
                // intermediate files when an earlier step threw.
                LongPathDirectory.Delete(tempStagingDirectory, recursive: true);
            }
        }

        /// <summary>
        /// Writes the given system model content to the specified location as a .zip
        /// file containing multiple configuration export files (one for NISysCfg, one for NI-ScriptingAPI).
        /// </summary>
        public async Task WriteConfigurationFileAsync(string filePath, IEnumerable<ISystemModelContent> systemModelContents,
            IEnumerable<NonProjectHardwareItemInfo> nonProjectItems)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(filePath, nameof(filePath));
            Verifier.VerifyArgumentIsNotNull(systemModelContents, nameof(systemModelContents));

            // Chooses between the plain XML output and the combined zip output.
            bool haveMaxData = nonProjectItems.Any();
            string systemModelConfigurationFilePath = filePath;
            if (haveMaxData)
            {
                systemModelConfigurationFilePath += StagingFileSuffix;
            }

            await WriteSystemModelConfigurationFileAsync(systemModelConfigurationFilePath,
                systemModelContents, nonProjectItems);

            if (haveMaxData)
            {
                // Throws InvalidOperationException when no provider is exported or its install
                // check fails.
                IDistributableNonProjectHardwareItemProvider nonProjectHardwareProvider = GetNonProjectHardwareProvider();

                string fileNameWithoutExtension = LongPath.GetFileNameWithoutExtension(filePath);
                // The device file takes the target's directory and base name with the provider's
                // extension: "C:\out\hw.zip" gives "C:\out\hw" plus that extension.
                string maxConfigurationFilePath = LongPath.Combine(LongPath.GetDirectoryName(filePath),
                    fileNameWithoutExtension + nonProjectHardwareProvider.ExportFileExtension);

                await WriteNonProjectConfigurationFileCoreAsync(maxConfigurationFilePath, nonProjectItems, nonProjectHardwareProvider);
                // The zip is opened with CreateNew, so this fails if filePath already exists; the
                // staged and device files are deleted once the zip is written.
                await WriteCombinedConfigurationFileAsync(filePath,
                    systemModelConfigurationFilePath, maxConfigurationFilePath);
                // Reached only after the zip is written, so a failed combine leaves both
                // intermediates on disk.
                LongPathFile.Delete(systemModelConfigurationFilePath);
                LongPathFile.Delete(maxConfigurationFilePath);
            }
        }

        private async Task WriteCombinedConfigurationFileAsync(string filePath, params string[] contentFilePaths)
        {
            // Moves the rest of the method off the calling context before the blocking file reads
            // and writes.
            await ActivityHelpers.ContinueOnBackground(_host,
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                "Combine configuration export files into .zip");

            // leaveOpen is false, so disposing the archive also closes the file stream.
            using (Stream fileStream = LongPathFile.Open(filePath, FileMode.CreateNew, FileAccess.Write))
            using (var zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Create, false, Encoding.UTF8))
            {
                foreach (string contentFilePath in contentFilePaths)
                {
                    // Entries follow the argument order, here the XML first and then the device
                    // file; each file is read fully into memory and written as one entry.
                    using (var entryStream = zipArchive.CreateEntry(MakeZipEntryName(contentFilePath)).Open())
                    {
                        byte[] entryContents = LongPathFile.ReadAllBytes(contentFilePath);
                        entryStream.Write(entryContents, 0, entryContents.Length);
                    }
                }
            }
        }

        private string MakeZipEntryName(string contentFilePath)
        {
            string fileName = LongPath.GetFileName(contentFilePath);

            if (fileName.EndsWith(StagingFileSuffix))
            {
                fileName = fileName.Substring(0, fileName.Length - StagingFileSuffix.Length);
            }

            return fileName;
        }

        /// <summary>
        /// Writes the given system model content to the specified location.
        /// </summary>
        public async Task WriteSystemModelConfigurationFileAsync(string filePath, IEnumerable<ISystemModelContent> contents,
            IEnumerable<NonProjectHardwareItemInfo> nonProjectItems)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(filePath, nameof(filePath));
            Verifier.VerifyArgumentIsNotNull(contents, nameof(contents));

            // Resolved before the output file is created.
            IDeploymentManager deploymentManager = GetDeploymentManager();

            using (XmlWriter writer = CreateXmlWriter(filePath))
            {
                // The root element and its version attribute are written even when both inputs are
                // empty, giving a file with only the root.
                writer.WriteStartElement("NISystemDesignerHardwareConfiguration");
                writer.WriteAttributeString("Version", "1");

                if (contents.Any())
                {
                    // The deployment manager writes its export into the same writer, nested inside
                    // the root element.
                    await deploymentManager.ExportHardwareConfigurationAsync(contents, writer,
                        CancellationToken.None);
                }

                if (nonProjectItems.Any())
                {
                    // Non-project items follow the hardware export as a separate element inside
                    // the root.
                    WriteNonProjectHardwareItems(nonProjectItems, writer);
                }

                writer.WriteEndElement(); // NISystemDesignerHardwareConfiguration
            }
        }

        private void WriteNonProjectHardwareItems(IEnumerable<NonProjectHardwareItemInfo> nonProjectItems, XmlWriter writer)
        {
            writer.WriteStartElement("MaxItems");

            foreach (NonProjectHardwareItemInfo item in nonProjectItems)
            {
                writer.WriteStartElement("MaxItem");
                // Formatted with the "B" specifier and invariant culture, so the attribute text
                // does not depend on the machine's culture; the item name becomes the element
                // text.
                writer.WriteAttributeString("ItemType", item.ItemType.ToString("B", CultureInfo.InvariantCulture));
                writer.WriteString(item.Name);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private IDeploymentManager GetDeploymentManager()
        {
            return _host.GetSharedExportedValue<IDeploymentManager>();
        }

        private XmlWriter CreateXmlWriter(string filePath)
        {
            var settings = new XmlWriterSettings
            {
                CloseOutput = true,
                Encoding = Encoding.UTF8,
                Indent = true,
                IndentChars = "  ",
                NewLineChars = Environment.NewLine,
            };

            // CloseOutput is set, so disposing the returned writer also closes the stream created
            // here.
            return XmlWriter.Create(LongPathFile.Create(filePath), settings);
        }

        /// <summary>
        /// Writes a configuration file containing only non-project hardware configurations to the specified location.
        /// This service must be run in an STA thread.
        /// </summary>
        /// <param name="filePath">Output file path.</param>
        /// <param name="items">No-project hardware item info.</param>
        /// <exception cref="InvalidOperationException">
        /// Thrown if NI MAX is not installed.
        /// </exception>
        public Task WriteNonProjectConfigurationFileAsync(string filePath,
            IEnumerable<NonProjectHardwareItemInfo> items)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(filePath, nameof(filePath));
            // Empty input is rejected here, while WriteConfigurationFileAsync treats an empty item
            // set as "write XML only".
            Verifier.VerifyArgumentIsNotNullOrEmpty(items, nameof(items));

            IDistributableNonProjectHardwareItemProvider nonProjectHardwareProvider = GetNonProjectHardwareProvider();

            return WriteNonProjectConfigurationFileCoreAsync(filePath, items, nonProjectHardwareProvider);
        }

        private IDistributableNonProjectHardwareItemProvider GetNonProjectHardwareProvider()
        {
            // Resolved with OrDefault so a missing provider gets the same exception as a failed
            // install check.
            var nonProjectHardwareProvider = _host.GetSharedExportedValueOrDefault<IDistributableNonProjectHardwareItemProvider>();

            if (nonProjectHardwareProvider == null || !nonProjectHardwareProvider.IsNiMaxInstalled)
            {
                throw new InvalidOperationException("NI MAX is not installed.");
            }

            return nonProjectHardwareProvider;
        }

        private async Task WriteNonProjectConfigurationFileCoreAsync(string filePath,
            IEnumerable<NonProjectHardwareItemInfo> items, IDistributableNonProjectHardwareItemProvider nonProjectHardwareProvider)
        {
            // Moves the export off the calling context before calling the provider.
            await ActivityHelpers.ContinueOnBackground(_host,
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                "Trigger non-project export");

            // The provider writes to a path of its choosing; that file is copied over the target
            // with overwrite and then deleted.
            string tempFilePath = await nonProjectHardwareProvider.ExportItemsToFileAsync(items);

            LongPathFile.Copy(tempFilePath, filePath, true);
            LongPathFile.Delete(tempFilePath);
        }
    }
}
