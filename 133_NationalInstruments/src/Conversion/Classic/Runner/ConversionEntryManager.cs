using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Tracks the state of all the conversion entries.
    /// <remarks>This object in MEF as a singleton. You can use MEF the retrieve it.</remarks>
    /// </summary>
    [Export(typeof(ConversionEntryManager))]
    [Export(typeof(IResetState))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ConversionEntryManager : IResetState
    {
        /// <summary>
        /// Fires when a new <see cref="ConversionEntry"/> is created.
        /// </summary>
        public event EventHandler<ConversionEntryEventArgs> ConversionEntryCreated;

        /// <summary>
        /// Fires when a <see cref="ConversionEntry"/> transitions to a new phase.
        /// </summary>
        public event EventHandler<ConversionEntryEventArgs> ConversionEntryPhaseChanged;

        /// <summary>
        /// Fires when a <see cref="ConversionEntry"/> is aborted.
        /// </summary>
        public event EventHandler<ConversionEntryEventArgs> ConversionEntryAborted;

        /// <summary>
        /// Dependency Injection composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        internal void Reset()
        {
            // Replaces the whole dictionary instead of clearing it, so enumerations already
            // running over the old instance keep their snapshot.
            _entries = new ConcurrentDictionary<LVPath, List<ConversionEntry>>();
        }

        void IResetState.ResetState() => Reset();

        /// <summary>
        /// Find a conversion entry based from the NextGenFile possibly based off of the old LV file (<see cref="ClassicFile"/>)
        /// </summary>
        /// <param name="nextGenFile">NextGen File</param>
        /// <returns>Matching entry</returns>
        public ConversionEntry FindEntryFromNextGenFile(Envoy nextGenFile)
        {
            var nextGenRelativeName = nextGenFile.MakeRelativeDependencyName();
            // Linear scan over every entry; only entries whose converter is a
            // DefinitionGeneratingConverter can match, and the first one in dictionary enumeration
            // order wins.
            return _entries.SelectMany(pair => pair.Value).
                FirstOrDefault(entry =>
                {
                    if (entry.Converter is DefinitionGeneratingConverter definitionGeneratingConverter)
                        return definitionGeneratingConverter.RelativeDependencyName == nextGenRelativeName;
                    return false;
                });
        }

        /// <summary>
        /// Find a conversion entry based from the NextGen path while possibly based off of the old LV file (<see cref="ClassicFile"/>).
        /// </summary>
        /// <param name="path">NextGen file path.</param>
        /// <returns>Conversion entry associated with <paramref name="path"/>.</returns>
        public ConversionEntry FindEntryFromNextGenFilePath(LVPath path)
        {
            // Dictionary enumeration order is not defined, so if two entries share a converted
            // path, which one is returned can vary.
            return _entries.SelectMany(pair => pair.Value).
                FirstOrDefault(entry => entry.NextGenFilePath == path);
        }

        /// <summary>
        /// Find a conversion entry based on the old LV file (<see cref="ClassicFile"/>).
        /// </summary>
        /// <remarks>If there are multiple conversion entries for the given path, it is better to use the overload that takes an additional converter as parameter</remarks>
        /// <param name="path">LV Path for which to find the entries.</param>
        /// <returns>The first matching entry.</returns>
        public ConversionEntry FindEntry(LVPath path)
        {
            if (TryFindEntries(path, out var entryList))
            {
                // With several entries for one path this returns the first inserted, regardless of
                // behavior.
                return entryList.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Find a conversion entry based on the old LV file (<see cref="ClassicFile"/>).
        /// </summary>
        /// <remarks>If there are multiple conversion entries for the given path, it is better to use the overload that takes an additional converter as parameter</remarks>
        /// <param name="path">LV Path for which to find the entries.</param>
        /// <returns>The first matching entry.</returns>
        public ConversionEntry FindEntry(string path)
        {
            // The string goes through the same path conversion as the string overload of
            // TryFindEntries, so both overloads key the dictionary alike.
            return FindEntry(LVPathHelper.CreateLVPath(path));
        }

        /// <summary>
        /// Find a conversion entry based on the old LV file (<see cref="ClassicFile"/>) and the converter that is processing it.
        /// </summary>
        /// <param name="path">LV Path for which to find the entries.</param>
        /// <param name="conversionBehavior">Behavior to search for</param>
        /// <returns>Entry that matches the <paramref name="path"/> and <paramref name="conversionBehavior"/>.</returns>
        public ConversionEntry FindEntry(LVPath path, IVIConversionBehavior conversionBehavior)
        {
            if (TryFindEntries(path, out var entryList))
            {
                return MatchBehavior(conversionBehavior, entryList);
            }

            return null;
        }

        /// <summary>
        /// Find a list of conversion entries based on the old LV file path.
        /// </summary>
        /// <param name="path">LV Path for which to find the entries.</param>
        /// <param name="entryList">out list of conversion entries matching <paramref name="path"/>.</param>
        /// <returns>true if we found entry(ies) matching the input path</returns>
        public bool TryFindEntries(LVPath path, out IEnumerable<ConversionEntry> entryList)
        {
            // Lock on the dictionary instance; Reset swaps in a new instance, so a lock taken
            // before the swap does not guard the new one.
            lock (_entries)
            {
                bool result = _entries.TryGetValue(path, out List<ConversionEntry> entries);
                // On a miss the out value is an empty sequence rather than null, so callers can
                // enumerate without checking the result.
                entryList = entries ?? Enumerable.Empty<ConversionEntry>();
                return result;
            }
        }

        /// <summary>
        /// Find a list of conversion entries based on the old LV file path.
        /// </summary>
        /// <param name="path">Path for which to find the entries.</param>
        /// <param name="entryList">out list of conversion entries matching <paramref name="path"/>.</param>
        /// <returns>true if we found entry(ies) matching the input path</returns>
        public bool TryFindEntries(string path, out IEnumerable<ConversionEntry> entryList)
        {
            return TryFindEntries(LVPathHelper.CreateLVPath(path), out entryList);
        }

        ///<summary>
        /// Flat collection of all entries stored by this class
        /// </summary>
        public IEnumerable<ConversionEntry> AllEntries => _entries.SelectMany(pair => pair.Value);

        private bool TryFindEntriesNoLock(LVPath path, out List<ConversionEntry> entryList)
        {
            // A null or empty path gives an empty list that is not stored, and false, so the
            // caller creates a new entry; one with an empty path joins the list kept under it.
            if (LVPathHelper.IsNullOrEmpty(path))
            {
                entryList = new List<ConversionEntry>();
                return false;
            }

            return _entries.TryGetValue(path, out entryList);
        }

        /// <summary>
        /// This method find the best candidate entry for the expected behavior.
        /// There might be entries with no behavior and other with custom behaviors.
        /// </summary>
        /// <param name="expectedBehavior">Behavior to search for</param>
        /// <param name="entryList">Entries to search through</param>
        /// <returns>Conversion entry if it fits the expected behavior</returns>
        private ConversionEntry MatchBehavior(IVIConversionBehavior expectedBehavior, IEnumerable<ConversionEntry> entryList)
        {
            if (expectedBehavior != null)
            {
                // Entries with no behavior match any expected behavior, and typed behaviors match
                // by exact runtime type, so a derived behavior type does not match its base type.
                // The first candidate in insertion order wins.
                return entryList.FirstOrDefault(en => en.ConversionBehavior == null || (en.ConversionBehavior.GetType() == expectedBehavior.GetType()));
            }
            // With no expected behavior the oldest entry for the path is returned, whatever its
            // behavior.
            return entryList.FirstOrDefault();
        }

        /// <summary>
        /// This function will check the list of entries and return the first one if it exists.
        /// If there is no entry, it will create a new one.        
        /// </summary>
        /// <param name="classicFile">Classic File which should be converted.</param>
        /// <param name="package">The Conversion Package that entry should be chained from.  If null, this entry will be its own package</param>
        /// <param name="fileType">File type</param>
        /// <param name="conversionBehavior">Behavior of the conversion</param>
        /// <param name="entry">IN/OUT Entry that may either be existing, or a new one</param>
        /// <returns> If the entry was added to the list</returns>
        internal bool GetOrAddEntryForPackage(ClassicFile classicFile, ConversionPackage package, ClassicFileType fileType, IVIConversionBehavior conversionBehavior, out ConversionEntry entry)
        {
            // If called off of main thread, the ConversionEntryCreated event has race condition around the package event handler
            // Further, the packager may delay adding the new entry to the list which can cause race condition p
            if (!classicFile.Host.CheckAccess())
                throw new InvalidOperationException("GetOrAddEntryForPackage should be called from the main thread.");

            LVPath path = classicFile.Path;

            entry = null;
            bool entryAdded;
            // A path already present yields that list; an empty or missing path goes to the else
            // branch, where the entry joins the list keyed under a non-null path. Access here is unlocked, which relies on
            // the main-thread check above.
            if (TryFindEntriesNoLock(path, out var entryList))
            {
                // only one file of file type self should be added
                if (entryList.Count > 1 && conversionBehavior == null)
                {
                    throw new InvalidStateException("All calls to GetOrAddEntryForPackage without custom ConversionBehavior should only have one value in the list.");
                }

                entry = MatchBehavior(conversionBehavior, entryList);
                // No match only happens when a custom behavior is given and every existing entry
                // has a different behavior type, so a second entry for the same path is created
                // beside the others.
                entryAdded = entry == null;
            }
            else
            {
                entryList = new List<ConversionEntry>();
                if (path != null)
                    entryList = _entries.GetOrAdd(path, entryList);
                entryAdded = true;
            }

            if (entryAdded)
            {
                // The file type is checked only when an entry is about to be created; lookups that
                // reuse an entry accept a null file type.
                Verifier.VerifyArgumentIsNotNull(fileType, nameof(fileType));
                entry = new ConversionEntry(classicFile, conversionBehavior)
                {
                    // DO NOT USE ConvertStarting, UseClassicFileOnRunningLabVIEW reports it incorrectly
                    StartTime = DateTime.Now,
                    ClassicFile = classicFile
                };

                // The event fires before the entry joins the list, so a handler that looks the
                // path up again will not yet see this entry. The sender is the entry itself,
                // unlike the phase and abort events, which pass this manager.
                ConversionEntryCreated?.Invoke(entry, new ConversionEntryEventArgs(entry));
                // For a non-null path the list was either just stored in the dictionary or fetched
                // from it, so adding to it updates the stored entries without writing back to the dictionary.
                entryList.Add(entry);
            }

            // An existing entry is also added to the package, so a package may receive an entry
            // created for another package earlier.
            if (package != null)
            {
                package.AddEntry(entry);
            }
            // True only when a new entry was built; a reused entry returns false but is still
            // passed out.
            return entryAdded;
        }

        /// <summary>
        /// Convenience method to notify subscribers of phase change
        /// </summary>
        /// <param name="entry">Entry that has changed phases.</param>
        internal void OnPhaseChanged(ConversionEntry entry)
        {
            ConversionEntryPhaseChanged?.Invoke(this, new ConversionEntryEventArgs(entry));
        }

        /// <summary>
        /// Convenience method to notify subscribers of an entry being aborted.
        /// </summary>
        /// <param name="entry">Aborted entry</param>
        internal void OnAborted(ConversionEntry entry)
        {
            ConversionEntryAborted?.Invoke(this, new ConversionEntryEventArgs(entry));
        }

        /// <summary>
        /// Kept as an empty method so existing callers still compile; calling it changes nothing.
        /// </summary>
        [Obsolete("Do not use this method to make the converted file's name unique. If necessary, update the ConvertedFileName property of the corresponding ConversionEntryBuilder before building the ConversionEntry.")]
        public void MakeNextGenFileNameUnique(ConversionEntry entry) { }

        private ConcurrentDictionary<LVPath, List<ConversionEntry>> _entries = new ConcurrentDictionary<LVPath, List<ConversionEntry>>();
    }

    /// <summary>
    /// Use this object when you need to return an event for a conversion package
    /// </summary>
    public class ConversionPackageEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the conversion packager.
        /// </summary>
        public ConversionPackage ConversionPackage { get; private set; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        public ConversionPackageState State { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionPackageEventArgs"/> class.
        /// </summary>
        /// <param name="conversionPackage">The conversion packager.</param>
        /// <param name="state">The state.</param>
        public ConversionPackageEventArgs(ConversionPackage conversionPackage, ConversionPackageState state)
        {
            this.ConversionPackage = conversionPackage;
            this.State = state;
        }
    }

    /// <summary>
    /// Use this object to fire progress bar events
    /// </summary>
    public class ConversionOutputWriterEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the weight of the progress event.
        /// </summary>
        public float Weight { get; private set; }

        /// <summary>
        /// Gets the conversion packager.
        /// </summary>
        public ConversionPackage ConversionPackage { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionOutputWriterEventArgs"/> class.
        /// </summary>
        /// <param name="conversionPackage">The conversion packager.</param>
        /// <param name="weight">The weight.</param>
        public ConversionOutputWriterEventArgs(ConversionPackage conversionPackage, float weight)
        {
            this.ConversionPackage = conversionPackage;
            this.Weight = weight;
        }
    }
}
