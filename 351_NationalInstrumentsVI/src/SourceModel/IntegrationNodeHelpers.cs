using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Various helper methods for Integration Nodes (FPGA, RT, etc.)
    /// </summary>
    public static class IntegrationNodeHelpers
    {
        /// <summary>
        /// Determines if this node is on a Host. Could be on Host or a child process on the Host (such as a VI Scripting debug process).
        /// </summary>
        /// <param name="node">Node in question.</param>
        /// <returns>True if Node's envoy contains the BindingKeyword "InProcessNativeDesktopTarget", false otherwise.</returns>
        public static bool IsNodeOnHost(this Node node)
        {
            // Child processes on the host carry the same keyword, so they also count as host.
            return NodeEnvoyHasBindingKeyword(node, "InProcessNativeDesktopTarget");
        }

        /// <summary>
        /// Determines if this node is on a Fpga.
        /// </summary>
        /// <param name="node">Node in question.</param>
        /// <returns>True if Node's envoy contains the BindingKeyword "Fpga", false otherwise.</returns>
        public static bool IsNodeOnFpga(this Node node)
        {
            // The keyword text is compared as given, so a target without exactly "Fpga" in its
            // binding keywords reports false.
            return NodeEnvoyHasBindingKeyword(node, "Fpga");
        }

        /// <summary>
        /// Determines if the node has the binding keyword.
        /// </summary>
        /// <param name="node">Node in question.</param>
        /// <param name="bindingKeyword">Binding keyword to check for.</param>
        /// <returns>True if the Envoy on the target in which the node lives contains the specified binding keyword.</returns>
        private static bool NodeEnvoyHasBindingKeyword(Node node, string bindingKeyword)
        {
            // if the node isn't rooted, it doesn't belong to a target envoy and we won't be able to figure out if it's on FPGA or not. 
            if (!node.Rooted)
            {
                // An unrooted node has no owning target scope to inspect, so both host and FPGA
                // checks return false for it rather than throwing.
                return false;
            }

            // This assumes a rooted node has a BlockDiagram ancestor with a parent VI and envoy;
            // if any of these is missing, the call fails with a null reference.
            var targetScope = node.GetFirstAncestorOfType<BlockDiagram>().ParentVirtualInstrument.Envoy.GetOwningTrueTargetScope();
            return targetScope.Envoy.BindingKeywords.Contains((BindingKeyword)bindingKeyword);
        }

        /// <summary>
        /// Iterates up the mirrored hierarchy looking for a matching element in each level.
        /// </summary>
        public static Content FindMirrorContent(ITargetScopeService nameScopingEnvoy, Content content)
        {
            // The search order is parent first, then children, then siblings. The first non-null
            // hit wins, so when several levels hold matching content, the parent's copy is
            // returned.
            var result = FindContentInMirrorParent(nameScopingEnvoy, content);
            if (result != null)
                return result;

            result = FindContentInMirrorChild(nameScopingEnvoy, content);
            if (result != null)
                return result;

            result = FindContentInMirrorSibling(nameScopingEnvoy, content);
            if (result != null)
                return result;

            // Null means that no mirror at any level held content with the same identifier.
            return null;
        }

        /// <summary>
        /// Looks in the parent for the content we are searching for.
        /// </summary>
        private static Content FindContentInMirrorParent(ITargetScopeService fpgaTarget, Content node)
        {
            // A top-level scope has no mirrored parent, so the parent search is skipped for it.
            if (fpgaTarget.MirroredScope != null)
                return FindMirrorContentInScope(fpgaTarget.MirroredScope, node);

            return null;
        }

        /// <summary>
        /// Looks in the children for the content we are searching for.
        /// </summary>
        private static Content FindContentInMirrorChild(ITargetScopeService fpgaTarget, Content node)
        {
            // The first non-null result among the mirroring scopes is returned. With no children,
            // or no match in any child, the result is null.
            return fpgaTarget.MirroringScopes.Select(mirroringScope => FindMirrorContentInScope(mirroringScope, node)).FirstOrDefault(found => found != null);
        }

        /// <summary>
        /// Looks in the siblings for the content we are searching for.
        /// </summary>
        private static Content FindContentInMirrorSibling(ITargetScopeService fpgaTarget, Content node)
        {
            // Siblings are reached only through the shared parent, so a scope without a parent has
            // none.
            if (fpgaTarget.MirroredScope == null)
                return null;

            // The current scope is excluded by reference so that the search does not return to its
            // own content.
            return fpgaTarget.MirroredScope.MirroringScopes.Where(mirroringScope => !ReferenceEquals(mirroringScope, fpgaTarget)).Select(mirroringScope => FindMirrorContentInScope(mirroringScope, node)).FirstOrDefault(found => found != null);
        }

        /// <summary>
        /// Finds a given mirror content in a given scope.
        /// </summary>
        private static Content FindMirrorContentInScope(ITargetScopeService mirrorScope, Content node)
        {
            // The lookup is by the owner's relative dependency name, so a mirror counts only if it
            // holds a file with the same relative name.
            var sourceName = Envoy.GetEnvoy(node.Owner).MakeRelativeDependencyName();
            var resolveOptions = new ResolveOptions(default(AutoResolveModes));

            var searchResult = mirrorScope.TargetScope.ChildScopes.SelectMany(scope => scope.Resolve(sourceName, resolveOptions));
            // A mirror scope lacking the file has no mirror content, so the result is null.
            var mirrorReferencedFileEnvoy = searchResult.FirstOrDefault(e => e.IsReferencedFileEnvoy());

            Content mirrorNode = null;

            // A referenced file whose definition is not loaded yields null, not an error.
            if (mirrorReferencedFileEnvoy != null && mirrorReferencedFileEnvoy.ReferenceDefinition != null)
            {
                // Content is matched by Identifier, so mirrored copies must keep the same
                // identifiers as the source.
                mirrorReferencedFileEnvoy.ReferenceDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(node.Identifier, out mirrorNode);
            }

            return mirrorNode;
        }
    }
}
