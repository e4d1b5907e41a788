using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents a classic library.
    /// </summary>
    public class LibraryFile : AggregateFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LibraryFile"/> class.
        /// </summary>
        /// <param name="host">The composition container.</param>
        /// <param name="path">The path on disk.</param>
        public LibraryFile(ICompositionHost host, LVPath path)
            : base(host, path)
        {
        }

        /// <summary>
        /// Gets or sets the library members.
        /// </summary>
        public IEnumerable<LibraryMember> Members { get; set; }

        /// <summary>
        /// Gets the file type.
        /// </summary>
        public override ClassicFileType FileType
        {
            // The type object is a shared MEF export, so every library file reports the same
            // instance.
            get { return Host.GetSharedExportedValue<ClassicLibraryType>(); }
        }

        /// <summary>
        /// Gets the library that contains this file.
        /// </summary>
        public override ClassicFile ContainingLibrary
        {
            get
            {
                // A library with no containing qualified name is a root library and yields null,
                // which ends the upward walk in IsPublicItem.
                var containingLibraryQualifiedName = ContainingLibraryQualifiedName;
                LVPath containingLibraryPath;
                if (!containingLibraryQualifiedName.IsEmpty && TryResolvePath(ContainingLibraryPath, out containingLibraryPath))
                {
                    return FileLoader.GetFile(containingLibraryPath, Host);
                }
                return null;
            }
        }

        /// <inheritdoc />
        protected async override Task<LoadResult> LoadInternal(Stream stream)
        {
            // The base load must run first because it fills RootNode, which the license check and
            // member listing both read.
            var loadResult = await base.LoadInternal(stream);

            TestLogger.LogCommandLine("TryToConvertLicensedFiles", Settings.TryToConvertLicensedFiles);
            // A licensed library still has its members listed; only the load result changes,
            // unless the setting asks to convert licensed files anyway.
            if (!Settings.TryToConvertLicensedFiles && this.ContainsLicenseInformation())
            {
                loadResult = LoadResult.LicensedFile;
            }

            // Members is rebuilt on every load and stored as an array, so later reads see a fixed
            // snapshot.
            var members = new List<LibraryMember>();
            PopulateMembersInFolder(members, RootNode);
            this.Members = members.ToArray();

            return loadResult;
        }

        /// <summary>
        /// Populates the dependencies.
        /// </summary>
        /// <returns>The dependencies for this file.</returns>
        protected override FileDependenciesSet DoPopulateDependencies()
        {
            return DoPopulateDependenciesInternal();
        }

        internal FileDependenciesSet DoPopulateDependenciesInternal()
        {
            // A set keeps a member listed twice from producing two identical dependencies.
            var result = new HashSet<FileDependency>();

            var rootLibrary = RootLibrary;
            // A nested library depends on its root with a forced normal load, while members below
            // share this library's load mode.
            if (rootLibrary != this)
            {
                // We depend on our root library
                result.Add(new TargetedDependency(rootLibrary.Path, DependencyType.Member, DependencyMoc.ForceNormal));
            }

            // We depend on all of our members
            var dependencies = Members.Where(m => !IsAsyncChannelProbeVI(m.Path) && // Don't load InterNI Async Shared Variable Channel Probes
                                                   !CustomControl.IsAsyncChannelTypedefFileName(m.Path.GetFileName())) // Don't load InterNI Async Shared Variable Channel Types
                                      .Select(member => new TargetedDependency(member.Path, member.DependencyType, DependencyMoc.SameMoc));

            // Async channel probe VIs and channel typedef files are filtered out above, so they
            // are never loaded as members.
            result.AddRange(dependencies);

            return new StaticFileDependenciesSet(result.ToArray());
        }

        /// <summary>
        /// All three checks must pass: an extra vi.lib pseudopath, a path starting with
        /// "ChannelInstances" in any case, and one of the two exact probe file names.
        /// </summary>
        private static bool IsAsyncChannelProbeVI(LVPath path)
        {
            // We MUST be a pseudopath
            var pseudopath = path as Pseudopath;
            if (pseudopath == null || pseudopath.PathPrefix != PathParser.ExtraVILibPrefix)
            {
                return false;
            }
            // Our path MUST start with "ChannelInstances"
            if (!pseudopath.Path.StartsWith("ChannelInstances", true, CultureInfo.InvariantCulture))
            {
                return false;
            }
            // Our file name MUST say Probe.
            if (pseudopath.GetFileName() != "Channel Probe.vi" && pseudopath.GetFileName() != "Wire Probe.vi")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Folders are flattened recursively, so members in nested folders are listed at the
        /// library's top level; item types other than those tested here are skipped.
        /// </summary>
        private void PopulateMembersInFolder(List<LibraryMember> members, BaseXmlNode folderItem)
        {
            foreach (ItemNode node in folderItem.Items.OfType<ItemNode>())
            {
                var nodePath = LVPathHelper.CreateLVPath(node.Url);
                if (node.ItemType == "Library")
                {
                    // A nested library is a member dependency, while VIs and classes must compile;
                    // a document is a compile dependency only for a ".mnu" menu file.
                    members.Add(new LibraryMember { MemberName = node.ItemName, Path = nodePath, DependencyType = DependencyType.Member });
                }
                else if (node.ItemType == "VI" || node.ItemType == "LVClass")
                {
                    members.Add(new LibraryMember { MemberName = node.ItemName, Path = nodePath, DependencyType = DependencyType.Compile });
                }
                else if (node.ItemType == "Document")
                {
                    // Looks at the extension of the document, and treat it as a compile dependency if it's a menu.
                    // Otherwise we treat documents as simple data files.
                    var dependencyType = (nodePath.GetExtension() == ".mnu") ? DependencyType.Compile : DependencyType.Data;
                    members.Add(new LibraryMember { MemberName = node.ItemName, Path = nodePath, DependencyType = dependencyType });
                }
                else if (node.ItemType == "Folder")
                {
                    PopulateMembersInFolder(members, node);
                }
            }
        }

        /// <summary>
        /// Checks to see if the file system is valid for a given file.
        /// </summary>
        /// <param name="potentialChild">The file to check.</param>
        /// <returns>True if the file system is valid, otherwise false.</returns>
        public override bool IsValidChild(ClassicFile potentialChild)
        {
            // A child is valid only if its path equals the resolved path of some member; an
            // unresolvable member path never matches.
            return Members.Any(member => ChildPathMatchesMemberPath(potentialChild, member));
        }

        private bool ChildPathMatchesMemberPath(ClassicFile potentialChild, LibraryMember member)
        {
            LVPath resolvedMemberPath;
            // Paths are compared after resolving, so a member URL that is relative to the library
            // still matches the child's absolute path.
            return TryResolvePath(member.Path, out resolvedMemberPath) && (potentialChild.Path == resolvedMemberPath);
        }

        /// <summary>
        /// An item is public only if no library from this one up to the root marks it private; a
        /// "NI.LibItem.Scope" int property is read as private.
        /// </summary>
        private bool IsPublicItem(ClassicFile item)
        {
            bool isPublic = false;

            // Compose file hierarchy for private search. One file could be in multiple sub-library file and 
            // it may correspond to different library item inside different sub-libraries, who is maybe private 
            // or public. So, we have to enumerate all the file hierarchy from the direct parent library to root.
            var fileName = item.Path.GetFileName();

            // Find the library item corresponding to the item in library xml.
            var fileItem = FindFileItem(this.RootNode, fileName);
            // If the current library item is not private, check its parent library items. 
            if (fileItem != null && !fileItem.HasTypedProperty<int>("NI.LibItem.Scope"))
            {
                // Current library item is not private, find its parent library item for scope changed from file system to library.
                isPublic = true;
                // Each step up looks for the previous library's file name in its container,
                // because a nested library's scope applies to everything inside it.
                for (var currentLibrary = this; currentLibrary != null; currentLibrary = currentLibrary.ContainingLibrary as LibraryFile)
                {
                    // Find the corresponding library item.
                    fileItem = FindFileItem(currentLibrary.RootNode, fileName);
                    // The item is private in this library.
                    if (fileItem.HasTypedProperty<int>("NI.LibItem.Scope"))
                    {
                        isPublic = false;
                        break;
                    }
                    // Otherwise, search the upper library.
                    fileName = currentLibrary.Path.GetFileName();
                }
            }
            // An item not found in this library's XML is reported as private.
            return isPublic;
        }

        /// <summary>
        /// Finds an item in a raw XML file by walking down the nodes.
        /// </summary>
        /// <param name="rootNode">current root node </param>
        /// <param name="fileName">the file will be found</param>
        /// <returns>the node where the given file name or null</returns>
        private static BaseXmlNode FindFileItem(BaseXmlNode rootNode, string fileName)
        {
            // The direct children are searched before any folder, so a top-level match takes
            // precedence over one nested deeper.
            var found = rootNode.Items.FirstOrDefault(n => n.ItemName == fileName);
            if (found == null)
            {
                // the item is not used directly, let's try to find the item in nested folders
                foreach (ItemNode child in rootNode.Items.OfType<ItemNode>())
                {
                    // Only folders are searched recursively; a matching name inside a nested
                    // library item is not found.
                    if (child.ItemType == "Folder")
                    {
                        // let's scan within the folder
                        found = FindFileItem(child, fileName);
                    }
                    if (found != null)
                        break;
                }
            }
            return found;
        }

        internal ComponentElementDescriptor CreateMemberDescriptor(ClassicFile libraryItem)
        {
            ClassicFile rootLibrary = RootLibrary;
            // Items may be strict type defs, in which case the item name has no extension and needs to be removed.

            var packages = libraryItem.ComputeQualifiedName().BeginningSegment;
            // Extensions are removed from each segment, so "Lib.lvlib" and "Item.ctl" become "Lib"
            // and "Item" in the component name.
            QualifiedName fullyQualifiedLibraryItemName = new QualifiedName(packages.Identifiers.Select(LongPath.GetFileNameWithoutExtension));

            // Retrieve the file object and check its scope: public or private.
            bool isPublicFile = IsPublicItem(libraryItem);
            // The descriptor is tied to the root library's path even when the item sits in a
            // nested library.
            return ComponentElementDescriptor.FromLibraryMember(rootLibrary.Path, fullyQualifiedLibraryItemName, isPublicFile);
        }
    }
}
