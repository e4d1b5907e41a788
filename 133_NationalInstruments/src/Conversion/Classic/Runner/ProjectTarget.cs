using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a classic target in a project file.
    /// </summary>
    public class ProjectTarget
    {
        /// <summary>
        /// The name of the target as it appears in the project file.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The ProjectFileConversionPackage this target belongs to.
        /// </summary>
        public ConversionPackage Package { get; set; }

        /// <summary>
        /// The project node corresponding to this target.
        /// </summary>
        public ItemNode ProjectNode { get; set; }

        /// <summary>
        /// The target scope of this target.
        /// </summary>
        public ITargetScopeService Scope { get; set; }

        /// <summary>
        /// An enumeration of all entries that depend on this target in some way.
        /// </summary>
        public IEnumerable<ConversionEntry> ConversionEntries
        {
            get { return _conversionEntries; }
        }

        /// <summary>
        /// This is already computed in load phase and is needed by subsequent target converters.
        /// </summary>
        public SharedResourceCollectionFile ResourceFile { get; set; }

        /// <summary>
        /// A method that adds a ConversionEntry dependent on the target to the collection owned by this object
        /// </summary>
        /// <param name="entry">The ConversionEntry dependent on this target</param>
        public void AddConversionEntry(ConversionEntry entry)
        {
            // The back-reference is added only on the first insert, which keeps both sides free of
            // duplicates.
            if (this._conversionEntries.Add(entry))
            {
                entry.AddProjectTarget(this);
            }
        }

        internal TargetConverter TargetConverter { get; set; }

        /// <summary>
        /// Abort this target and any non-aborted ConversionEntries that depend on it.
        /// </summary>
        internal void Abort()
        {
            Aborted = true;
            // The list is materialized because aborting an entry can change this collection while
            // it is being walked.
            foreach (var entry in ConversionEntries.Where(EntryShouldBeAborted).ToList())
            {
                entry.Abort(ConversionError.UnexpectedError, ConversionMessageFactory.OwningTargetNotConverted(Name));
            }
        }

        private bool EntryShouldBeAborted(ConversionEntry entry)
        {
            // An entry survives as long as another non-aborted target in the same package still
            // references it, and entries converted by other packages are never touched.
            return IsEntryBeingConvertedInThisPackage(entry) && !IsEntryOnValidTargetInThisPackage(entry);
        }

        private bool IsEntryBeingConvertedInThisPackage(ConversionEntry entry)
        {
            return !entry.Aborted && entry.PrimaryPackage==this.Package;
        }

        private bool IsEntryOnValidTargetInThisPackage(ConversionEntry entry)
        {
            return entry.ProjectTargets.Any(projectTarget => !projectTarget.Aborted && projectTarget.Package == this.Package);
        }

        /// <summary>
        /// Is this target aborted and all files depending on it should abort?
        /// </summary>
        public bool Aborted { get; private set; }

        private readonly HashSet<ConversionEntry> _conversionEntries = new HashSet<ConversionEntry>();
    }
}
