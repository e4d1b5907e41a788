using NationalInstruments.Composition;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Extension helpers for grouping distribution members, building command content and formatting
    /// install locations.
    /// </summary>
    public static class DistributionViewModelExtensions
    {
        /// <summary>
        /// Get the group ID associated with a member. This guarantess that the same member TypeIDs are in the same
        /// <see cref="DistributionTableViewModel" />.
        /// </summary>
        public static string GetGroupId(this IDistributionMemberContent member, ICompositionHost host)
        {
            // The first binding whose MemberContentTypeId matches decides the group. This mapping
            // is what puts members of one type into the same table.
            var matchingExport = host.GetExports<DistributionMemberItemGroupBinding, IDistributionMemberItemGroupBinding>()
                .FirstOrDefault(x => x.Metadata.MemberContentTypeId == member.MemberContentTypeId);
            Log.Assert(2914776454, matchingExport != null, $"Could not find {nameof(DistributionMemberItemGroupBinding)} for distribution member {member}.");
            return matchingExport.Metadata.GroupId;
        }

        /// <summary>
        /// Gets the export that corresponds with the support file.
        /// </summary>
        /// <param name="exports">The export to search for the support file.</param>
        /// <returns>The support file export.</returns>
        public static Lazy<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo> GetSupportFileExport(this IEnumerable<Lazy<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>> exports)
        {
            // The "SupportFile" literal has to equal the MemberContentTypeId in the export's
            // metadata. When nothing matches, the result is null.
            var supportFileMemberItemViewModelInfo = exports.FirstOrDefault(x => x.Metadata.MemberContentTypeId == "SupportFile");
            Log.Assert(1147775493, supportFileMemberItemViewModelInfo != null, "Could not find SupportFileMemberItemViewModelInfo export.");
            return supportFileMemberItemViewModelInfo;
        }

        /// <summary>
        /// Adds the group header <see cref="RootCommandContent"/>.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext"/> to add the root command content to.</param>
        /// <param name="rootCommand">The <see cref="ICommandEx"/> for the root level command.</param>
        /// <returns>An <see cref="IDisposable"/> to be called when done with the presentation.</returns>
        public static IDisposable AddGroupHeaderContent(this ICommandPresentationContext context, ICommandEx rootCommand)
        {
            return context.AddRootContentBuilder(new DistributionGroupHeaderRootCommandContentBuilder(rootCommand));
        }

        /// <summary>
        /// Adds the distribution document information <see cref="RootCommandContent"/>.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext"/> to add the root command content to.</param>
        /// <returns>An <see cref="IDisposable"/> to be called when done with the presentation.</returns>
        public static IDisposable AddDistributionDocumentInformationContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new DistributionInformationGroupRootCommandContentBuilder());
        }

        /// <summary>
        /// Gets the distribution information <see cref="RootCommandContent"/> if it is in the <see cref="ActiveEditControlContext"/>.
        /// Returns null when it is absent.
        /// </summary>
        /// <remarks>
        /// The <see cref="ICommandContentManager.ActiveEditControlContext"/> is the context for the last focused document in
        /// the active document window. If the active document is not an addon document or the editor is not focused, then
        /// the active edit control context will not contain the content.
        /// </remarks>
        public static VisualLayoutCommandContent GetDistributionDocumentInformationContent(this ICommandContentManager manager)
        {
            // The lookup key is the builder type's full name. The command's UniqueId must carry
            // that same string for a match. Any other RootCommandContent is skipped.
            return manager.ActiveEditControlContext.CommandContents.OfType<RootCommandContent>()
                .FirstOrDefault(i => i.Command.UniqueId == typeof(DistributionInformationGroupRootCommandContentBuilder).FullName);
        }

        internal static IDisposable AddAnchorLinkPanelContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new DistributionAnchorLinkPanelRootCommandContentBuilder());
        }

        /// <summary>
        /// Gets the label used to display a root location and relative path in tables and textblocks.
        /// </summary>
        internal static string GetFormattedLocationString(this VelleviaRootLocation rootLocation, string relativeLocation)
        {
            // With a relative path, the bracketed root is joined to it. Example: root label
            // "Program Files" and "sub\a.dll" give "[Program Files]\sub\a.dll". A null or empty
            // path gives the bare label with no brackets.
            if (!string.IsNullOrEmpty(relativeLocation))
            {
                return LongPath.Combine(rootLocation.GetFormattedRootLocationString(), relativeLocation);
            }
            return rootLocation.VelleviaRootLocationToLocalizedString();
        }

        /// <summary>
        /// Gets the label used to display the root location in tables and textblocks.
        /// </summary>
        internal static string GetFormattedRootLocationString(this VelleviaRootLocation rootLocation)
        {
            // The brackets set the root label apart from the relative path that follows it.
            return "[" + rootLocation.VelleviaRootLocationToLocalizedString() + "]";
        }

        #region Content Classes
        private class DistributionGroupHeaderRootCommandContentBuilder : RootCommandContentBuilder
        {
            public DistributionGroupHeaderRootCommandContentBuilder(ICommandEx rootCommand)
            {
                Command = rootCommand;
            }
        }

        /// <summary>
        /// Represents the document information content.
        /// </summary>
        private class DistributionInformationGroupRootCommandContentBuilder : RootCommandContentBuilder
        {
            /// <summary>
            /// No command is set here. The content is found by this builder's type name in
            /// GetDistributionDocumentInformationContent.
            /// </summary>
            public DistributionInformationGroupRootCommandContentBuilder()
            {
            }
        }
        #endregion
    }
}
