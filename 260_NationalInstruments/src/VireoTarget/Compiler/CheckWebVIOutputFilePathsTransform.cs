/*
 * Reports errors about where a web application's top-level HTML files will be written. Each error
 * goes either on the compile root or on the member at fault. Execute marks this transform's error
 * category and then runs three separate checks: invalid file-name characters, two members mapping
 * to one output path, and a namespace using the reserved resource directory name. The conflict
 * check skips names the character check already rejects, so a bad name gets only the character
 * error. Every message carries the same category string.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.VI;
using NationalInstruments.VI.WebServer;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.Vireo.Compiler;

namespace NationalInstruments.VireoTarget.Compiler
{
  /// <summary>
  /// Checks that conditions are met for naming and domain of paths for built files.
  /// Must always run, even for incremental compiles: Don't check for unchanged things here
  /// (telling the user that their file path settings are still wrong is a feature)
  /// </summary>
  public class CheckWebVIOutputFilePathsTransform : IDfirTransform
  {
    private const string TransformCategory = "CheckWebVIOutputFilePathsTransform";

    public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
    {
      // Runs before any check, so the category is marked on every compile even when no error
      // follows.
      DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

      SetErrorsForInvalidHtmlFileNameCharacters(dfirRoot);
      SetErrorsForConflictingHtmlFileNames(dfirRoot);
      SetErrorsForNamespaceAndResourceDirectoryConflict(dfirRoot);
    }

    private static void SetErrorsForNamespaceAndResourceDirectoryConflict(DfirRoot dfirRoot)
    {
      // Walks all descendants of the component root, not only top-level members, so nested
      // namespaces are checked too. The cast throws if the root is not a NonDiagramNode.
      var namespaces = ((NonDiagramNode) dfirRoot.GetComponentRoot()).EnumerateDescendants().OfType<Namespace>();

      foreach (var ns in namespaces)
      {
        // Matching ignores case, and each matching namespace adds its error to the compile root
        // rather than to the namespace itself.
        if ("ni-webvi-resource-v0".Equals(ns.Name, System.StringComparison.OrdinalIgnoreCase))
        {
          dfirRoot.SetDfirMessage(new DfirMessage(MessageSeverity.Error, TransformCategory,
            VireoTargetErrorMessage.NamespaceReservedNameError));
        }
      }
    }

    private static void SetErrorsForInvalidHtmlFileNameCharacters(DfirRoot dfirRoot)
    {
      var componentRoot = dfirRoot.GetComponentRoot();
      foreach (var member in componentRoot.EnumerateTopLevelMembers())
      {
        var memberName = WebApplicationIRBuilder.GetTopLevelHtmlFileName(member);
        if (HasInvalidHtmlFileNameChars(memberName))
        {
          SetDfirError(member, VireoTargetErrorMessage.InvalidHtmlFileNameCharacters);
        }
      }
    }

    private static void SetErrorsForConflictingHtmlFileNames(DfirRoot dfirRoot)
    {
      var componentRoot = dfirRoot.GetComponentRoot();
      var htmlFileDirectoryToMembers = new Dictionary<string, List<ComponentMember>>();
      foreach (var member in componentRoot.EnumerateTopLevelMembers())
      {
        // The directory is derived from the member's qualified name, so two members collide only
        // when both the directory and the file name resolve the same.
        var htmlDirectory = VIWebServerUrlHelpers.RelativePathFromQualifiedName(
          VIWebServerUrlHelpers.GetVIRelativeQualifiedName(member.Name, dfirRoot), true);

        var memberName = WebApplicationIRBuilder.GetTopLevelHtmlFileName(member);
        // Invalid names are left to the character check and never counted as conflicts.
        if (!HasInvalidHtmlFileNameChars(memberName))
        {
          var qualifiedOutputPath = LongPath.Combine(htmlDirectory, memberName);
          if (!htmlFileDirectoryToMembers.ContainsKey(qualifiedOutputPath))
          {
            htmlFileDirectoryToMembers[qualifiedOutputPath] = new List<ComponentMember>();
          }

          htmlFileDirectoryToMembers[qualifiedOutputPath].Add(member);
        }
      }

      // For example, two members resolving to the same directory and HTML name share one list of
      // two, and both get the conflict error. A path with a single member gets none.
      foreach (var htmlFileDirectoryToMembersCollision in htmlFileDirectoryToMembers
        .Where(obj => obj.Value.Count > 1))
      {
        foreach (var member in htmlFileDirectoryToMembersCollision.Value)
        {
          SetDfirError(member, VireoTargetErrorMessage.ConflictingHtmlFileNames);
        }
      }
    }

    /// <summary>
    /// A null or empty name counts as invalid, as does any character returned by
    /// LongPath.GetInvalidFileNameChars.
    /// </summary>
    private static bool HasInvalidHtmlFileNameChars(string htmlFileName)
    {
      // Invalid characters in a file name will also be invalid in a url
      return string.IsNullOrEmpty(htmlFileName) || htmlFileName.IndexOfAny(LongPath.GetInvalidFileNameChars()) > -1;
    }

    private static void SetDfirError(ComponentMember componentMember, MessageDescriptor descriptor)
    {
      componentMember.SetDfirMessage(new DfirMessage(MessageSeverity.Error, TransformCategory, descriptor));
    }
  }
}
