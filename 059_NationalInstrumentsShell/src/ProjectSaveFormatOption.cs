using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Lists an object used to describe the options available to choose a project save format.
    /// </summary> 
    public class ProjectSaveFormatOption
    {
        /// <summary>
        /// Filled once by the static constructor; list order is the order the formats are offered
        /// in.
        /// </summary>
        private static readonly List<ProjectSaveFormatOption> _options;

        /// <summary>
        /// Indicates the user friendly description of a ProjectSaveFormat option.
        /// </summary> 
        public ProjectSaveFormatOption(string description, ProjectSaveFormat saveFormat)
        {
            Description = description;
            SaveFormat = saveFormat;
        }

        /// <summary>
        /// Gets the description of the ProjectSaveFormat.
        /// </summary> 
        public string Description { get; private set; }
        
        /// <summary>
        /// Gets the SaveFormat.
        /// </summary> 
        public ProjectSaveFormat SaveFormat { get; private set; }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "In order to read resources, constructor must be defined.")]
        static ProjectSaveFormatOption()
        {
            _options = new List<ProjectSaveFormatOption>();
            
            // Loose files comes first.
            _options.Add(new ProjectSaveFormatOption("Loose files", ProjectSaveFormat.IndividualFiles));
            _options.Add(new ProjectSaveFormatOption("Single-file project (ZIP)", ProjectSaveFormat.Zip));
        }

        /// <summary>
        /// Gets the available save formats.
        /// </summary> 
        public static IEnumerable<ProjectSaveFormatOption> SaveFormats
        {
            get
            {
                // Returns the shared list itself, not a copy.
                return _options;
            }
        }
    }
}
