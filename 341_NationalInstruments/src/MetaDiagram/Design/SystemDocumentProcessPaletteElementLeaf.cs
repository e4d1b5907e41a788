using System;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// A <see cref="PaletteElementLeaf"/> that can be initialized from a <see cref="ISystemModelContent"/>.
    /// This is the leaf class that isn't backed by data from a file.
    /// </summary>
    public class SystemDocumentProcessPaletteElementLeaf : PaletteElementLeaf, ISystemDocumentPaletteElement, IModelObserver
    {
        /// <summary>
        /// Constructor to create this element. The init method is the second called and is used for culture specific actions.
        /// </summary>
        /// <param name="name">The name of the new item.</param>
        /// <param name="tooltip">The tooltip of the new item.</param>
        /// <param name="target">The content of the clipboard's data. Usually "$new(<Typename>) assembly-qualified to be transmitted, received and deserialized safely. There are unit tests specifically for this.</param>
        /// <param name="uniqueId">The unique id of the new item.</param>
        /// <param name="weight">How high up in the palette the item should show-up.</param>
        /// <param name="content">The system model content to apply.</param>
        /// <param name="propertyMapperService">The service responsible for user properties.</param>
        /// <param name="paletteManager">The palette manager giving us the backing object.</param>
        public SystemDocumentProcessPaletteElementLeaf(string name, string tooltip, string target, string uniqueId, double weight, ISystemModelContent content, IPropertyMapperService propertyMapperService, IFacadeBackedPaletteManager paletteManager)
            : base(name, string.Empty, target, uniqueId, weight)
        {
            // Weak references keep the palette from holding the model item or service in memory;
            // either getter may return null later.
            _contentWeakReference = new WeakReference(content);
            _propertyMapperServiceWeakReference = new WeakReference(propertyMapperService);

            PaletteManager = paletteManager;
        }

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

        /// <inheritdoc/>
        public override bool Visible
        {
            get
            {
                ISystemModelContent systemModelContent = SystemModelContent;
                // Only Element content can take the read lock; other or collected content falls
                // back to the base visibility.
                if (systemModelContent is Element element)
                {
                    // The lock keeps the rooted check and the symbol read consistent with each
                    // other during concurrent model edits.
                    using (element.AcquireModelReadLock())
                    {
                        // The SystemModelContent has to be rooted to be shown in the palette
                        if (!systemModelContent.IsRooted())
                        {
                            return false;
                        }

                        // The SystemModelContent can choose not to be displayed in the palette
                        return systemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInPalette);
                    }
                }

                return base.Visible;
            }
        }

        #region Observations

        /// <inheritdoc/>
        public virtual void Initialize()
        {
            var content = SystemModelContent;
            // Throws if the content was collected, since IsRooted is called on a null result;
            // unrooted content is never observed.
            if (content.IsRooted())
            {
                content.AddObserver(this);
            }
        }

        /// <inheritdoc/>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // An empty key name is passed when there is no manager, so the helper still runs.
            SystemDiagramProcessPaletteElementHelper.OnModelPropertyChanged(PaletteManager?.PaletteKey.BaseName ?? string.Empty, this, transactionItem);
        }

        /// <inheritdoc/>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Any child removal under the observed content is forwarded; the helper decides
            // whether this entry is affected.
            SystemDiagramProcessPaletteElementHelper.OnItemRemoved(this, transactionItem);
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #endregion

        /// <inheritdoc/>
        public override PlatformImage CreatePaletteImage(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize)
        {
            ISystemModelContent systemModelContent = SystemModelContent;
            IPropertyMapperService propertyMapperService = PropertyMapperService;
            if (systemModelContent != null && propertyMapperService != null)
            {
                // Same rectangle background as the fallback below, with metadata layers added over
                // it.
                return SystemDocumentPaletteUtilities.CreatePaletteImage(destination, propertyMapperService, systemModelContent, @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GsdItemRectangle_40x40.xml", ImagePath);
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
