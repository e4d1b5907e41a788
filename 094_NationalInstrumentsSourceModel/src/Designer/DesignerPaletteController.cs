using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Keeps the loaded palette bases and creates palettes from them.
    /// </summary>
    [Export(typeof(DesignerPaletteController))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class DesignerPaletteController
    {
        /// <summary>
        /// Backing delegate for PaletteElementSelecting; it is read without a lock when relayed, so
        /// subscribers change it only through the compare-exchange loops in the event accessors.
        /// </summary>
        private EventHandler<CancelPaletteElementEventArgs> m_requestedPaletteElementSelection;
        private EventHandler<PaletteElementEventArgs> _paletteElementSelected;

        /// <summary>
        /// Gets or sets the CompositionHost for this controller.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// A list of all the loaders for any custom palettes that have been registered with us.
        /// </summary>
        [ImportMany]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IDesignerPaletteLoader, IPaletteLoaderInfo>> PaletteLoaders { get; set; }

        /// <summary>
        /// A collection of PaletteBase XElements that have been loaded once and stored in the 
        /// in the controller. 
        /// </summary>
        private Dictionary<string, DesignerPaletteBase> PaletteBaseMap { get; set; }

        /// <summary>
        /// DesignerPaletteBases that have already loaded
        /// </summary>
        public IEnumerable<DesignerPaletteBase> LoadedPalettes
        {
            get
            {
                // Returns the live value collection, so callers see later additions and removals,
                // and enumerating it while a base is added or removed throws.
                return PaletteBaseMap.Values;
            }
        }

        /// <summary>
        /// Default constructor for the DesignerPaletteController.
        /// </summary>
        public DesignerPaletteController()
        {
            // Keys are compared by ordinal, case-sensitive string equality, so "Main" and "main"
            // are separate bases.
            PaletteBaseMap = new Dictionary<string, DesignerPaletteBase>();
        }

        /// <summary>
        /// Removes the specified name from the Palette Base Hashtable.
        /// </summary>
        /// <param name="paletteBaseName">The name of the PaletteBase to remove.</param>
        private void RemoveFromPaletteBaseMap(string paletteBaseName)
        {
            if(paletteBaseName != null && PaletteBaseMap.ContainsKey(paletteBaseName))
            {
                PaletteBaseMap.Remove(paletteBaseName);
            }
        }

        /// <summary>
        /// Adds a new palette base to the palette base map.
        /// </summary>
        /// <param name="newPaletteBase">The new PaletteBase DesignerAttribute.</param>
        private void AddToPaletteBaseMap(DesignerPaletteBase newPaletteBase)
        {
            if (newPaletteBase == null)
            {
                return;
            }
            // Adding the same instance twice is a no-op; only a different instance under an
            // existing name is rejected.
            if (!PaletteBaseMap.ContainsKey(newPaletteBase.PaletteBaseName))
            {
                PaletteBaseMap.Add(newPaletteBase.PaletteBaseName, newPaletteBase);
                // Runs only on the first insertion of a name, never when the same instance is
                // added again.
                DoFinalBaseLoadingTasks(newPaletteBase);
            }
            else
            {
                // Reference comparison unless DesignerPaletteBase overloads the operator, so an
                // equal but distinct object still throws.
                if(newPaletteBase != PaletteBaseMap[newPaletteBase.PaletteBaseName])
                {
                    throw new ArgumentException("Cannot overwrite a PaletteBase", "newPaletteBase");
                }
            }
        }

        /// <summary>
        /// Changes the name under which a palette base is stored.
        /// </summary>
        /// <param name="oldName">The current name of the palette base.</param>
        /// <param name="newName">The new name of the palette base.</param>
        internal void ChangePaletteBaseName(string oldName, string newName)
        {
            // A null name, an unknown oldName, or a newName already in use are not caught here;
            // the last makes Add throw, and the base is put back under its old name first.
            if (oldName != null && newName != null && PaletteBaseMap.ContainsKey(oldName))
            {
                DesignerPaletteBase pb = PaletteBaseMap[oldName];
                PaletteBaseMap.Remove(oldName);
                try
                {
                    PaletteBaseMap.Add(newName, pb);
                }
                catch (ArgumentException)
                {
                    PaletteBaseMap[oldName] = pb;
                    throw;
                }
            }
        }

        /// <summary>
        /// Occurs when the user attempts to select a DesignerPaletteElement and allows
        /// a validator to cancel that selection if necessary.
        /// </summary>
        public event EventHandler<CancelPaletteElementEventArgs> PaletteElementSelecting
        {
            // Lock-free subscribe: builds the combined delegate from a snapshot and retries until
            // no other thread replaced the field in between.
            add
            {
                var originalValue = m_requestedPaletteElementSelection;
                EventHandler<CancelPaletteElementEventArgs> assumedValue;
                do
                {
                    assumedValue = originalValue;
                    EventHandler<CancelPaletteElementEventArgs> newValue = (EventHandler<CancelPaletteElementEventArgs>)Delegate.Combine(assumedValue, value);
                    // CompareExchange returns the field's value before the swap; if it differs
                    // from the snapshot, another subscriber won the race and the loop repeats with
                    // the newer list.
                    originalValue = System.Threading.Interlocked.CompareExchange(ref m_requestedPaletteElementSelection, newValue, assumedValue);
                } while(originalValue != assumedValue);
            }
            remove
            {
                var originalValue = m_requestedPaletteElementSelection;
                EventHandler<CancelPaletteElementEventArgs> assumedValue;
                do
                {
                    assumedValue = originalValue;
                    // Delegate.Remove returns the list unchanged when the handler is absent, so
                    // removing an unknown handler is harmless.
                    EventHandler<CancelPaletteElementEventArgs> newValue = (EventHandler<CancelPaletteElementEventArgs>)Delegate.Remove(assumedValue, value);
                    originalValue = System.Threading.Interlocked.CompareExchange(ref m_requestedPaletteElementSelection, newValue, assumedValue);
                } while(originalValue != assumedValue);
            }
        }

        /// <summary>
        /// Occurs when the user selects a DesignerPaletteElement.
        /// </summary>
        public event EventHandler<PaletteElementEventArgs> PaletteElementSelected
        {
            add
            {
                var originalValue = _paletteElementSelected;
                EventHandler<PaletteElementEventArgs> assumedValue;
                do
                {
                    assumedValue = originalValue;
                    EventHandler<PaletteElementEventArgs> newValue = (EventHandler<PaletteElementEventArgs>)Delegate.Combine(assumedValue, value);
                    originalValue = System.Threading.Interlocked.CompareExchange(ref _paletteElementSelected, newValue, assumedValue);
                } while(originalValue != assumedValue);
            }
            remove
            {
                var originalValue = _paletteElementSelected;
                EventHandler<PaletteElementEventArgs> assumedValue;
                do
                {
                    assumedValue = originalValue;
                    EventHandler<PaletteElementEventArgs> newValue = (EventHandler<PaletteElementEventArgs>)Delegate.Remove(assumedValue, value);
                    originalValue = System.Threading.Interlocked.CompareExchange(ref _paletteElementSelected, newValue, assumedValue);
                } while(originalValue != assumedValue);
            }
        }

        /// <summary>
        /// Method to remove a PaletteBase from the HashTable.
        /// </summary>
        /// <param name="paletteBaseName">Name of the pallete base to be removed.</param>
        /// <returns>true if successful, else false.</returns>
        public bool RemovePaletteBase(string paletteBaseName)
        {
            // Duplicates the check in RemoveFromPaletteBaseMap so the caller learns whether
            // anything was removed.
            if(paletteBaseName != null && PaletteBaseMap.ContainsKey(paletteBaseName))
            {
                RemoveFromPaletteBaseMap(paletteBaseName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a DesignerPalette from the given DesignerView.
        /// </summary>
        /// <param name="editControl">The DesignerEditControl who's views palette you want to create.</param>
        /// <returns>New DesignerPalette.</returns>
        public DesignerPalette CreatePalette(DesignerEditControl editControl)
        {
            // Both names must be non-empty; otherwise no palette is built and null is returned
            // rather than an exception.
            string name = editControl.PaletteName;
            string baseName = editControl.PaletteBaseName;
            if (!String.IsNullOrEmpty(name) &&
                !String.IsNullOrEmpty(baseName))
            {
                return CreatePalette(name, baseName);
            }
            return null;
        }

        /// <summary>
        /// Creates a new palette with the given name that looks like the specified base.
        /// </summary>
        /// <param name="name">Name of the palette to create.</param>
        /// <param name="baseName">Name of the base palette to mimic.</param>
        /// <returns>A DesignerPalette corresponding to the specified name and derived from specified base.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "baseName", Justification = "TODO")]
        public DesignerPalette CreatePalette(string name, string baseName)
        {
            if(String.IsNullOrEmpty(name))
            {
                return null;
            }

            // May load and cache a new base as a side effect, so the base stays in the map even if
            // palette creation later fails.
            DesignerPaletteBase paletteBase = GetPaletteBase(baseName);
            if(paletteBase == null)
            {
                // Thrown when no loader is registered under baseName, unlike the null returned for
                // an empty palette name.
                throw new InvalidOperationException("Could not create palette with given baseName: " + baseName);
            }

            // Each palette comes from the composition container, so its creation policy decides
            // whether callers get fresh instances.
            DesignerPalette palette = ((ExportProvider)Host.CompositionContainer).GetExportedValue<DesignerHierarchicalSingleBoxPalette>();
            palette.PaletteBase = paletteBase;
            // The controller relays every palette's selection events through its own events;
            // palettes hold a reference to the controller through these handlers.
            palette.PaletteElementSelecting += OnPaletteElementSelecting;
            palette.PaletteElementSelected += OnPaletteElementSelected;

            //set palette name
            palette.PaletteName = name;
            return palette;
        }

        /// <summary>
        /// Gets the palette base for a specified element.  This will load it into the controller
        /// if it hasn't been loaded before.
        /// </summary>
        /// <param name="name">Name of the palette base to get.</param>
        /// <returns>A DesignerPaletteBase, depending on which loaders registered.</returns>
        public DesignerPaletteBase GetPaletteBase(string name)
        {
            //check to see if we've already loaded the palette base
            if(name != null && PaletteBaseMap.ContainsKey(name))
            {
                // A cached base is returned even if its loaders have since been removed.
                return PaletteBaseMap[name];
            }

            //the base isn't loaded.  find the loader to load it
            IEnumerable<IDesignerPaletteLoader> loaders = GetPaletteLoader(name);
            // Loaders are only tested for existence here; none is invoked to fill the new base.
            if (loaders.Any())
            {
                DesignerPaletteBase paletteBase = ((ExportProvider)Host.CompositionContainer).GetExportedValue<DesignerPaletteBase>();
                // Naming happens before the map insert because the name is the dictionary key.
                paletteBase.PaletteBaseName = name;
                AddToPaletteBaseMap(paletteBase);
                return paletteBase;
            }
            return null;
        }

        /// <summary>
        /// Adds the given xml to the palette base with the given name, if it has already been created.
        /// </summary>
        /// <param name="paletteBaseName">The name of the palette base to add to.</param>
        /// <param name="xmlStream">The xml stream that contains the palette xml.</param>
        /// <returns>True if the method succeeds, otherwise false.</returns>
        public bool AddPaletteXmlIntoGroup(string paletteBaseName, Stream xmlStream)
        {
            // Short-circuit order matters: the null and key checks must precede the indexer, which
            // would throw on a missing key.
            return (paletteBaseName != null && PaletteBaseMap.ContainsKey(paletteBaseName) &&
                PaletteBaseMap[paletteBaseName].AddPaletteXml(xmlStream));
        }

        /// <summary>
        /// Loops through some palette loaders to find the one with the matching name.
        /// </summary>
        ///  <param name="name">The master name of the palette loader.</param>
        ///  <returns>An IEnumerable of Designer Palette Loaders that have the matching PaletteName.</returns>
        internal IEnumerable<IDesignerPaletteLoader> GetPaletteLoader(string name)
        {
            foreach (Lazy<IDesignerPaletteLoader, IPaletteLoaderInfo> info in PaletteLoaders)
            {
                // Exact, case-sensitive match; several loaders may share a name and all are
                // yielded.
                if (name == info.Metadata.PaletteName)
                {
                    // Accessing Value creates the lazy loader export on first use.
                    yield return info.Value;
                }
            }
        }

        private void OnPaletteElementSelected(object sender, PaletteElementEventArgs e)
        {
            // Reading the field twice can race with an unsubscribe between the check and the call,
            // so a concurrent removal may null it.
            if (_paletteElementSelected != null)
            {
                _paletteElementSelected(sender, e);
            }
        }

        private void OnPaletteElementSelecting(object sender, CancelPaletteElementEventArgs e)
        {
            // Handlers may set the cancel flag in e; the palette reads it after this call returns.
            if (m_requestedPaletteElementSelection != null)
            {
                m_requestedPaletteElementSelection(sender, e);
            }
        }

        /// <summary>
        /// Performs any final tasks on a palette base after it has been loaded into the controller.
        /// </summary>
        /// <param name="paletteModel">The palette model, to load any base stuff.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "paletteModel", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void DoFinalBaseLoadingTasks(DesignerPaletteBase paletteModel)
        {
        }
    }
}
