using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition.ReflectionModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A class that provides methods to convert RCX to UDR.
    /// </summary>
    public static class RcxConversion
    {
        /// <summary>
        /// The .rcx file extension.
        /// </summary>
        public const string RcxFileExtension = ".rcx";

        /// <summary>
        /// Converts the RCX file to UDR.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="rcxProviderExport">
        /// Bridges the RCX file, UDR namespace (in the exportMetadata) and other provided UDR targets (ExtraProvidedTargets) to create <see cref="ITarget"/>s that are provided by the UDR.
        /// This same (lazy) export object is also accessible for each <see cref="ITarget"/> that is returned by <see cref="IRcxProvider.GetTargets"/>.
        /// </param>
        /// <returns>A task containing the <see cref="ILockedSourceFile"/>.</returns>
        public static Task<ILockedSourceFile> ConvertRcxProviderAsync(ICompositionHost host, Lazy<IRcxProvider, IRcxProviderInfo> rcxProviderExport)
        {
            // Takes at most one namespace: none gives null, and more than one makes
            // SingleOrDefault throw.
            string udrNamespace = rcxProviderExport.Metadata.UdrNamespace.ToSafeEnumerable().SingleOrDefault();
            // The palette key is built from the namespace plus a fixed suffix, so a namespace
            // "Foo" looks up "FooUdrFieldControlsPaletteIdentifier" in the Panel palettes.
            string rcxPaletteIdentifier = udrNamespace + "UdrFieldControlsPaletteIdentifier";
            PaletteKey key = new PaletteKey("Panel", rcxPaletteIdentifier.ToEnumerable());
            Palette palette = host.GetSharedExportedValue<NationalInstruments.Core.PaletteController>().GetPalette(key);
            // The output document is named after the namespace, so "Foo" becomes "Foo.udr".
            return ConvertRcxAsync(host, new QualifiedName($"{udrNamespace}.udr"), rcxProviderExport.Value.LoadRcxStreams(), palette);
        }

        /// <summary>
        /// Converts the RCX file to UDR.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="newDocumentName">The new UDR file name.</param>
        /// <param name="rcxPaths">The path to folder containing the Rcx files.</param>
        /// <param name="frontPanelPalettePaths">A list of paths to palette files to use for UDR custom controls.</param>
        /// <returns>A task containing the <see cref="ILockedSourceFile"/>.</returns>
        public static async Task<ILockedSourceFile> ConvertRcxAsync(ICompositionHost host, QualifiedName newDocumentName, IEnumerable<string> rcxPaths, IEnumerable<string> frontPanelPalettePaths)
        {
            Palette palette = null;

            // With no palette paths the conversion gets a null palette rather than an empty one.
            if (frontPanelPalettePaths != null)
            {
                palette = Palette.Create(
                    null,
                    "udr front panel elements",
                    Enumerable.Empty<BindingKeyword>(),
                    Enumerable.Empty<IPaletteLoader>(),
                    host);

                foreach (var customControlsPalettePath in frontPanelPalettePaths)
                {
                    // Missing palette files are skipped silently; each existing one is merged into
                    // the same palette in list order.
                    if (LongPathFile.Exists(customControlsPalettePath))
                    {
                        using (var paletteStream = LongPathFile.Open(customControlsPalettePath, FileMode.Open, FileAccess.Read))
                        {
                            palette.AddPaletteXml(paletteStream);
                        }
                    }
                }
            }

            // All streams are opened up front; a missing or unreadable file throws here, and
            // streams opened before it are closed before the exception is rethrown.
            var rcxStreams = new List<Stream>();
            try
            {
                foreach (var p in rcxPaths)
                {
                    rcxStreams.Add(LongPathFile.Open(p, FileMode.Open, FileAccess.Read));
                }
            }
            catch
            {
                rcxStreams.ForEach(s => s.Dispose());
                throw;
            }

            // An empty path list is rejected before any project or document is created.
            if (rcxStreams.Count == 0)
            {
                throw new System.ArgumentException("bad rcx path");
            }

            try
            {
                // The result is awaited so the streams stay open until the whole conversion has
                // finished reading them.
                return await ConvertRcxAsync(host, newDocumentName, rcxStreams, palette);
            }
            finally
            {
                // Cleanup opened streams.
                rcxStreams.ForEach(s => s.Dispose());
            }
        }

        /// <summary>
        /// Converts the RCX file to UDR.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="newDocumentName">The new UDR file name.</param>
        /// <param name="rcxStreams">The input rcx's stream.</param>
        /// <param name="frontPanelPalette">A palette containing information for UDR custom controls.</param>
        /// <returns>A task containing the <see cref="ILockedSourceFile"/>.</returns>
        private static async Task<ILockedSourceFile> ConvertRcxAsync(ICompositionHost host, QualifiedName newDocumentName, IEnumerable<Stream> rcxStreams, Palette frontPanelPalette)
        {
            // Any exception after this point leaves a project or default target that may already
            // have been created.
            var docMgr = host.GetSharedExportedValue<IDocumentManager>();

            // Create a project if there is not one currently opened.
            if (docMgr.ActiveProject.IsDefault)
            {
                await docMgr.NewProjectAsync(ProjectCreateInfo.Default);
            }

            var project = docMgr.ActiveProject;

            // Create a default target if the project doesnt have any target.
            if (project.ActiveTarget.IsNullTarget())
            {
                project.CreateDefaultTarget();
            }

            ILockedSourceFile document = null;
            try
            {
                // File creation and loading share one transaction; if loading throws, the
                // transaction is disposed without Commit.
                using (var transaction = project.TransactionManager.BeginTransaction("Add new UDR"))
                {
                    document = project.CreateNewFile(project.ActiveTargetEnvoy, UdrDefinition.ModelDefinitionTypeKeyword, newDocumentName);
                    // Expects exactly one UDR referenced file service on the new document; First
                    // throws if none is present.
                    document.Envoy.QueryService<IReferencedFileService>().OfType<UdrDefinitionReferencedFileService>().First().LoadFromConvertedRcxStreams(rcxStreams, frontPanelPalette);
                    transaction.Commit();
                }

                // Saves every open document, not only the new one.
                await docMgr.SaveAllAsync(true);

                return document;
            }
            catch (Exception)
            {
                ((IDisposable)document)?.Dispose();
                // The partly created document is disposed before the exception is rethrown, so
                // callers never receive it.
                throw;
            }
        }
    }
}
