using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// An attribute representing metadata for exporting a type that implements <see cref="IProjectsSubpageFactory"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportProjectsSubpageFactoryAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportProjectsSubpageFactoryAttribute"/> class.
        /// </summary>
        /// <param name="weight">The sort order when this subpage factory appears with other subpage factories.</param>
        public ExportProjectsSubpageFactoryAttribute(double weight)
            : base(typeof(IProjectsSubpageFactory))
        {
            // MEF reads this property into the metadata dictionary under the name Weight, which
            // the metadata view below exposes.
            Weight = weight;
        }

        /// <summary>
        /// Gets the sort order for the subpage to appear with the others.
        /// </summary>
        public double Weight { get; }
    }

    /// <summary>
    /// Implementation of export metadata view that represents metadata for a type that implements <see cref="IProjectsSubpageFactory"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ProjectsSubpageFactoryInfoImplementation : MetadataViewBase, IProjectsSubpageFactoryInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectsSubpageFactoryInfoImplementation"/> class.
        /// </summary>
        /// <param name="metadataValues">Values of metadata for this implementation.</param>
        public ProjectsSubpageFactoryInfoImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the sort order for the subpage to appear with the others.
        /// </summary>
        public double Weight { get; private set; }
    }
}
