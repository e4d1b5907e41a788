using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.Vireo.Compiler;

namespace NationalInstruments.VireoTarget.Compiler
{
  /// <summary>
  /// This class generates an html file that should contain links to all of the directly
  /// linked or indirectly linked JS libraries for this webapp
  /// </summary>
  public static class JSLibraryDependencyHtmlGenerator
  {
    /// <summary>
    /// Generates a string with script tags referencing all dependency JS libraries
    /// </summary>
    public static string GenerateScriptDependenciesText(VireoBuiltPackage vireoPackage, HtmlVIRunContext callingContext)
    {
      var topLevel = (CompileSpecification)vireoPackage.RuntimeEntityIdentity;
      // Walks the graph from the top-level package through GetDirectDependencies. The order of
      // this sequence fixes the order of the emitted tags.
      var allScriptsSortedInCorrectOrder = topLevel.TopologicalSortUsingKahnsAlgorithm(GetDirectDependencies);
      var jsLibraryDependencies = GetJSLibraryDependencyDataFromSpecAndQNames(allScriptsSortedInCorrectOrder);

      return GenerateHtmlForJSLibraryDependencies(jsLibraryDependencies, callingContext);
    }

    /// <summary>
    /// Every dependency reported by a built package must be a CompileSpecification, or the cast throws.
    /// </summary>
    private static IEnumerable<CompileSpecification> GetDirectDependencies(CompileSpecification specAndQName)
    {
      return
        specAndQName.BuildSpec.TargetCompiler.GetBuiltPackage(specAndQName).GetDependencies().Cast<CompileSpecification>();
    }

    private static IEnumerable<JSLibraryDependencyData> GetJSLibraryDependencyDataFromSpecAndQNames(IEnumerable<CompileSpecification> specAndQNames)
    {
      var allDependencies = new List<JSLibraryDependencyData>();
      foreach (var specAndQName in specAndQNames)
      {
        // Only JS library packages contribute markup; other packages are only walked through.
        if (specAndQName.BuildSpec.TargetCompiler.GetBuiltPackage(specAndQName) is JSLibraryBuiltPackage package )
        {
          allDependencies.AddRange(package.JSLibraryDependencies.ToSafeEnumerable());
        }
      }

      // All <link> entries come before any <script> entries, and each group keeps dependency
      // order. Entries starting with neither prefix are dropped, and the prefix match is
      // case-sensitive.
      var customResources = allDependencies.Where(dep => dep.HtmlNodeText.StartsWith("<link"));

      foreach (var link in customResources)
      {
        yield return link;
      }

      var scripts = allDependencies.Where(dep => dep.HtmlNodeText.StartsWith("<script"));

      foreach (var script in scripts)
      {
        yield return script;
      }
    }

    private static string GenerateHtmlForJSLibraryDependencies(IEnumerable<JSLibraryDependencyData> jSLibraryDependencies, HtmlVIRunContext callingContext)
    {
      var bld = new System.Text.StringBuilder();
      foreach (var jslDep in jSLibraryDependencies)
      {
        // URL resources are copied verbatim. Local ones get their path rewritten relative to the
        // calling context.
        if (jslDep.IsUrlResource)
        {
          bld.Append(jslDep.HtmlNodeText);
        }
        else
        {
          // local resources we have to convert into rooted relative paths
          var relativePath = callingContext.GetRelativePath(
            jslDep.Name,
            jslDep.ComponentName,
            jslDep.ComponentRootNamespaceName,
            jslDep.OwningTargetScopeName);

          var node = GetHtmlNodeFromString(jslDep.HtmlNodeText);

          var modifiedHtmlNode = ReplaceResourcePath(node, relativePath);

          bld.Append(modifiedHtmlNode.OuterHtml);
        }
      }

      return bld.ToString();
    }

    private static HtmlNode ReplaceResourcePath(HtmlNode node, string relativePath)
    {
      string resourcePathKey;
      // Only script (src) and link (href) tags can be rewritten; any other tag throws.
      if (node.Name == "script")
      {
        resourcePathKey = "src";
      }
      else if (node.Name == "link")
      {
        resourcePathKey = "href";
      }
      else
      {
        throw new InvalidOperationException("Updating paths of resources of type '" + node.Name + "' is not supported.");
      }

      // Setting resource path
      node.SetAttributeValue(resourcePathKey, relativePath);

      return node;
    }

    private static HtmlNode GetHtmlNodeFromString(string htmlNodeText)
    {
      var htmlDocument = HtmlGenerationHelpers.CreateHtmlDocument();

      // if we don't include this option, it will mess up nested self-closing tags that have attributes (right now, only <script> tags)
      htmlDocument.OptionWriteEmptyNodes = true;

      htmlDocument.LoadHtml(htmlNodeText);

      // Only the first parsed node is used; any further nodes in the text are discarded.
      return htmlDocument.DocumentNode.ChildNodes[0];
    }

  }
}
