using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Linking = NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helpers for integration nodes.
    /// </summary>
    public static class IntegrationNodeHelpers
    {
      /// <summary>
      /// Determines whether the specified <paramref name="node"/> is on a host target.
      /// </summary>
      public static bool IsNodeOnHost(this Node node)
      {
        return NodeEnvoyHasBindingKeyword(node, BindingKeywords.InProcessNativeDesktopTarget);
      }

      /// <summary>
      /// Determines whether the specified <paramref name="node"/> is on a FPGA target.
      /// </summary>
      public static bool IsNodeOnFpga(this Node node)
      {
        return NodeEnvoyHasBindingKeyword(node, BindingKeywords.Fpga);
      }

      /// <summary>
      /// The owner may be a nested element rather than the diagram itself, so this walks up to the
      /// nearest BlockDiagram. It assumes the node sits under a diagram that belongs to a VI.
      /// </summary>
      private static bool NodeEnvoyHasBindingKeyword(Node node, string bindingKeyword)
      {
        var parent = node.Owner;
        BlockDiagram bd;
        if (parent is BlockDiagram)
        {
          bd = parent as BlockDiagram;
        }
        else
        {
          bd = parent.GetFirstAncestorOfType<BlockDiagram>();
        }

        // The target is decided by the VI's owning true target scope, not by where the node sits
        // on the diagram. So every node in one VI answers the same way.
        var targeting = bd.ParentVirtualInstrument.Envoy.GetOwningTrueTargetScope();
        var bindingKeywords = targeting.Envoy.BindingKeywords;
        return bindingKeywords.Contains(bindingKeyword);
      }

      /// <summary>
      /// Find mirror content for given node.
      /// </summary>
      public static Content FindMirrorContent(ITargetScopeService nameScopingEnvoy, Content content)
      {
        // The search order is parent mirror, then child mirrors, then sibling mirrors. The first
        // non-null result wins, and null is returned only when all three searches come up empty.
        var parentMirror = FindContentInMirrorParent(nameScopingEnvoy, content);

        if (parentMirror != null)
        {
          return parentMirror;
        }

        var childMirror = FindContentInMirrorChild(nameScopingEnvoy, content);

        if (childMirror != null)
        {
          return childMirror;
        }

        var siblingMirror = FindContentInMirrorSibling(nameScopingEnvoy, content);

        if (siblingMirror != null)
        {
          return siblingMirror;
        }

        return null;
      }

      private static Content FindContentInMirrorParent(ITargetScopeService fpgaTarget, Content node)
      {
        // A scope with no mirrored parent has no parent to look in.
        if (fpgaTarget.MirroredScope != null)
        {
          return FindMirrorContentInScope(fpgaTarget.MirroredScope, node);
        }

        return null;
      }

      private static Content FindContentInMirrorChild(ITargetScopeService fpgaTarget, Content node)
      {
        // Each mirroring child scope is searched in enumeration order, and the first non-null
        // result is returned.
        var mirrorContents = from mirroringScope in fpgaTarget.MirroringScopes
                             select FindMirrorContentInScope(mirroringScope, node);
        return mirrorContents.FirstOrDefault(c => c != null);
      }

      private static Content FindContentInMirrorSibling(ITargetScopeService fpgaTarget, Content node)
      {
        // Siblings are found through the shared parent, so with no parent there are no siblings.
        if (fpgaTarget.MirroredScope == null)
        {
          return null;
        }

        // The current scope is excluded so that the search does not find the node's own content as
        // its mirror.
        var mirrorContents = from mirroringScope in fpgaTarget.MirroredScope.MirroringScopes
                             where mirroringScope != fpgaTarget
                             select FindMirrorContentInScope(mirroringScope, node);

        return mirrorContents.FirstOrDefault(c => c != null);
      }

      private static Content FindMirrorContentInScope(ITargetScopeService mirrorScope, Content node)
      {
        // The owner is resolved by its relative dependency name, so the mirrored file must have
        // the same relative name in the other scope. Auto-resolve is off, so nothing is created or
        // loaded by this lookup.
        var sourceName = node.Owner.GetEnvoy().MakeRelativeDependencyName();
        var options = new Linking.ResolveOptions(Linking.AutoResolveModes.None);

        var envoys = mirrorScope.TargetScope.ChildScopes.SelectMany(scope => scope.Resolve(sourceName, options));
        // When no child scope resolves the name to a referenced-file envoy, there is no mirror in
        // this scope.
        var target = envoys.FirstOrDefault(e => e.IsReferencedFileEnvoy());

        Content mirrorContent = null;
        // When the referenced definition is not available, the result stays null.
        if (target != null && target.ReferenceDefinition != null)
        {
          // Mirrored content shares the node's identifier, so the match is made by identifier
          // lookup rather than by name.
          target.ReferenceDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(node.Identifier, out mirrorContent);
        }

        return mirrorContent;
      }

      /// <summary>
      /// Resolves the specified targetName under default build spec who is tagged as interactive
      /// and return its envoy.
      /// If build spec does not exist return resolves the target name under on the dependency scope.
      /// </summary>
      public static IEnumerable<Envoy> ResolveUnderDefaultBuildSpec(this Linking.IQualifiedScope scopeContainingBuildSpec, QualifiedName targetName)
      {
        // The build spec named "Interactive" is preferred. When it is absent, the element's own
        // scope is used instead, and that cast requires the argument to implement
        // IElementServices.
        var buildSpec = scopeContainingBuildSpec.Resolve(new QualifiedName("Interactive"), new Linking.ResolveOptions(Linking.AutoResolveModes.None))
                                                .OfType<Linking.IQualifiedScope>()
                                                .FirstOrDefault();

        var scope = buildSpec ?? ((IElementServices)scopeContainingBuildSpec).Scope;
        return scope.Resolve(targetName, new Linking.ResolveOptions(Linking.AutoResolveModes.None));
      }
    }
}
