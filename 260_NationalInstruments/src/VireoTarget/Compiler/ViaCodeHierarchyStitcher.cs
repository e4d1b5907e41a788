using NationalInstruments.ExecutionFramework;
using System.Linq;
using System.Text;
using NationalInstruments.Vireo.Compiler;

namespace NationalInstruments.VireoTarget.Compiler
{
  /// <summary>
  /// Class for generating full Via code given the component hierarchy.
  /// The generated built packages are disjoint by default, and the component hierarchy must be stitched together.
  /// </summary>
  internal static class ViaCodeHierarchyStitcher
  {
    /// <summary>
    /// Concatenates the via text with the closing text for a component hierarchy
    /// </summary>
    /// <param name="topBuiltPackage">The top level built package corresponding to a hierarchy of components</param>
    /// <param name="dependencyBuiltPackages">All of the dependency built packages for that hierarchy of components</param>
    internal static string StitchViaCode(VireoBuiltPackage topBuiltPackage, System.Collections.Generic.ICollection<IBuiltPackage> dependencyBuiltPackages)
    {
      // The output order is the top-level text, then each dependency's text in collection order,
      // then the top-level closing text, which must come last.
      var bld = new StringBuilder(topBuiltPackage.ViaText);

      // Packages that are not VireoBuiltPackage add nothing.
      foreach (var builtPackage in dependencyBuiltPackages.OfType<VireoBuiltPackage>())
      {
        bld.Append(builtPackage.ViaText);
      }

      bld.Append(topBuiltPackage.ViaClosingText);

      return bld.ToString();
    }
  }
}
