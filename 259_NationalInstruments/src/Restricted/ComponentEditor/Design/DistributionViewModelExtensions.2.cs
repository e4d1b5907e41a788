/*
 * Helpers for distribution editing. GetGroupId maps a member to its group id through the MEF
 * binding exports, matched by content type id. GetSupportFileExport picks the "SupportFile"
 * binding from a set of exports. AddGroupHeaderContent registers a root content builder for a
 * group header's root command.
 */
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    internal static class DistributionViewModelExtensions
    {
        public static string GetGroupId(this IDistributionMemberContent member, ICompositionHost host)
        {
            // When several bindings share the member's content type id, the first export returned
            // wins.
            var bindingExport = host.GetExports<DistributionMemberItemGroupBinding, IDistributionMemberItemGroupBinding>().FirstOrDefault(
                x => x.Metadata.MemberContentTypeId == member.MemberContentTypeId);

            // The assert reports a missing binding with the member in its message; its id number
            // identifies this check in the log.
            Log.Assert(2914776454, bindingExport != null,
                string.Format("Could not find {0} for distribution member {1}.", "DistributionMemberItemGroupBinding",
                member));

            return bindingExport.Metadata.GroupId;
        }

        public static Lazy<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo> GetSupportFileExport(this IEnumerable<Lazy<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>> exports)
        {
            // Picks the first export whose content type id is "SupportFile"; other exports are
            // ignored.
            var supportFileExport = exports.FirstOrDefault(x => x.Metadata.MemberContentTypeId == "SupportFile");
            Log.Assert(1147775493, supportFileExport != null, string.Format("Could not find {0} export.", "SupportFileMemberItemViewModelInfo"));
            return supportFileExport;
        }

        /// <summary>
        /// Needed only to set Command on a RootCommandContentBuilder, since the extension method
        /// has to pass the root command in.
        /// </summary>
        private class DistributionGroupHeaderRootCommandContentBuilder : RootCommandContentBuilder
        {
            public DistributionGroupHeaderRootCommandContentBuilder(ICommandEx rootCommand)
            {
                Command = rootCommand;
            }
        }

        public static IDisposable AddGroupHeaderContent(this ICommandPresentationContext context, ICommandEx rootCommand)
        {
            // Returns whatever disposable AddRootContentBuilder gives back, so the caller holds
            // it.
            return context.AddRootContentBuilder(new DistributionGroupHeaderRootCommandContentBuilder(rootCommand));
        }
    }
}
