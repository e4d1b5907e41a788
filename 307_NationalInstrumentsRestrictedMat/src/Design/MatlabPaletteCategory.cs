using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Matlab;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Method palette category for MATLAB node
    /// </summary>
    public abstract class MatlabPaletteCategory : NationalInstruments.SourceModel.PaletteElementCategory, IModelObserver
    {
        /// <summary>
        /// The category holds its envoy only weakly, so every use re-reads Target and must handle
        /// the envoy having been collected.
        /// </summary>
        private readonly WeakReference _matlabEnvoyWeakReference;
        private readonly string _paletteIdentifier;

        protected MatlabPaletteCategory(string name, string image, string uniqueId, string paletteIdentifier, double weight, Envoy envoy)
            : base(name, image, uniqueId, weight)
        {
            _paletteIdentifier = paletteIdentifier;
            // The assert runs after the weak reference is built, so a null envoy still yields a
            // category whose palette stays empty.
            _matlabEnvoyWeakReference = new WeakReference(envoy);
            Log.AssertIsNotNull(0u, envoy, "envoy passed into MatlabPaletteCategory constructor was null");
        }

        #region IModelObserver

        /// <summary>
        /// Called when a <see cref="NationalInstruments.SourceModel.Element"/> is added to a container.
        /// </summary>
        /// <param name="owner">The <see cref="NationalInstruments.SourceModel.Element"/> where the addition occurred. </param>
        /// <param name="newComponent">The newly added component.</param>
        /// <param name="insertedAtIndex">The index at which the element was inserted.</param>
        /// <param name="transactionItem">The <see cref="NationalInstruments.SourceModel.TransactionItem"/> for the addition.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only additions directly under the definition's scope matter; changes elsewhere in
            // the model are ignored.
            if (owner == Scope)
            {
                Envoy envoy = newComponent as Envoy;
                // IsEntryPointReference also filters out non-envoy components, because the as-cast
                // gives null and a null envoy never matches the keyword.
                if (IsEntryPointReference(envoy))
                {
                    AddPaletteElement(envoy);
                }
            }
        }

        /// <summary>
        /// Called when a <see cref="NationalInstruments.SourceModel.Element"/> instance is removed from a container.
        /// </summary>
        /// <param name="owner">The <see cref="NationalInstruments.SourceModel.Element"/> where the removal ocurred.</param>
        /// <param name="oldComponent">The component that was removed.</param>
        /// <param name="transactionItem">The <see cref="NationalInstruments.SourceModel.TransactionItem"/> for the removal.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (owner == Scope)
            {
                Envoy envoy = oldComponent as Envoy;
                if (IsEntryPointReference(envoy))
                {
                    RemovePaletteElementsForEnvoy(envoy);
                }
            }
        }

        /// <summary>
        /// Called when a property value has changed on a <see cref="NationalInstruments.SourceModel.Element"/>.
        /// </summary>
        /// <param name="modelElement">The <see cref="NationalInstruments.SourceModel.Element"/> whose property changed.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="transactionItem">The <see cref="NationalInstruments.SourceModel.TransactionItem"/> for the property change.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A rename of the script's own envoy changes the category title and rebuilds every
            // item, since items are matched to envoys by display name.
            if (propertyName.Equals(Envoy.NamePropertySymbol.Name))
            {
                Envoy envoy = _matlabEnvoyWeakReference.Target as Envoy;
                if (envoy != null && modelElement == envoy)
                {
                    Display = LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
                    PopulatePalette();
                }
            }
            // Icon changes are not filtered by element, so any observed element's icon change
            // refreshes the image.
            if (propertyName.Equals(IconLayerProviderService.IconLayerPropertyName))
            {
                RefreshImage();
            }
        }

        /// <summary>
        /// Called when a <see cref="NationalInstruments.SourceModel.Element"/> is detached.
        /// </summary>
        /// <param name="modelElement">The <see cref="NationalInstruments.SourceModel.Element"/> that is being detached.</param>
        public bool ModelDetached(Element modelElement)
        {
            Envoy envoy = _matlabEnvoyWeakReference.Target as Envoy;
            // Returning true only for the script's own envoy reports that this detach was handled,
            // after the items are cleared.
            if (envoy != null && modelElement == envoy)
            {
                ClearElements();
                return true;
            }

            return false;
        }

        #endregion

        #region PaletteCategory

        /// <summary>
        /// Create the palette image for a specific view model.
        /// </summary>
        /// <param name="destination">The view model onto which the category or palette element will be rendered.</param>
        /// <param name="host">The <see cref="NationalInstruments.Composition.ICompositionHost"/> associated with the palette element's workspace.</param>
        /// <param name="renderSize">The size at which to render the image</param>
        public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            // Without a loaded MATLAB definition the category falls back to the base image.
            var matlabDefinition = (_matlabEnvoyWeakReference.Target as Envoy)?.ReferenceDefinition as MatlabDefinition;
            if (matlabDefinition != null)
            {
                return DocumentCategoryIconHelper.CreateCategoryPaletteImage(matlabDefinition.Icon.Model, host);
            }

            return base.CreatePaletteImage(destination, host, renderSize);
        }
        #endregion

        /// <summary>
        /// Gets the MATLAB file contents and populates the palette with the palette contents
        /// </summary>
        protected void LoadEnvoyAndPopulatePalette()
        {
            Envoy envoy = _matlabEnvoyWeakReference.Target as Envoy;
            // The read lock keeps the envoy stable while its state and load status are checked; a
            // null envoy gives a null lock, which using accepts.
            using (envoy?.AcquireModelReadLock())
            {
                if (envoy != null && envoy.IsValidState())
                {
                    // The envoy is observed even before its file loads, so renames and detaches
                    // are seen during the asynchronous load.
                    envoy.AddObserver(this);

                    // An already loaded file is populated synchronously; otherwise loading is
                    // deferred to a UI activity.
                    if (envoy.IsReferencedFileLoaded())
                    {
                        Scope?.AddObserver(this);
                        PopulatePalette();
                        return;
                    }

                    // The load runs at no lower than the envoy's worker priority, e.g. higher of
                    // the two when one is raised.
                    AsyncTaskPriorityToken envoyPriority = AsyncTaskPriorityHelpers.MaxPriority(envoy.AssociatedWorkerPriority, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
                    // The task is not awaited, so this method returns before the palette is
                    // filled.
                    AsyncHelpers.IgnoreAwait(envoy.Project.ScheduledActivityManager.RunUIActivityAsync(envoyPriority, LocalizationHelpers.NotLocalized("Load envoy and populate palette"), LoadEnvoyAndPopulatePaletteAsync));
                }
            }
        }

        private async Task LoadEnvoyAndPopulatePaletteAsync()
        {
            try
            {
                // The envoy is re-read because it may have been collected or invalidated between
                // scheduling and running.
                Envoy envoy = _matlabEnvoyWeakReference.Target as Envoy;
                if (envoy != null && envoy.IsValidState())
                {
                    // Scope is only reliable while the load result is held, so observing and
                    // populating happen inside the using block.
                    using (await envoy.LoadAsync())
                    {
                        Scope?.AddObserver(this);
                        PopulatePalette();
                        return;
                    }
                }
            }
            catch (EnvoyLoadException)
            {
                // If the load fails, the palette is not populated.
            }
        }

        private Envoy Scope
        {
            get { return ((_matlabEnvoyWeakReference.Target as Envoy)?.ReferenceDefinition as MatlabDefinition)?.Scope; }
        }

        /// <summary>
        /// Remove a specific palette element
        /// </summary>
        /// <param name="element">The palette element to remove</param>
        private void RemovePaletteElement(MatlabEntryPointPaletteElementLeaf element)
        {
            if (element != null)
            {
                RemoveElement(element, false);
            }
        }

        private string GetPaletteElementUniqueId(Envoy envoy)
        {
            // Item ids are the category id plus the envoy identifier, e.g. "Cat" and "f1" give
            // "Cat_f1".
            return UniqueId + "_" + envoy.Identifier;
        }

        private void PopulatePalette()
        {
            // Clearing first makes repeated population idempotent instead of duplicating items.
            ClearElements();

            if (Scope != null)
            {
                foreach (var envoy in Scope.Envoys.Where(IsEntryPointReference))
                {
                    AddPaletteElement(envoy);
                }
            }
        }
        
        private void AddPaletteElement(Envoy envoy)
        {
            // An envoy with several data providers can add one item per provider that has data for
            // this palette.
            foreach (var data in envoy.QueryService<IProvideMergeScriptData>())
            {
                // Only the first merge data entry matching this palette's identifier is used;
                // entries for other palettes are skipped.
                MergeScriptData mergeScriptData = data.MergeScriptData.FirstOrDefault(m => m.PaletteIdentifier == _paletteIdentifier);
                if (mergeScriptData != null)
                {
                    var paletteElementLeaf = new MatlabEntryPointPaletteElementLeaf(GetPaletteElementUniqueId(envoy), envoy, _paletteIdentifier)
                    {
                        Display = envoy.Name.Last,
                        Target = mergeScriptData.MergeText
                    };
                    AddElement(paletteElementLeaf);
                }
            }
        }

        private static bool IsEntryPointReference(Envoy envoy)
        {
            return envoy?.ModelDefinitionType == MatlabEntryPoint.ModelDefinitionTypeKeyword;
        }

        private void RemovePaletteElementsForEnvoy(Envoy envoy)
        {
            // ToList snapshots the matches because removing while enumerating Elements would
            // modify the collection being iterated.
            foreach (var paletteElement in GetEntryPointPaletteElementsForEnvoy(envoy).ToList())
            {
                RemovePaletteElement(paletteElement);
            }
        }

        private IEnumerable<MatlabEntryPointPaletteElementLeaf> GetEntryPointPaletteElementsForEnvoy(Envoy envoy)
        {
            // Matching is by display name, so two entry points sharing a last name segment are
            // removed together.
            return Elements.OfType<MatlabEntryPointPaletteElementLeaf>().Where(e => e.Display == envoy?.Name.Last);
        }
    }
}
