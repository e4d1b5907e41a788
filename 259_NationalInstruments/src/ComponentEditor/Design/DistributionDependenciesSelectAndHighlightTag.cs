using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Tag used for transiently highlighting and selecting package dependencies in the distribution editor.
    /// </summary>
    internal class DistributionDependenciesSelectAndHighlightTag : ITag
    {
        /// <summary>
        /// An identifier rather than UI text, so it is marked as not localized.
        /// </summary>
        private static readonly string Tag = LocalizationHelpers.NotLocalized("DistributionDependenciesSelectAndHighlight");

        /// <summary>
        /// The package name sequence is stored as given, not copied. A lazy sequence is enumerated
        /// again on every read.
        /// </summary>
        public DistributionDependenciesSelectAndHighlightTag(IEnumerable<string> packageNames, bool shouldSelect = true, bool shouldHighlight = true)
        {
            PackageNames = packageNames;
            SelectDependencies = shouldSelect;
            HighlightDependencies = shouldHighlight;
        }

        /// <summary>
        /// The names of the packages to highlight.
        /// </summary>
        public IEnumerable<string> PackageNames { get; }

        /// <summary>
        /// True to select the dependencies in the package contents, default is true.
        /// </summary>
        public bool SelectDependencies { get; }

        /// <summary>
        /// True to highlight the dependencies in the package contents, default is true.
        /// </summary>
        public bool HighlightDependencies { get; }

        public bool ParticipatesInUndoRedo => true;
        public string TagName => Tag;
    }
}
