using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Indexes a launcher page for the launcher's search: the page's projects (their title, description and special
    /// case words), the guided help among them (workbooks) only when <see cref="ShouldIndexGuidedHelp"/>, and the
    /// project packs themselves when <see cref="ShouldIndexHierarchy"/>. Written new (declared in no part) from its
    /// subclasses in this folder.
    /// </summary>
    public abstract class SearchLauncherPageIndexPlugin : IndexGeneratorNonPersistent
    {
        /// <summary>The field that holds a hit's kind: <see cref="LeafKind"/> or <see cref="PackKind"/>.</summary>
        public const string KindField = "LauncherItemKind";

        /// <summary>The kind of a project hit.</summary>
        public const string LeafKind = "Leaf";

        /// <summary>The kind of a project pack hit.</summary>
        public const string PackKind = "Pack";

        private static readonly string[] GuidedHelpExtensions = { ".wbx", ".ghx" };

        /// <summary>Gets or sets the launcher.</summary>
        [Import]
        public ILauncherViewModel LauncherViewModel { get; set; }

        /// <summary>Gets the identifier of the top-level page indexed.</summary>
        protected abstract Guid PageIdentifier { get; }

        /// <summary>Gets whether the project packs are indexed too.</summary>
        protected abstract bool ShouldIndexHierarchy { get; }

        /// <summary>Gets whether the guided help (workbooks) among the projects is indexed.</summary>
        protected abstract bool ShouldIndexGuidedHelp { get; }

        /// <summary>Gets the model of the page indexed.</summary>
        protected virtual ILauncherPageModel Model => LauncherViewModel.GetViewModelForPage(PageIdentifier)?.Model;

        /// <summary>Gets whether a project is guided help.</summary>
        public static bool IsGuidedHelp(LauncherProjectEntry entry)
        {
            var extension = Path.GetExtension(entry.FilePath ?? string.Empty);
            return GuidedHelpExtensions.Any(e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase));
        }

        /// <inheritdoc />
        public override Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
        {
            var documents = new List<IndexDoc>();
            var model = Model;
            if (model != null)
            {
                foreach (var pack in model.ProjectPacks)
                {
                    AddPack(pack, documents, cancellationToken);
                }
            }
            return Task.FromResult(new IndexUpdateCollection(UpdateStatus.Create, documents));
        }

        private void AddPack(LauncherProjectPackEntry pack, List<IndexDoc> documents, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (ShouldIndexHierarchy && !string.IsNullOrEmpty(pack.Title))
            {
                var packDocument = new IndexDoc(pack.Title, pack.Identifier ?? pack.Title);
                packDocument.Add(new IndexField(IndexField.ContentPrefix, pack.Description));
                packDocument.Add(new IndexField(KindField, PackKind));
                documents.Add(packDocument);
            }
            foreach (var entry in pack.Children.Where(entry => ShouldIndexGuidedHelp || !IsGuidedHelp(entry)))
            {
                var document = new IndexDoc(entry.Title, entry.Identifier ?? entry.FilePath);
                document.Add(new IndexField(IndexField.ContentPrefix, entry.Description));
                foreach (var word in entry.SpecialCaseWords)
                {
                    document.Add(new IndexField(IndexField.ContentPrefix, word));
                }
                document.Add(new IndexField(KindField, LeafKind));
                document.Add(new IndexField("FilePath", entry.FilePath));
                documents.Add(document);
            }
            foreach (var subPack in pack.SubPacks)
            {
                AddPack(subPack, documents, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Opens a launcher search hit: shows the hit's top-level page and highlights the hit's item there. Written new
    /// (declared in no part) from its subclasses in this folder.
    /// </summary>
    public abstract class SearchLauncherPageActionPlugin : HitActions
    {
        /// <summary>Gets or sets the launcher.</summary>
        [Import]
        public ILauncherViewModel LauncherViewModel { get; set; }

        /// <summary>Gets the identifier of the top-level page of the hits.</summary>
        protected abstract Guid PageIdentifier { get; }

        /// <inheritdoc />
        public override Task HitOpenAsync(IHit hit)
        {
            var page = LauncherViewModel.GetViewModelForPage(PageIdentifier);
            if (page != null && hit != null)
            {
                LauncherViewModel.SelectedPage = page;
                page.HighlightItem(hit.Target);
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
