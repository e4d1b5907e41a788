using System;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// A <see cref="PaletteElementCategory"/> that can be initialized from a <see cref="ISystemModelContent"/>.
    /// </summary>
    public class SystemDocumentProcessPaletteElementCategory : PaletteElementCategory, ISystemDocumentPaletteElement, IModelObserver
    {
        /// <summary>
        /// Constructor to create this element. The init method is the second called and is used for culture specific actions.
        /// </summary>
        /// <param name="name">The name of the new item.</param>
        /// <param name="tooltip">The tooltip of the new item.</param>
        /// <param name="uniqueId">The unique id of the new item.</param>
        /// <param name="weight">How high up in the palette the item should show-up.</param>
        /// <param name="content">The system model content to apply.</param>
        /// <param name="propertyMapperService">The service responsible for user properties.</param>
        /// <param name="paletteManager">The palette manager giving us the backing object.</param>
        public SystemDocumentProcessPaletteElementCategory(string name, string tooltip, string uniqueId, double weight, ISystemModelContent content, IPropertyMapperService propertyMapperService, IFacadeBackedPaletteManager paletteManager)
            : base(name, string.Empty, uniqueId, weight)
        {
            // Weak references let the palette entry outlive the model item and service without
            // keeping them in memory; the getters return null once collected.
            _contentWeakReference = new WeakReference(content);
            _propertyMapperServiceWeakReference = new WeakReference(propertyMapperService);
            // Held strongly; it supplies the palette key name passed on each property change.
            PaletteManager = paletteManager;
        }

        #region Observations

        /// <summary>
        /// Connect model observations.
        /// </summary>
        public virtual void Initialize()
        {
            var content = SystemModelContent;
            // Throws if the content was collected, since IsRooted is called on a null result;
            // unrooted content gets no observer, so it never refreshes or removes itself.
            if (content.IsRooted())
            {
                content.AddObserver(this);
            }
        }

        /// <summary>
        /// Observe when properties and relationships are changed on a model element.
        /// </summary>
        /// <param name="modelElement">The element that has changed.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for this change.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A missing manager passes an empty key name rather than skipping the notification.
            SystemDiagramProcessPaletteElementHelper.OnModelPropertyChanged(PaletteManager?.PaletteKey.BaseName ?? string.Empty, this, transactionItem);
        }

        /// <summary>
        /// Observe when a model element is added to its parent.
        /// </summary>
        /// <param name="owner">The owner of the item.</param>
        /// <param name="newComponent">The new component.</param>
        /// <param name="insertedAtIndex">The insertion index.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for this change.</param>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Observe when a model element is removed from its parent.
        /// </summary>
        /// <param name="owner">The owner of the item.</param>
        /// <param name="oldComponent">The old component.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for this change.</param>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Any child removal under the observed content is forwarded; the helper decides
            // whether this entry is affected.
            SystemDiagramProcessPaletteElementHelper.OnItemRemoved(this, transactionItem);
        }

        /// <summary>
        /// The model is no longer visible to this observer, because it has been rooted in a location that the
        /// observer is not weakly observing, or because it has become unrooted and the observer is weakly rooted.
        /// </summary>
        /// <param name="modelElement">The element that has been detached.</param>
        /// <returns>Whether this observer did in fact observe the model.</returns>
        public virtual bool ModelDetached(Element modelElement)
        {
            // Always reports that the model was observed.
            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the system model content
        /// </summary>
        protected ISystemModelContent SystemModelContent => _contentWeakReference.Target as ISystemModelContent;

        /// <summary>
        /// Gets the property mapper service
        /// </summary>
        protected IPropertyMapperService PropertyMapperService => _propertyMapperServiceWeakReference.Target as IPropertyMapperService;

        /// <summary>
        /// Gets the PaletteManager for this item
        /// </summary>
        protected IFacadeBackedPaletteManager PaletteManager { get; private set; }
        #endregion

        /// <summary>
        /// Creates the Icon for this object.
        /// </summary>
        /// <param name="destination">The destination where visual brushes are created from resources.</param>
        /// <param name="renderSize">The maximum size to render into.  Its size may be (and often is) infinite.</param>
        /// <returns>The palette image.</returns>
        public override PlatformImage CreatePaletteImage(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize)
        {
            // Each weak reference is read once into a local, so a collection between the check and
            // the use cannot produce null.
            IPropertyMapperService propertyMapperService = PropertyMapperService;
            ISystemModelContent systemModelContent = SystemModelContent;
            if (propertyMapperService != null && systemModelContent != null)
            {
                // Categories use their own background, while leaves use the item rectangle.
                return SystemDocumentPaletteUtilities.CreatePaletteImage(destination, propertyMapperService, systemModelContent, @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ProjectItemsCategoryDefaultBackground_40x40.xml", ImagePath);
            }

            // Used once either weak target has been collected.
            return PaletteElement.CreatePaletteImage(destination, @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GsdItemRectangle_40x40.xml", ImagePath, null, null, false, renderSize);
        }

        #region Data

        private readonly WeakReference _contentWeakReference;
        private readonly WeakReference _propertyMapperServiceWeakReference;

        #endregion
    }
}
