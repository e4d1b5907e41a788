/*
 * Assigns an output path on disk to every conversion entry and a project directory to every
 * package in a conversion session. It builds a tree in which each entry hangs under a parent: the
 * tree item of its parent entry, the root folder of the package that owns it, or a shared folder
 * under the output directory. Paths are not stored in the tree. Each item computes its path on
 * demand by walking up to a root folder and appending its namespace identifiers and its name.
 * BuildTree must run before SetConversionEntryPaths, because the second reads the tree items that
 * the first records.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes;
using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.DiskLayout
{
    internal class ProjectTreeDiskLayoutConverter
    {
        /// <summary>
        /// Name of the folder that contains files, which are shared among multiple projects.
        /// </summary>
        internal const string SharedFolderName = "Shared";

        /// <summary>
        /// Builds the tree for all packages and entries first, then writes the computed paths back
        /// into the builders, so every path is computed against a complete tree.
        /// </summary>
        public static void SetNextGenFilePaths(ConversionSessionBuilder conversionSessionBuilder, LVPath outputDirectory)
        {
            var projectTreeDiskLayoutConverter = new ProjectTreeDiskLayoutConverter(outputDirectory);
            projectTreeDiskLayoutConverter.BuildTree(conversionSessionBuilder);
            projectTreeDiskLayoutConverter.SetConversionEntryPaths(conversionSessionBuilder);
        }

        #region Private types

        /// <summary>
        /// A node that can report its own path and the folder its children are placed under.
        /// </summary>
        private interface ITreeItem
        {
            LVPath ComputeItemPath();
            LVPath ComputeFolder();
        }

        /// <summary>
        /// A fixed root folder whose item path and child folder are the same path; package roots
        /// and the shared folder use it.
        /// </summary>
        private class Folder : ITreeItem
        {
            private readonly LVPath _path;

            public Folder(LVPath folderPath)
            {
                _path = folderPath;
            }
            public LVPath ComputeItemPath()
            {
                return _path;
            }
            public LVPath ComputeFolder()
            {
                return _path;
            }
        }

        /// <summary>
        /// A node for one conversion entry. Its folder is the directory part of its own item path,
        /// so every path is derived from the parent chain each time it is computed.
        /// </summary>
        private abstract class TreeItem : ITreeItem
        {
            public ITreeItem Parent { get; set; }
            public string Name { get; set; }
            public QualifiedName Namespace { get; set; }
            public abstract LVPath ComputeItemPath();
            public LVPath ComputeFolder()
            {
                return ComputeItemPath().GetDirectoryName();
            }
        }
        /// <summary>
        /// Places the entry inside a folder of its own name, so its children sit beside it. For
        /// example, parent folder Out/Proj, namespace identifiers A and B, and name X give
        /// Out/Proj/A/B/X/X, and children of this item go under Out/Proj/A/B/X.
        /// </summary>
        private class ItemFolder : TreeItem
        {
            public override LVPath ComputeItemPath()
            {
                LVPath lvPath = Parent.ComputeFolder();
                lvPath = Namespace.Identifiers.Aggregate(lvPath, (current, identifier) => current.Combine(identifier));
                lvPath = lvPath.Combine(Name);
                return lvPath.Combine(Name);
            }
        }
        /// <summary>
        /// Places the entry directly in its parent's folder, under its namespace folders. For
        /// example, parent folder Out/Proj, identifiers A and B, and name X give Out/Proj/A/B/X.
        /// </summary>
        private class Item : TreeItem
        {
            public override LVPath ComputeItemPath()
            {
                LVPath lvPath = Parent.ComputeFolder();
                lvPath = Namespace.Identifiers.Aggregate(lvPath, (current, identifier) => current.Combine(identifier));
                return lvPath.Combine(Name);
            }
        }
        #endregion

        private ProjectTreeDiskLayoutConverter(LVPath outputDirectory)
        {
            _outputDirectory = outputDirectory;
            // The shared folder sits directly under the output directory, next to the package
            // folders.
            _sharedItemFolder = new Folder(_outputDirectory.Combine(SharedFolderName));
        }
        private void BuildTree(ConversionSessionBuilder conversionSessionBuilder)
        {
            foreach (var package in conversionSessionBuilder.ConversionPackageBuilders)
            {
                // Package roots are registered before any entry so that GetParentTreeItem can find
                // the owning package's folder. Each package folder is named after its project
                // file.
                _packageRoots[package] = new Folder(_outputDirectory.Combine(package.ProjectFileName));
            }

            foreach (var entry in conversionSessionBuilder.ConversionEntryBuilders)
            {
                // An entry listed more than once keeps the tree item made the first time.
                if (!_filesInTree.ContainsKey(entry))
                {
                    _filesInTree[entry] = CreateTreeItem(entry);
                }
            }
        }
        private void SetConversionEntryPaths(ConversionSessionBuilder conversionSessionBuilder)
        {
            foreach (var packageToRootDir in _packageRoots)
            {
                // A package's project directory is the path of its root folder itself.
                packageToRootDir.Key.ProjectDirectory = packageToRootDir.Value.ComputeFolder();
            }

            foreach (var entry in conversionSessionBuilder.ConversionEntryBuilders)
            {
                // BuildTree added every entry from this same collection, so this lookup relies on
                // the collection not changing between the two passes.
                entry.ConvertedFilePath = _filesInTree[entry].ComputeItemPath();
                // An empty path aborts the entry with an unexpected error and no message.
                if (entry.ConvertedFilePath.IsNullOrEmpty())
                {
                    entry.Abort(ConversionError.UnexpectedError, null);
                }
                // This check runs independently of the one above. A path longer than the helper's
                // maximum aborts the entry with a too-long-path message.
                if (entry.ConvertedFilePath.Length() > NationalInstruments.Conversion.Classic.LVPathHelper.MaxPathLength)
                {
                    entry.Abort(ConversionError.UnexpectedError, ConversionMessageFactory.FileOutputPathTooLong());
                }
            }
        }

        private TreeItem CreateTreeItem(ConversionEntryBuilder entry)
        {
            TreeItem treeItem;
            // An entry whose configuration defines an item folder gets a folder of its own. An
            // entry without a configuration is placed as a plain item.
            if (entry.ConversionEntryConfiguration != null && entry.ConversionEntryConfiguration.DefinesItemFolder)
            {
                treeItem = new ItemFolder();
            }
            else
            {
                treeItem = new Item();
            }
            treeItem.Name = entry.ConvertedFileName;
            // The parent is resolved before the namespace. For an entry that has a parent entry,
            // this may build a tree item for that parent on demand.
            treeItem.Parent = GetParentTreeItem(entry);
            treeItem.Namespace = GetNamespaceWithinParent(entry);
            return treeItem;
        }

        private QualifiedName GetNamespaceWithinParent(ConversionEntryBuilder entry)
        {
            // Only a parent whose file is an in-memory component file contributes a namespace.
            // Every other entry, including one with no parent, gets the empty namespace and sits
            // directly in its parent's folder.
            InMemoryComponentFile parentComponentFile = entry.Parent?.File as InMemoryComponentFile;

            // Objects in the non root namespaces are nested in the folder representing the parent SomethingLibrary.
            // The folder nesting is achieved by setting Namespace property of the current entry.
            if (parentComponentFile != null)
            {
                ComponentBuilder componentBuilder = entry.ConversionSessionBuilder.GetComponentBuilder(parentComponentFile);
                QualifiedName namespaceOfCurrentEntry = componentBuilder.GetNamespace(entry);
                // Only the part of the entry's namespace beyond the component's common namespace
                // becomes folders, so the shared prefix is not repeated under the parent's folder.
                return QualifiedName.MakeRelativeQualifiedName(componentBuilder.CommonNamespace, namespaceOfCurrentEntry);
            }

            return QualifiedName.Empty;
        }

        /// <summary>
        /// Chooses where an entry is nested: under its parent entry if it has one, otherwise under
        /// a package root or the shared folder.
        /// </summary>
        private ITreeItem GetParentTreeItem(ConversionEntryBuilder entryBuilder)
        {
            TreeItem parent;
            if (entryBuilder.Parent != null)
            {
                if (!_filesInTree.TryGetValue(entryBuilder.Parent, out parent))
                {
                    // A parent that is not yet in the tree gets a fresh tree item here. That item
                    // is not recorded in the dictionary, so BuildTree still creates its own item
                    // when it reaches the parent entry.
                    parent = CreateTreeItem(entryBuilder.Parent);
                }
                return parent;
            }

            ConversionPackageBuilder owningPackage;
            // When the referencing packages do not yield a single owning package, the entry goes
            // to the shared folder.
            if (!entryBuilder.ConversionSessionBuilder.GetReferencingPackages(entryBuilder).TryGetSingleElement(out owningPackage))
            {
                return _sharedItemFolder;
            }

            // Relies on BuildTree having registered every package root before it created any
            // entry.
            return _packageRoots[owningPackage];
        }

        /// <summary>
        /// Maps each entry to its tree item. BuildTree fills it and SetConversionEntryPaths reads
        /// it.
        /// </summary>
        private readonly Dictionary<ConversionEntryBuilder, TreeItem> _filesInTree = new Dictionary<ConversionEntryBuilder, TreeItem>();
        /// <summary>
        /// Maps each package to its root folder under the output directory.
        /// </summary>
        private readonly Dictionary<ConversionPackageBuilder, ITreeItem> _packageRoots = new Dictionary<ConversionPackageBuilder, ITreeItem>();
        private readonly ITreeItem _sharedItemFolder;
        private readonly LVPath _outputDirectory;
    }
}
