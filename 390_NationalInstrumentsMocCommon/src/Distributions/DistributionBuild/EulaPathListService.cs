/*
 * Set of rich-text EULA file paths; the default comparer keeps paths that differ only in case
 * apart.
 */
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class EulaPathListService
  {
    public EulaPathListService() => this.RichTextFilePaths = new HashSet<string>();

    public HashSet<string> RichTextFilePaths { get; }
  }
}
