using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Represents a ProjectObserver for the Modes Palette Editor.
    /// </summary>
    public class ModesPaletteEditorProjectObserver : ElementViewModel, IPaletteObserver
    {
        // Root of the palette
        private readonly PaletteElementCategory _rootCategory;
        private readonly Palette _modePalette;

        /// <summary>
        /// Creates a ModesPaletteEditorProjectObserver from an Envoy.
        /// </summary>
        public ModesPaletteEditorProjectObserver(Envoy envoyForPalette) :
            base(envoyForPalette)
        {
            // Falls back to a null PaletteIdentifier when the envoy offers no palette service; in
            // that case IsValidEnvoy matches only merge script data whose identifier is also null.
            var paletteService = envoyForPalette.QueryService<IPaletteService>().FirstOrDefault();
            if (paletteService != null)
            {
                PaletteIdentifier = paletteService.PaletteIdentifier;
            }

            // The mode palette is looked up first because UpdateItem checks it for an existing
            // mode before adding an element here.
            _modePalette = ModesHelpers.GetModePalette(Host, PaletteIdentifier, null);
            // Observes the mode palette so that adding or removing a mode hides or restores the
            // matching source item here.
            _modePalette.NotificationManager.AddObserver(null, this);
            _rootCategory = new PaletteElementCategory("Source Code", ResourceHelpers.MakeResourceString(this, "Resources/CategoryIconSoftware_96.xml"), "_rootModesPalette", 0.5);

            // Fills the palette from the whole envoy tree before change notifications are
            // subscribed to, so each envoy is handled once at startup.
            UpdateItems(envoyForPalette.EnvoyManager);

            // Subscribes to project transactions; this subscription is removed in ModelDetached
            // when this observer's own envoy detaches.
            envoyForPalette.EnvoyManager.TransactionManager.NotificationManager.AddObserver(null, this);
        }

        /// <summary>
        /// Gets and sets the palette identifier.
        /// </summary>
        public string PaletteIdentifier { get; set; }

        /// <summary>
        /// Gets and sets the model definition type.
        /// </summary>
        public BindingKeyword ModelDefinitionType { get; set; }

        /// <summary>
        /// Gets the Envoy represents by this Palette.
        /// </summary>
        public Envoy Model
        {
            get { return (Envoy)base.Model; }
        }

        /// <summary>
        /// Gets the representation of the palette as a <see cref="PaletteElementCategory"/>.
        /// </summary>
        public PaletteElementCategory PaletteCategory
        {
            get { return _rootCategory; }
        }

        /// <summary>
        /// Overridden to update palette item property changes.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The cast yields null for elements that are not envoys, and UpdateItem ignores null.
            UpdateItem(modelElement as Envoy);
        }

        /// <summary>
        /// Overridden to update new palette items.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // The added component's whole subtree is scanned, because descendants arrive together
            // with their parent.
            UpdateItems(newComponent);
        }

        /// <summary>
        /// Overridden to update removed palette items.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // A removed element is passed through UpdateItem rather than removed outright, so its
            // palette element is dropped only when the mode or validity check says so.
            UpdateItems(oldComponent);
        }

        /// <inheritdoc/>
        public override bool ModelDetached(Element modelElement)
        {
            if (modelElement == Model)
            {
                TransactionManager.NotificationManager.RemoveObserver(null, this);
                _modePalette.NotificationManager.RemoveObserver(null, this);
            }

            return base.ModelDetached(modelElement);
        }

        private void UpdateItems(Element root)
        {
            // Envoys under a repository manager definition or a null target are never shown.
            foreach (var item in GetValidEnvoys(root).Where(i => !i.IsUnderRepositoryManagerDefinition() && !i.IsUnderNullTarget()))
            {
                UpdateItem(item);
            }
        }
        
        // Under the respective parent category, creates or updates the PaletteElement for the Envoy.
        private void UpdateItem(Envoy item)
        {
            if (item == null || !IsValidEnvoy(item))
            {
                return;
            }

            PaletteElement element = null;
            if (_rootCategory.Palette != null)
            {
                // Lookup by the envoy identifier finds the element added earlier, because UniqueId
                // is set to that same identifier below.
                element = _rootCategory.Palette.GetPaletteElement(item.Identifier.ToString());
            }

            // A source item is hidden while a mode with its unique ID already exists, and it comes
            // back through PaletteItemRemoved when that mode goes away.
            if (_modePalette.GetPaletteElement(item.GetUniqueIdForModePaletteItem()) != null || !item.IsValidState())
            {
                // If there is already a mode in the Mode palette with the desired unique ID, then removes this from this palette if it exists. 
                // If Envoy is not in valid state remove the PaletteElement
                if (element != null)
                {
                    _rootCategory.RemoveElement(element, true);
                }

                return;
            }

            bool added = false;
            if (element == null)
            {
                element = new PaletteElementLeaf();
                added = true;
            }

            // Only the last segment of the qualified name is displayed.
            string label = item.Name.Last;
            var methodTarget = item.QueryService<IMethodCallTarget>().FirstOrDefault();

            // An envoy without a method call target gets an empty icon collection rather than
            // keeping its old icon.
            var icon = new RenderDataCollection();
            if (methodTarget != null)
            {
                icon.Add(new NineGridData
                {
                    ImageSource = methodTarget.GetIcon(ViewElementTemplate.List)
                });
            }

            element.Icon = icon;
            element.Display = label;

            // The drop target looks for the fixed "ModesPaletteEditor" identifier, while
            // IsValidEnvoy matches PaletteIdentifier, so the two can select different merge script
            // data.
            var scriptData = item.QueryService<IProvideMergeScriptData>().SelectMany(service => service.MergeScriptData)
                .FirstOrDefault(data => data.PaletteIdentifier == "ModesPaletteEditor");
            if (scriptData != null)
            {
                element.Target = scriptData.MergeText;
            }

            element.UniqueId = item.Identifier.ToString();
            if (added)
            {
                // A new element is added only after all its properties are set, so observers never
                // see it half filled in.
                _rootCategory.AddElement(element);
            }
        }

        /// <summary>
        /// Returns the list of envoys to be added in this Palette.
        /// </summary>
        protected IEnumerable<Envoy> GetValidEnvoys(Element root)
        {
            if (root != null)
            {
                // The list is lazy; it is evaluated again on every enumeration and includes the
                // root itself.
                return root.GetSelfAndDescendantsBreadthFirst().OfType<Envoy>().Where(IsValidEnvoy);
            }

            return Enumerable.Empty<Envoy>();
        }

        // Only Envoys which have valid mergscript with paletteidentifier as ModesPaletteEditor is of interest to us.
        private bool IsValidEnvoy(Envoy envoy)
        {
            var paletteServices = envoy.QueryService<IProvideMergeScriptData>().SelectMany(service => service.MergeScriptData);
            var mergescriptData = paletteServices.FirstOrDefault(data => data.PaletteIdentifier == PaletteIdentifier);
            return mergescriptData != null;
        }

        #region IPaletteObserver Implementation
        /// <summary>
        /// Implements IPaletteObserver.PaletteItemPropertyChanged.
        /// </summary>
        public void PaletteItemPropertyChanged(PaletteElement item, string propertyName)
        {
            // member of IPaletteObserver
        }

        /// <summary>
        /// Implements IPaletteObserver.PaletteItemAdded
        /// </summary>
        public void PaletteItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex)
        {
            UpdateOurPaletteFromModeChange(newChild);
        }

        /// <summary>
        /// Implements IPaletteObserver.PaletteItemRemoved
        /// </summary>
        public void PaletteItemRemoved(PaletteElement owner, PaletteElement oldChild)
        {
            UpdateOurPaletteFromModeChange(oldChild);
        }

        private void UpdateOurPaletteFromModeChange(PaletteElement newChild)
        {
            try
            {
                // Mode palette unique IDs are read as qualified names and resolved in the scope of
                // this observer's envoy to find the matching source envoy.
                var qName = QualifiedName.Parse(newChild.UniqueId);
                // With no parent scope this yields null, and UpdateItem then does nothing.
                var paletteEnvoy = Model.ParentScope?.LocalResolve(qName).FirstOrDefault();
                UpdateItem(paletteEnvoy);
            }
            catch (InvalidQualifiedNameException)
            {
                //If a propertynode comes along with a 
                //unique id that cannot be implicitly cast
                //to a qualified name, it is guaranteed to not
                //be one of our guys, so we can ignore it.
            }
        }

        #endregion
    }
}
