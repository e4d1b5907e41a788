using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// An attribute representing metadata for exporting a type that implements <see cref="LearningSubpageViewModel"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportLearningSubpageAttribute : ExportAttribute, ILauncherTopLevelPageMetadata
    {
        private readonly string _identifier;
        private readonly double _weight;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportLearningSubpageAttribute"/> class.
        /// </summary>
        /// <param name="identifier">A string identifier for the export.</param>
        /// <param name="weight">The sort order when this subpage appears with other sibling subpages.</param>
        public ExportLearningSubpageAttribute(string identifier, double weight)
            : base(typeof(LearningSubpageViewModel))
        {
            // These are exposed as Identifier and Weight and become the MEF export metadata.
            _identifier = identifier;
            _weight = weight;
        }

        /// <summary>
        /// Gets a unique string identifier for the export.
        /// </summary>
        public string Identifier => _identifier;

        /// <summary>
        /// Gets the sort order for the subpage among its sibling subpages.
        /// </summary>
        public double Weight => _weight;
    }
}
