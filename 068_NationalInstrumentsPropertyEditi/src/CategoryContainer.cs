#region Using Directives

using System.Windows;
using System.Windows.Controls;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>Interaction logic for CategoryContainer.xaml.</summary>
    public partial class CategoryContainer : UserControl
    {
        /// <summary>
        /// One view per container is created once and reused. Only its Category is swapped.
        /// </summary>
        private readonly CategoryView _categoryView = new CategoryView();

        /// <summary>A dependency Property for the Category.</summary>
        public static readonly DependencyProperty CategoryProperty
            = DependencyProperty.Register("Category", typeof(Category), typeof(CategoryContainer), new PropertyMetadata((sender, e) =>
            {
                var container = sender as CategoryContainer;
                if (container != null)
                {
                    container.OnCategoryChanged();
                }
            }));

        /// <summary>Initializes a new instance of the <see cref="CategoryContainer"/> class.</summary>
        public CategoryContainer()
        {
            InitializeComponent();
            // Bindings inside the layout root resolve against the view, not the container's own
            // DataContext.
            _layoutRoot.DataContext = _categoryView;
        }

        /// <summary>Gets or sets the category for this control.</summary>
        public Category Category
        {
            get { return (Category)GetValue(CategoryProperty); }
            set { SetValue(CategoryProperty, value); }
        }

        /// <summary>Called when the <see cref="CategoryProperty"/> has changed.</summary>
        private void OnCategoryChanged()
        {
            // Forwards every change of the Category property, including a change to null.
            _categoryView.Category = Category;
        }
    }
}
