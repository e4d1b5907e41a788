using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Represents a category in the shared resource collection document.
    /// </summary>
    public class CategoryViewModel : IContextPopupOwner, INotifyPropertyChanged
    {
        private IFacade _facade;
        private bool _expanded;
        private ObservableCollection<CardViewModel> _cards;
        /// <summary>
        /// Names build up across calls to AddAdoptableItems, and duplicates are kept. Palette
        /// elements are rebuilt from them each time AdoptableItems is read.
        /// </summary>
        private readonly List<XName> _adoptableItems = new List<XName>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="kinds">The kinds of content that correspond to this category.</param>
        /// <param name="facade">The envoy facade.</param>
        /// <param name="parent">The document viewmodel.</param>
        public CategoryViewModel(IEnumerable<KindName> kinds, IFacade facade, SharedResourceCollectionRootViewModel parent)
        {
            _facade = facade;
            Kinds = kinds;
            Parent = parent;
            // _facade, Kinds and Parent must be set first, because Children reads all three. Cards
            // are gathered only here. Later changes come only through AddCard and RemoveCard.
            _cards = new ObservableCollection<CardViewModel>(Children);
            // A category starts expanded only when it already has cards.
            if (_cards.Any())
            {
                _expanded = true;
            }
        }

        /// <summary>
        /// Provides a set of items that can be added to the category container.
        /// </summary>
        /// <param name="items">The items to add, based on their XName in the Envoy Model.</param>
        public void AddAdoptableItems(IEnumerable<XName> items)
        {
            _adoptableItems.AddRange(items);
        }

        /// <summary>
        /// Associated with the arrow indicator on the button. Arrow is down when true, meaning the categories
        /// tray is expanded.
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                // Notifications are raised only on a real change. ArrowRotationAngle depends on
                // Expanded, so it is raised too.
                if (_expanded != value)
                {
                    _expanded = value;
                    OnPropertyChanged("Expanded");
                    OnPropertyChanged("ArrowRotationAngle");
                }
            }
        }

        /// <summary>
        /// Rotation angle of the arrow icon on the expand button.
        /// </summary>
        public double ArrowRotationAngle
        {
            // 0 degrees when expanded (arrow down) and 270 degrees when collapsed.
            get { return Expanded ? 0 : 270; }
        }

        /// <summary>
        /// Underlying document view model.
        /// </summary>
        public SharedResourceCollectionRootViewModel Parent { get; }

        /// <summary>
        /// Kinds of content belonging in this category.
        /// </summary>
        public IEnumerable<KindName> Kinds { get; }

        /// <summary>
        /// Name of the category as shown in the header.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Converts the adoptable items into Palette elements.
        /// </summary>
        public IEnumerable<AddRegionPopupElement> AdoptableItems => _adoptableItems.Select(x => SystemDocumentViewModelUtilities.ConvertXNameToPaletteElement(x, Parent.Host));

        /// <summary>
        /// Adds the given item to the category container.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void AddAdoptableItem(AddRegionPopupElement item)
        {
            // The item's command runs against this category's facade, host and edit site.
            ExecuteAddCommand(item.Command);
        }

        private void ExecuteAddCommand(ISystemDiagramAddCommand command)
        {
            command.Execute(_facade, null, Parent.Host, Parent.EditSite);
        }

        /// <summary>
        /// Add a card to the category.
        /// </summary>
        /// <param name="newContent">New content that matches one of the category kinds.</param>
        public void AddCard(ISystemModelContent newContent)
        {
            // Adding a card always expands the category, so the new card is visible.
            Cards.Add(Parent.AddChild(newContent));
            Expanded = true;
        }

        /// <summary>
        /// Remove one of the category cards.
        /// </summary>
        /// <param name="content">Content to remove.</param>
        public void RemoveCard(ISystemModelContent content)
        {
            // Messages reported by the content are cleared before its card goes. The cast throws
            // if the content is not a Content.
            CleanupMessagesForContent((Content)content);
            // Every card whose content is this same instance is removed. Nothing happens if none
            // matches.
            ListHelper.RemoveWhere(Cards, x => x.SystemModelContent == content);
            // An emptied category collapses, the same rule the constructor uses.
            if (!Cards.Any())
            {
                Expanded = false;
            }
        }

        private void CleanupMessagesForContent(Content content)
        {
            ((Element)content).MessageScope.AllMessages.ClearByReportingElement(content.CreateModelReferenceIdentifier());
        }

        /// <summary>
        /// The cards of this category.
        /// </summary>
        public ObservableCollection<CardViewModel> Cards => _cards;

        /// <summary>
        /// Card content belonging in this category.
        /// </summary>
        private IEnumerable<CardViewModel> Children
        {
            get
            {
                // A process yields at most one card. The loop breaks at the first matching kind,
                // even when the process matches several.
                foreach (var process in _facade.RootTree.DescendantProcesses)
                {
                    foreach (var kind in Kinds)
                    {
                        if (process.IsKind(kind))
                        {
                            yield return Parent.AddChild(process);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nine grid for the category background.
        /// </summary>
        public NineGridData CategoryBackgroundData 
            => new NineGridData
            {
                Height = 40,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                VectorSource = SharedResourceCollectionImages.Toolbar.Value
            };

        /// <summary>
        /// Nine grid for the card background.
        /// </summary>
        public NineGridData CardBackgroundData
            =>new NineGridData
            {
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                VectorSource = SharedResourceCollectionImages.EditorBackground.Value
            };

        /// <summary>
        /// Should not be able to interact with any of the controls in this category if the document is read only.
        /// </summary>
        public bool Enabled => !Parent.EditControl.EditControl.IsReadOnly;

        /// <summary>
        /// Indicates whether the user is allowed to add new resources.
        /// </summary>
        public virtual bool CanAddResource => true;

        /// <summary>
        /// Indicates whether or not to render this category's header and cards.
        /// </summary>
        public virtual bool ShowCategory => true;

        /// <summary>
        /// Provide an ability to notify category of card removal.
        /// </summary>
        public virtual void OnCardRemoved()
        {
        }

        internal virtual void OnReadOnlyChanged()
        {
            // Enabled is computed, so raising its name makes bindings re-read the read-only state.
            OnPropertyChanged("Enabled");
        }

        /// <summary>
        /// Property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed handler.
        /// </summary>
        /// <param name="name">Property name.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Implementation of the IContextPopupOwner interface that can be used to open a context palette.
        /// </summary>
        /// <returns>The popup that was opened.</returns>
        public PlatformVisual OpenContextPopup()
        {
            // Palette drops use ExecuteAddCommand, so they add to the same facade as
            // AddAdoptableItem.
            var dropHandler = new DropCommandPaletteContentProvider(AdoptableItems, Parent, ExecuteAddCommand);
            // The palette title is formatted with the category name in the current culture.
            var title = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.SharedResourceCollection_CreateNewPaletteTitleFormat,
                Name);
            return dropHandler.OpenContextPaletteForViewModel(Parent, title);
        }
    }
}
