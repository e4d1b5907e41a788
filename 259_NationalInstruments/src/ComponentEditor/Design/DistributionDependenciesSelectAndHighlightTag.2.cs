/*
 * Tag that carries a sequence of package names under the fixed tag name
 * DistributionDependenciesSelectAndHighlight and takes part in undo and redo. It keeps the
 * sequence it is given as is, without checking it.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class DistributionDependenciesSelectAndHighlightTag : ITag
    {
        private static readonly string Tag = "DistributionDependenciesSelectAndHighlight".NotLocalized();

        public DistributionDependenciesSelectAndHighlightTag(IEnumerable<string> packageNames)
        {
            PackageNames = packageNames;
        }

        public IEnumerable<string> PackageNames { get; }

        public bool ParticipatesInUndoRedo => true;

        public string TagName => Tag;
    }
}
