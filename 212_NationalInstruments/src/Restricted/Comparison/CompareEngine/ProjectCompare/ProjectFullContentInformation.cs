using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// This class represents the full content of an project - the information about the files, the project information and the data sources.
    /// Depending of wich tab we are in, different state of this class is used.
    /// </summary>
    public class ProjectFullContentInformation : IDefinitionContentInformation
    {
        #region Properties
        /// <summary>
        /// The definition.
        /// </summary>
        public Definition Definition { get; }

        /// <summary>
        /// The constructor takes any Definition, so this cast throws InvalidCastException when the
        /// definition is not a Project.
        /// </summary>
        private Project Project => (Project)Definition;

        /// <summary>
        /// The full information by tabs
        /// </summary>
        public IEnumerable<ContentWrapper> GetContentWrappersInOwner(Content owner)
        {
            // Only the project's default component owns the files. Any other owner gets an empty
            // sequence. The other wrapper dictionaries are never returned here.
            if (owner == Project.GetDefaultComponent())
            {
                return Files.Values;
            }

            return Enumerable.Empty<ContentWrapper>();
        }

        /// <summary>
        /// The files orginized by project hierarchy tree.
        /// </summary>
        internal IDictionary<Content, ContentWrapper> Files { get; set; }
        /// <summary>
        /// Extra information that is not tied to any project hirarchy fragment.
        /// </summary>
        internal IDictionary<Content, ContentWrapper> ProjectInformationWrappers { get; set; }
        /// <summary>
        /// Extra information that is not tied to any project hirarchy fragment.
        /// </summary>
        internal IDictionary<Content, ContentWrapper> PackageReferencesWrappers { get; set; }
        /// <summary>
        /// Extra information that is not tied to any project hirarchy fragment.
        /// </summary>
        internal IDictionary<Content, ContentWrapper> SystemDesignerWrappers { get; set; }
        /// <summary>
        /// Extra information that is not tied to any project hirarchy fragment.
        /// </summary>
        internal IDictionary<Content, ContentWrapper> DataManagementWrappers { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectFullContentInformation(Definition definition)
        {
            Definition = definition;
            // Every dictionary starts empty and not null, so callers can add entries without null
            // checks. The internal setters can still replace them.
            Files = new Dictionary<Content, ContentWrapper>();
            ProjectInformationWrappers = new Dictionary<Content, ContentWrapper>();
            DataManagementWrappers = new Dictionary<Content, ContentWrapper>();
            PackageReferencesWrappers = new Dictionary<Content, ContentWrapper>();
            SystemDesignerWrappers = new Dictionary<Content, ContentWrapper>();
        }

        #endregion
    }
}
