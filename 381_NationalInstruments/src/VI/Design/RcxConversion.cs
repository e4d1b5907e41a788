/*
 * Turns one or more .rcx streams into a new udr source file in the active project. The provider
 * and path entry points each prepare their streams and an optional front panel palette, and both
 * finish in the private stream overload. That overload creates a project and a target when none
 * exist, creates the file and parses the streams inside one transaction, then saves all documents.
 * Streams opened from a path are owned by the path overload, which disposes them once the
 * conversion has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Task = System.Threading.Tasks.Task;

namespace NationalInstruments.VI.Design
{
    public static class RcxConversion
    {
        public static Task<ILockedSourceFile> ConvertRcxProvider(ICompositionHost host, Lazy<IRcxProvider, IRcxProviderInfo> rcxProviderExport)
        {
            // The namespace and the literal suffix are joined with no separator: a namespace "Foo"
            // gives "FooUdrFieldControlsPaletteIdentifier", which is looked up under the "Panel"
            // palette.
            string paletteId = rcxProviderExport.Metadata.UdrNamespace + "UdrFieldControlsPaletteIdentifier";
            var fieldControlsPaletteKey = new PaletteKey("Panel", paletteId.ToEnumerable(), null);
            var fieldControlsPalette = host.GetSharedExportedValue<PaletteController>().GetPalette(fieldControlsPaletteKey);
            // The document is named after the provider's namespace plus ".udr", and true is passed
            // so the udr namespace follows the file name.
            return ConvertRcx(host, new QualifiedName(rcxProviderExport.Metadata.UdrNamespace + ".udr"), rcxProviderExport.Value.LoadRcxStreams(), fieldControlsPalette, true);
        }

        /// <summary>
        /// Converts Rcx to udr.
        /// This helper makes a best attempt to create a project and target if they don't exist.
        /// </summary>
        /// <param name="rcxPath">rxc file or folder</param>
        /// <param name="frontPanelPalettePath">front panel palette file path, may be null</param>
        public static Task<ILockedSourceFile> ConvertRcx(ICompositionHost host, QualifiedName newDocumentName, string rcxPath, string frontPanelPalettePath)
        {
            // This overload always passes false, so the namespace does not track the file name.
            return ConvertRcx(host, newDocumentName, rcxPath, frontPanelPalettePath, false);
        }

        /// <summary>
        /// Converts Rcx to udr.
        /// This helper makes a best attempt to create a project and target if they don't exist.
        /// </summary>
        /// <param name="rcxPath">rxc file or folder</param>
        /// <param name="frontPanelPalettePath">front panel palette file path, may be null</param>
        public static async Task<ILockedSourceFile> ConvertRcx(ICompositionHost host, QualifiedName newDocumentName, string rcxPath, string frontPanelPalettePath, bool udrNamespaceTracksFileName)
        {
            // The palette stays null when the path is empty or the file does not exist, and null
            // is what the parser then receives.
            Palette frontPanelPalette = null;
            if (!string.IsNullOrEmpty(frontPanelPalettePath) && LongPathFile.Exists(frontPanelPalettePath))
            {
                // Built with no parent, keywords or loaders, so its content comes only from the
                // XML read below; the file is closed as soon as the XML is added.
                frontPanelPalette = Palette.Create(null, "udr front panel elements", Enumerable.Empty<BindingKeyword>(), Enumerable.Empty<IPaletteLoader>(), host);
                using (var frontPanelPaletteFile = LongPathFile.Open(frontPanelPalettePath, FileMode.Open, FileAccess.Read))
                {
                    frontPanelPalette.AddPaletteXml(frontPanelPaletteFile);
                }   
            }
            // Every stream is opened here before any is read; if one open fails, the ones already
            // opened are disposed.
            var rcxStreams = new List<Stream>();
            try
            {
                foreach (var p in GetRcxFilePathsFromFileOrDirectory(rcxPath))
                {
                    rcxStreams.Add(LongPathFile.Open(p, FileMode.Open, FileAccess.Read));
                }
            }
            catch
            {
                rcxStreams.ForEach(s => s.Dispose());
                throw;
            }
            // A missing path, or a folder that holds no .rcx files, produces zero streams and ends
            // here.
            if (rcxStreams.Count == 0)
            {
                throw new ArgumentException("bad rcx path");
            }

            // The call is awaited inside the try so the streams are disposed only after conversion
            // completes, on success and on failure alike.
            try
            {
                return await ConvertRcx(host, newDocumentName, rcxStreams, frontPanelPalette, udrNamespaceTracksFileName);
            }
            finally
            {
                rcxStreams.ForEach(s => s.Dispose());
            }
        }

        /// <summary>
        /// The directory test comes first, so a folder yields its files matching *.rcx. A file path
        /// yields itself, and any other path yields nothing. Paths are produced lazily as the
        /// caller's loop asks for them.
        /// </summary>
        private static IEnumerable<string> GetRcxFilePathsFromFileOrDirectory(string rcxPath)
        {
            if (LongPathDirectory.Exists(rcxPath))
            {
                foreach (var path in LongPathDirectory.GetFiles(rcxPath, "*.rcx"))
                {
                    yield return path;
                }
            }
            else if (LongPathFile.Exists(rcxPath))
            {
                yield return rcxPath;
            }
        }

        private static async Task<ILockedSourceFile> ConvertRcx(ICompositionHost host, QualifiedName newDocumentName, IEnumerable<Stream> rcxStreams, Palette frontPanelPalette, bool udrNamespaceTracksFileName)
        {
            ILockedSourceFile lockedSourceFile = null;
            IDocumentManager documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // A default project means nothing is open yet, so a new one is created before a file
            // can be added.
            if (documentManager.ActiveProject.IsDefault)
            {
                await documentManager.NewProjectAsync(ProjectCreateInfo.Default);
            }

            var project = documentManager.ActiveProject;
            // The new file is created on the active target envoy, so a null target is replaced
            // with a default one first.
            if (project.ActiveTarget.IsNullTarget())
            {
                project.CreateDefaultTarget();
            }

            try
            {
                // Creating the file and parsing into it share one transaction; if either throws,
                // the transaction is disposed without Commit.
                using (var transaction = project.TransactionManager.BeginTransaction("Add new UDR"))
                {
                    lockedSourceFile = project.CreateNewFile(project.ActiveTargetEnvoy, UdrDefinition.ModelDefinitionBindingKeyword, newDocumentName);
                    // First throws when the envoy offers no parser service; the catch below then
                    // disposes the newly created file.
                    lockedSourceFile.Envoy.QueryService<IRcxParserService>().First().ParseUdrDefinition(rcxStreams, frontPanelPalette, udrNamespaceTracksFileName);
                    
                    transaction.Commit();
                }

                // Saving runs after the transaction has committed, outside it; on success the
                // caller owns the returned locked file.
                await documentManager.SaveAllAsync(true);
                return lockedSourceFile;
            }
            catch (Exception)
            {
                // The file is still null if creation itself failed; otherwise it is released
                // before the exception is rethrown.
                lockedSourceFile?.Dispose();
                
                throw;
            }
        }       
    }
}
