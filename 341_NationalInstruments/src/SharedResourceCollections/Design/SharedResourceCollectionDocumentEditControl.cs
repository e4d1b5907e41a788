using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Written new from its callers (the collection document's default editor, the view model provider bound to it,
    /// the root view model that reads its document): the edit control of a shared resource collection. Its designer
    /// shows the collection's categories of cards, one <see cref="CategoryControl"/> each, in a scroll viewer.
    /// </summary>
    public class SharedResourceCollectionDocumentEditControl : DocumentEditControl
    {
        private readonly DesignerEditControl _designer;
        private readonly ItemsControl _categories;
        private bool _isCompatibleWithTarget = true;

        public SharedResourceCollectionDocumentEditControl()
        {
            _categories = new ItemsControl
            {
                ItemTemplate = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(CategoryControl)) }
            };
            _designer = new DesignerEditControl
            {
                Content = new ScrollViewer
                {
                    Content = _categories,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                }
            };
            _designer.EditPanel = new PlatformVisual(_categories);
            Content = _designer;
        }

        /// <summary>
        /// Gets or sets whether the collection is supported under the target it is in (the document sets it when
        /// the editor is added); the collection of an unsupported target is shown read-only.
        /// </summary>
        public bool IsCompatibleWithTarget
        {
            get => _isCompatibleWithTarget;
            set
            {
                _isCompatibleWithTarget = value;
                IsReadOnly = !value;
            }
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            _categories.ItemsSource = (ViewModel as SharedResourceCollectionEditorViewModel)?.CollectionRootViewModel.RootItems;
        }
    }
}
