using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Represents a palette category for a library, which contains each requested entry point
    /// in the library.
    /// </summary>
    public abstract class ExternalLibraryPaletteCategory : PaletteElementCategory, IModelObserver, IReferencedFileRefreshedObserver
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ExternalLibraryPaletteCategory" /> class. 
        /// </summary>
        /// <param name="name">The name of the element.</param>
        /// <param name="image">The image URI of the element.</param>
        /// <param name="uniqueId">The unique id of this element.</param>
        /// <param name="paletteIdentifier">The palette identifier of the palette this category belongs to.</param>
        /// <param name="weight">The weight of this palette category.</param>
        /// <param name="envoy">The library envoy this category represents</param>
        protected ExternalLibraryPaletteCategory(string name, string image, string uniqueId, string paletteIdentifier, double weight, Envoy envoy) 
            : base(name, image, uniqueId, weight)
        {
            PaletteIdentifier = paletteIdentifier;
            _libraryEnvoyWeakReference = new WeakReference(envoy);
            // The weak reference is still stored when envoy is null; later accesses then treat the
            // category as having no library.
            Core.Log.AssertIsNotNull(727300002u, envoy, $"envoy passed into {nameof(ExternalLibraryPaletteCategory)} constructor was null");
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Invoked when a component has been added to the model.
        /// </summary>
        /// <param name="owner">The owner in the model.</param>
        /// <param name="newComponent">The component that has been added.</param>
        /// <param name="insertedAtIndex">The zero-based index into <paramref name="owner"/> where <paramref name="newComponent"/> has been inserted.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only changes directly under the library's scope concern this category.
            if (owner == Scope)
            {
                var newEnvoy = newComponent as Envoy;
                // IsEntryPointReference dereferences its argument, so a component that is not an
                // Envoy is skipped before reaching it.
                if (newEnvoy != null && IsEntryPointReference(newEnvoy))
                {
                    AddPaletteElement(newEnvoy);
                }
            }
        }

        /// <summary>
        /// Invoked when a component has been removed from the model.
        /// </summary>
        /// <param name="owner">The owner in the model.</param>
        /// <param name="oldComponent">The component that has been removed.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (owner == Scope)
            {
                var removedEnvoy = oldComponent as Envoy;
                if (removedEnvoy != null && IsEntryPointReference(removedEnvoy))
                {
                    // Removal matches leaves by display name, so every leaf showing the same name
                    // as this envoy is removed.
                    RemovePaletteElementsForEnvoy(removedEnvoy);
                }
            }
        }

        /// <summary>
		/// This reference type element has changed.
		/// </summary>
		/// <param name="modelElement">The element in the model where the change occurred.</param>
		/// <param name="propertyName">The name of the changed property.</param>
		/// <param name="transactionItem">The associated transaction item.</param>
		public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
			if (propertyName.Equals(Envoy.NamePropertySymbol.Name))
			{
				var envoy = _libraryEnvoyWeakReference.Target as Envoy;
                // Name changes of other elements are ignored.
                if (envoy != null && ReferenceEquals(modelElement, envoy))
                {
                    // respond to changes in the display name (based off of the library name)
                    Display = LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
                    // The whole palette is rebuilt because each leaf's merge text holds names
                    // relative to the library.
                    AsyncHelpers.IgnoreAwait(PopulatePaletteAsync());
                }
			}

            // Icon layer changes only need the image redrawn, not a rebuild.
            if (propertyName.Equals(IconLayerProviderService.IconLayerPropertyName))
            {
                RefreshImage();
            }
        }

        /// <summary>
		/// Invoked when an element has been detached.
		/// </summary>
		/// <param name="modelElement">The model element that changed.</param>
		public virtual bool ModelDetached(Element modelElement)
        {
			var envoy = _libraryEnvoyWeakReference.Target as Envoy;
			if (envoy != null && ReferenceEquals(modelElement, envoy))
			{
				// Elements are cleared only when the library envoy itself detaches; it returns
				// false for other elements.
				ClearElements();
				return true;
			}

			return false;
        }

	    /// <summary>
	    /// Results in the creation of the image for the external library palette category.
	    /// </summary>
	    /// <param name="destination">View model for which to create the item.</param>
	    /// <param name="renderSize">The size needed to render the image.</param>
	    public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
	    {
	        if (_libraryEnvoyWeakReference.Target is Envoy envoy && 
	            envoy.ReferenceDefinition is ExternalLibraryDefinition externalLibraryDefinition)
	        {
	            return DocumentCategoryIconHelper.CreateCategoryPaletteImage(externalLibraryDefinition.Icon.Model, externalLibraryDefinition.Host);
	        }
	        
            return base.CreatePaletteImage(destination, host, renderSize);
        }

        /// <summary>
        /// Loads the envoy to get at the exports.
        /// </summary>
        public virtual Task InitializeAsync()
        {
            return LoadEnvoyAndPopulatePaletteAsync();
        }

        /// <summary>
        /// Loads the envoy to get at the exports, and then populates the palette with supported entry points.
        /// </summary>
        protected Task LoadEnvoyAndPopulatePaletteAsync()
        {
            var envoy = _libraryEnvoyWeakReference.Target as Envoy;
            // The using statement accepts a null lock, so a collected envoy skips the block
            // without throwing.
            using (envoy?.AcquireModelReadLock())
            {
                if (envoy != null && envoy.IsValidState())
                {
                    // Observers are registered before loading so renames and refreshes during the
                    // load are seen.
                    envoy.AddObserver(this);
                    envoy.QueryService<IReferencedFileService>().FirstOrDefault()?.AddRefreshObserver(this);
                    // When the file is already loaded the palette is filled at once; otherwise the
                    // load is scheduled as a UI activity.
                    if (envoy.IsReferencedFileLoaded())
                    {
                        Scope?.AddObserver(this);
                        return PopulatePaletteAsync();
                    }

                    // Runs at least at normal worker priority, or higher if the envoy's own
                    // priority is higher.
                    var priorityToken = AsyncTaskPriorityHelpers.MaxPriority(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, envoy.AssociatedWorkerPriority);
                    return envoy.Project.ScheduledActivityManager.RunUIActivityAsync(priorityToken, "Load envoy and populate palette", LoadEnvoyAndPopulatePaletteUIActivityAsync);
                }
            }
            return AsyncHelpers.CompletedTask;
        }
        #endregion

        #region IReferencedFileRefreshedObserver Methods

        /// <summary>
        /// Invoked when the referenced file is refreshing to indicate that the library has been
        /// unloaded.
        /// </summary>
        /// <param name="envoy">The envoy for the associated referenced file</param>
        /// <param name="args">Provides information regarding important updates on refresh.</param>
        public Task OnFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            return Task.CompletedTask;
        }
        
        /// <summary>
		/// Invoked when a referenced file has been refreshed.
		/// </summary>
		/// <param name="envoy">The envoy for the associated referenced file</param>
		/// <param name="args">The event arguments related to this refresh.</param>
		public Task OnFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
		{
			// A failed refresh leaves the existing elements untouched.
			if (args.RefreshCompletedSuccessfully)
			{
				using (envoy.AcquireModelReadLock())
				{
                    // The scope may be a new object after a refresh, so the observer is attached
                    // again before repopulating.
                    Scope?.AddObserver(this);
					return PopulatePaletteAsync();
				}
            }
			
            return Task.CompletedTask;
        }
        #endregion

        #region Private Methods

        async Task LoadEnvoyAndPopulatePaletteUIActivityAsync()
        {
            try
            {
                var envoy = _libraryEnvoyWeakReference.Target as Envoy;
                if (envoy != null && envoy.IsValidState())
                {
                    // The load result is disposed once populating finishes, so elements must not
                    // depend on it staying loaded.
                    using (await envoy.LoadAsync())
                    {
                        Scope?.AddObserver(this);
                        await PopulatePaletteAsync();
                    }
                }
            }
            catch (EnvoyLoadException) { }
        }

        /// <summary>
		/// Adds a palette element.
		/// </summary>
		void AddPaletteElement(ExternalLibraryEntryPointPaletteElementLeaf paletteElement)
		{
			AddElement(paletteElement);
		}

		void RemovePaletteElement(ExternalLibraryEntryPointPaletteElementLeaf element)
		{
			if(element != null)
			{
				RemoveElement(element);
			}
		}

        string GetPaletteElementUniqueId(Envoy envoy)
        {
            return PaletteElement.CreateQualifiedNameIdentifier(envoy.MakeRelativeDependencyName());
        }

        /// <summary>
        /// Populates the palette with supported entry points.
        /// </summary>
        protected virtual Task PopulatePaletteAsync()
        {
            // Clearing first makes repeated population idempotent instead of duplicating leaves.
            ClearElements();
            if (Scope != null)
            {
                // query envoy services to see if it supports merge script data target names
                // and supply a candidates.
                var entryPointEnvoys = Scope.Envoys.Where(IsEntryPointReference);
                foreach (var entryPointEnvoy in entryPointEnvoys)
                {
                    AddPaletteElement(entryPointEnvoy);
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        void AddPaletteElement(Envoy envoy)
        {
            // Each provider with data for this palette adds its own leaf, so one envoy can yield
            // several leaves.
            foreach (var mergeDataProvider in envoy.QueryService<IProvideMergeScriptData>())
            {
                var mergeScriptData = mergeDataProvider.MergeScriptData.FirstOrDefault(data =>
                    data.PaletteIdentifier == PaletteIdentifier);
                if (mergeScriptData != null)
                {
                    // The unique id comes from the relative dependency name, so it is the same for
                    // the same entry point across rebuilds.
                    var paletteElementLeaf = new ExternalLibraryEntryPointPaletteElementLeaf(GetPaletteElementUniqueId(envoy), envoy, PaletteIdentifier)
                    {
                        Display = envoy.Name.Last,
                        Target = mergeScriptData.MergeText,
                    };
                    AddElement(paletteElementLeaf);
                }
            }
        }

        bool IsEntryPointReference(Envoy envoy)
        {
            return envoy.BindingKeywords.Contains((BindingKeyword)"ExternalEntryPointPaletteSupport");
        }

        void RemovePaletteElementsForEnvoy(Envoy envoy)
        {
            foreach (var element in GetEntryPointPaletteElementsForEnvoy(envoy).ToList())
            {
                RemovePaletteElement(element);
            }
        }

        System.Collections.Generic.IEnumerable<ExternalLibraryEntryPointPaletteElementLeaf> GetEntryPointPaletteElementsForEnvoy(Envoy envoy)
        {
            // Comparing by display name means leaves already renamed away from the envoy's current
            // name are not found.
            return Elements.OfType<ExternalLibraryEntryPointPaletteElementLeaf>().Where(e => e.Display == envoy?.Name.Last);
        }
		#endregion

		#region Fields
		readonly WeakReference _libraryEnvoyWeakReference;

		#endregion

        #region Properties
        /// <summary>
		/// The library envoy for this category.
		/// </summary>
		protected Envoy LibraryEnvoy => _libraryEnvoyWeakReference.Target as Envoy;

        /// <summary>
        /// The palette identifier of the palette this category belongs to.
        /// </summary>
        protected string PaletteIdentifier { get; }

        Envoy Scope
        {
            get
            {
                if (_libraryEnvoyWeakReference.Target is Envoy envoy)
                {
                    // Null when the library has been collected or its definition is not an
                    // external library; callers check for that.
                    return (envoy.ReferenceDefinition as ExternalLibraryDefinition)?.Scope;
                }

                return null;
            }
        }
        #endregion
    }
}
