/*
 * Registers external files as a document and file type so that project items backed by arbitrary
 * files can be added from a file path or a stream, and supplies an export command and a
 * merge-script service for them. Adding by file or by stream creates an embedded definition
 * reference under the parent element; the stream route pairs the new envoy with a lock that holds
 * nothing. The export command binds a document to the single selected item, shows a save dialog,
 * schedules a copy of the stored file into the chosen file on the host dispatcher, and then closes
 * the document without saving. The merge-script service yields snippet data only for external
 * files stored as .png images that parse as valid snippets.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using Windows = System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using CompompositionHost = NationalInstruments.Composition.ICompositionHost;
using Microsoft.Win32;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.ExternalFileSupport.SourceModel;

namespace NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design
{
    /// <summary>
    /// New file / add existing file type for external files
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportDocumentAndFileType(
        typeof(ExternalFileDocument),
        ExternalFileType.BindingId,               // model definition type
        typeof(ExternalFileDocumentType),               // document type
        "{1}",
        "",
        UserAddableState.DefaultToUserCreatable,
        FileName = ""
    )]
    public sealed class ExternalFileDocumentType : IDocumentType, IFileType
    {
        /// <summary>Gets or sets the composition host the document type lives in.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <inheritdoc cref="IDocumentType.CreateDocument"/>
        public Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is not used; the new document only receives the composition host.
            return new ExternalFileDocument {Host = Host};
        }

        /// <inheritdoc cref="IDocumentType.SelectAlternateEnvoyForDocument"/>
        public Envoy SelectAlternateEnvoyForDocument(Envoy envoy)
        {
            // Returns the given envoy unchanged, so no alternate envoy is ever chosen.
            return envoy;
        }

        /// <inheritdoc cref="IFileType.AddEnvoyForFile"/>
        public Envoy AddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo)
        {
            // Create info built for a stream is rejected here; streams must go through
            // AddEnvoyForStream.
            if (!createInfo.IsForFile)
                throw new ArgumentException(@"createInfo was not created with a file path", "createInfo");

            return parent.AddNewEmbeddedDefinitionReference(createInfo);
        }

        /// <inheritdoc cref="IFileType.AddEnvoyForStream"/>
        public EnvoyAndLoadResult AddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo)
        {
            #pragma warning disable 612
            if (!createInfo.IsForStream)
                throw new ArgumentException(@"createInfo was not created with a stream", "createInfo");

            var newEnvoy = parent.AddNewEmbeddedDefinitionReference(createInfo);
            // The load task is already complete, so callers awaiting the lock continue at once
            // with a lock whose Dispose does nothing.
            return new EnvoyAndLoadResult(newEnvoy, Task.FromResult((ILockedSourceFile) new DummyFileLock(newEnvoy)));
            #pragma warning restore 612
        }

        /// <inheritdoc cref="IFileType.AddNewEnvoy"/>
        public ILockedSourceFile AddNewEnvoy(Element parent, EnvoyCreateInfo createInfo)
        {
            // There is no template nor can this element type be user added.  Files can only be added via file system or
            // add existing file wizard
            return null;
        }

        /// <summary>
        /// A lock which represents and unlocked file
        /// </summary>
        private sealed class DummyFileLock : ILockedSourceFile
        {
            /// <summary>
            /// The lock only records the envoy it was created for.
            /// </summary>
            private readonly Envoy _envoy;

            public DummyFileLock(Envoy envoy)
            {
                _envoy = envoy;
            }

            public Envoy Envoy => _envoy;

            /// <summary>
            /// Left empty because nothing was locked, so there is nothing to release.
            /// </summary>
            public void Dispose()
            {

            }
        }
    }

    /// <summary>
    /// External file document
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(ExternalFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ExternalFileDocument : SourceFileDocument
    {
        /// <summary>
        ///  Command for exporting external files from the project
        /// </summary>
        public static readonly ICommandEx ExportExternalFileCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand(
            OnExportExternalFile, CanExportExternalFile)
        {
            UniqueId = @"NI.DocumentCommands:ExportExternalFile",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.DocumentCommands_ExportDocumentFormat,
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Shell/Images/SaveAs_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Shell/Images/SaveAs_16x16.png"),
            MenuParent = ShellCommands.ExportGroupCommand,
            Weight = 0.01
        };

        /// <inheritdoc cref="SourceFileDocument.CreateDefaultEditControls"/>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // This document is bound only to run the export and is then closed, so it never
            // supplies edit controls and calling this throws.
            throw new InvalidOperationException("This should never be called. It's an intermediate document");
        }

        private void ExportExternalFile(IDocumentManager documentManager, Envoy envoy)
        {
            // The filter offers all document types plus all files, and the default file name is
            // the last segment of the envoy's name; with OverwritePrompt off the dialog does not
            // ask before replacing an existing file.
            var dlg = new SaveFileDialog {Filter = documentManager.GetOpenDocumentFilter(OpenDocumentFilterOptions.IncludeAllDocuments | OpenDocumentFilterOptions.SetAllDocumentsAsDefault | OpenDocumentFilterOptions.IncludeAllFiles),
                Title = string.Format(CultureInfo.CurrentCulture, PlatformFramework.Resources.LocalizedStrings.DocumentCommands_ExportDocumentFormat, DocumentName),
                FileName = envoy.Name.Last,
                OverwritePrompt = false
            };

            // The handler is attached only while the dialog is shown and detached afterwards, so
            // repeated exports do not stack handlers.
            dlg.FileOk += ExportDocumentDialogFileOkHandler;
            // Only a confirmed dialog goes on to the copy; a cancelled one skips straight to
            // detaching the handler.
            if (dlg.ShowDialog().Value)
            {
                var externalFile = Envoy.ReferenceDefinition as ExternalFileType;
                // When the storage manager supports file browsing the stored path is read,
                // otherwise the path relative to the project.
                var pathToFile = Envoy.Project.StorageManager.SupportsFileBrowsing ? externalFile.StoragePath : externalFile.RelativePath;

                // The copy runs later as a normal-priority dispatcher work item: the chosen file
                // is opened there, the stored file is read through the storage manager, copied
                // into it and flushed.
                Envoy.Project.Host.Dispatcher.BeginInvoke(
                    AsyncTaskPriority.Normal,
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    async () =>
                    {
                        using (var stream = dlg.OpenFile())
                        {
                            // The token source is never cancelled here, so the read stream is
                            // opened without a cancellation point.
                            using (var tokenSource = new CancellationTokenSource())
                            {
                                using (var document = await Envoy.Project.StorageManager.OpenReadStreamAsync(pathToFile, AsyncTaskPriority.Normal, tokenSource.Token))
                                {
                                    document.CopyTo(stream);
                                    stream.Flush();
                                }
                            }
                        }
                    }, nameof(ExportExternalFile));

            }
            dlg.FileOk -= ExportDocumentDialogFileOkHandler;
        }

        private static bool CanExportExternalFile(ICommandParameter parameter, CompompositionHost host, DocumentEditSite site)
        {
            var pevm = site.GetProjectExplorerViewModelFromEditSite();
            // The command is visible and enabled only when exactly one project item is selected;
            // for example, two selected items hide it.
            var isOnlySelected = pevm.SelectedProjectItems.Count() == 1;
            if (isOnlySelected && pevm.SelectedProjectItems.Any())
            {
                // With one item selected, the label format is filled with that item's file name.
                parameter.LabelTitle = string.Format(CultureInfo.CurrentCulture, PlatformFramework.Resources.LocalizedStrings.DocumentCommands_ExportDocumentFormat, pevm.SelectedProjectItems.First().FileName);
            }
            parameter.Visible = isOnlySelected;
            return isOnlySelected;
        }

        private static void OnExportExternalFile(ICommandParameter parameter, CompompositionHost host, DocumentEditSite site)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // Takes the first selected item, which the can-execute check has limited to exactly
            // one.
            var envoy = site.GetProjectExplorerViewModelFromEditSite().SelectedProjectItems.First().Envoy;
            // Binding yields the external file document whose export method runs the dialog and
            // copy for this envoy.
            var doc = documentManager.BindDocument(envoy) as ExternalFileDocument;
            doc.ExportExternalFile(documentManager, envoy);
            // checkToSave false closes the bound document without any save prompt.
            documentManager.CloseDocument(doc, checkToSave:false);
        }
    }

    /// <summary>
    /// MergeScript data service factory for external file type
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType(ExternalFileType.BindingId)]
    public class ExternalFileMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create service instance
        /// </summary>
        /// <returns></returns>
        protected override EnvoyService CreateService()
        {
            // Each call creates a new service instance for the envoy being served.
            return new ExternalFileMergeScriptDataService();
        }
    }

    /// <inheritdoc cref="IProvideMergeScriptData"/>
    public class ExternalFileMergeScriptDataService : EnvoyService, IProvideMergeScriptData
    {
        /// <summary>
        /// Gets the merge scripts contained in an external snippet image
        /// </summary>
        public virtual IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // The sequence is empty unless there is an associated envoy bound to the external
                // file type.
                if (AssociatedEnvoy != null && AssociatedEnvoy.ModelDefinitionType == (BindingKeyword)ExternalFileType.BindingId)
                {
                    var type = AssociatedEnvoy.ReferenceDefinition as ExternalFileType;
                    if (type != null)
                    {
                        var uri = type.StoragePath;
                        // The extension compare ignores case, so a path ending in .PNG also
                        // qualifies; any other extension yields nothing.
                        if (string.Compare(StringUtilities.GetFileNameExtension(uri), ".png", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            var result = CodeSnippetHelper.ParseImageForSnippet(uri);
                            // At most one entry is yielded, and only when the image parsed without
                            // error and holds valid merge data.
                            if (result.IsValidMergeData && !result.ErrorParsingImage)
                            {
                                    // The merge data is passed with an empty reason string.
                                    string reason = string.Empty;
                                    yield return new MergeScriptData(result.MergeData, result.ClipboardFormat, reason);
                            }
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Gets filtered merge scripts of the external snippet image asynchronously
        /// </summary>
        /// <param name="filter">The filter to be applied for merge script data</param>
        public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            // The filter runs over the lazily evaluated property, so the image is parsed only when
            // the filter enumerates it.
            return MergeScriptData.GetFilteredMergeScriptsAsync(filter);
        }
    }
}
