using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Control that displays the welcome screens categories.
    /// </summary>
    public class CategoriesControl : UserControl
    {
        /// <summary>
        /// Name of the application visual element.
        /// </summary>
        private const string CategoriesItemsControlTemplateName = "PART_CategoriesItemsControl";

        /// <summary>
        /// Gets or sets the items control that contains all of the category panels.
        /// </summary>
        internal ItemsControl CategoriesItemsControl { get; set; }

        /// <summary>
        /// Represents the PageColor dependency property.
        /// </summary>
        public static readonly DependencyProperty PageColorProperty =
            DependencyProperty.Register("PageColor", typeof(PlatformBrush),
                typeof(CategoriesControl), new PropertyMetadata(default(PlatformBrush)));

        /// <summary>
        /// Represents the CategoriesListBoxMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoriesListBoxMarginProperty =
            DependencyProperty.Register("CategoriesListBoxMargin", typeof(Thickness),
                typeof(CategoriesControl), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Represents the PanelWidth dependency property.
        /// </summary>
        public static readonly DependencyProperty PanelWidthProperty =
            DependencyProperty.Register("PanelWidth", typeof(double),
                typeof(CategoriesControl), new PropertyMetadata(0.0));

        /// <summary>
        /// Represents the CategoryPadding dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoryPaddingProperty =
            DependencyProperty.Register("CategoryPadding", typeof(Thickness),
                typeof(CategoriesControl), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Represents the CategoryIconTextSpacing dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoryIconTextSpacingProperty =
            DependencyProperty.Register("CategoryIconTextSpacing", typeof(GridLength),
                typeof(CategoriesControl), new PropertyMetadata(default(GridLength)));

        /// <summary>
        /// Represents the CategoryTitleDescriptionSpacing dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoryTitleDescriptionSpacingProperty =
            DependencyProperty.Register("CategoryTitleDescriptionSpacing", typeof(GridLength),
                typeof(CategoriesControl), new PropertyMetadata(default(GridLength)));

        /// <summary>
        /// Represents the OpenCategoryCommand dependency property.
        /// </summary>
        public static readonly DependencyProperty OpenCategoryCommandProperty =
            DependencyProperty.Register("OpenCategoryCommand", typeof(ICommand),
                typeof(CategoriesControl), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the brush used for the panel background colors.
        /// </summary>
        public PlatformBrush PageColor
        {
            get { return (PlatformBrush)GetValue(PageColorProperty); }
            set { SetValue(PageColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margin for the categories listbox.
        /// </summary>
        public Thickness CategoriesListBoxMargin
        {
            get { return (Thickness)GetValue(CategoriesListBoxMarginProperty); }
            set { SetValue(CategoriesListBoxMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the control.
        /// </summary>
        public double PanelWidth
        {
            get { return (double)GetValue(PanelWidthProperty); }
            set { SetValue(PanelWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the category's internal padding.
        /// </summary>
        public Thickness CategoryPadding
        {
            get { return (Thickness)GetValue(CategoryPaddingProperty); }
            set { SetValue(CategoryPaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the spacing between the category's icon and text.
        /// </summary>
        public GridLength CategoryIconTextSpacing
        {
            get { return (GridLength)GetValue(CategoryIconTextSpacingProperty); }
            set { SetValue(CategoryIconTextSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the spacing between the category's title and description.
        /// </summary>
        public GridLength CategoryTitleDescriptionSpacing
        {
            get { return (GridLength)GetValue(CategoryTitleDescriptionSpacingProperty); }
            set { SetValue(CategoryTitleDescriptionSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the OpenCategoryCommand.
        /// </summary>
        public ICommand OpenCategoryCommand
        {
            get { return (ICommand)GetValue(OpenCategoryCommandProperty); }
            set { SetValue(OpenCategoryCommandProperty, value); }
        }

        /// <summary>
        /// Creates an instance of the <see cref="CategoriesControl"/> class.
        /// </summary>
        public CategoriesControl()
        {
            DefaultStyleKey = typeof(CategoriesControl);
        }

        /// <summary>
        /// Used to gather all of the template parent children and detect style resources.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            CategoriesItemsControl = (ItemsControl)GetTemplateChild(CategoriesItemsControlTemplateName);

            // These resources are read once per template application and must exist, or
            // FindResource throws.
            CategoryHeight = (double)FindResource("CategoryHeight");
            CategoryWidth = (double)FindResource("CategoryWidth");
            CategoryMargin = (Thickness)FindResource("CategoryMargin");
        }

        /// <summary>
        /// Gets the <see cref="ILauncherCategoriesComponentViewModel"/> associated with this control.
        /// </summary>
        public ILauncherCategoriesComponentViewModel ViewModel
        {
            get { return DataContext as ILauncherCategoriesComponentViewModel; }
        }

        /// <summary>
        /// Gets the Wrap Panel's coordinates of the provided view model.
        /// </summary>
        /// <param name="viewModel">Item view model to calculate position for.</param>
        /// <returns>Wrap panel x,y coordinates of the View Model's data.</returns>
        public Point GetWrapPanelCoordinatesOfLeafViewModel(ILauncherCategoryViewModel viewModel)
        {
            if (viewModel != null)
            {
                int pos = ViewModel.Categories.IndexOf(viewModel);
                // The returned Point holds the row in X and the column in Y; e.g. index 7 with 3
                // columns is row 2, column 1.
                int row = (int)Math.Floor(pos / (double)WrapPanelDimensions.Columns);
                int col = pos - (row * WrapPanelDimensions.Columns);

                return new Point(row, col);
            }

            return new Point(-1, -1);
        }

        /// <summary>
        /// Gets the current wrap panel's internal panel dimensions.
        /// </summary>
        internal LauncherItemsDimension WrapPanelDimensions
        {
            get
            {
                // Includes the category's margins.
                double itemPanelWidth = CategoryElementSize.Width;

                //round up if the category panel is more than half shown
                int numberOfColumnsToDisplay = (int)Math.Round((PanelWidth -
                    CategoriesListBoxMargin.Right - CategoriesListBoxMargin.Left -
                    CategoryMargin.Right - CategoryMargin.Left) / itemPanelWidth);

                // At least one column, so the row division below never divides by zero.
                numberOfColumnsToDisplay = Math.Max(numberOfColumnsToDisplay, 1);

                // Rows round up, e.g. 10 categories in 4 columns need 3 rows.
                int numberOfRows = (int)Math.Ceiling(ViewModel.Categories.Count / (double)numberOfColumnsToDisplay);
                return new LauncherItemsDimension() { Rows = numberOfRows, Columns = numberOfColumnsToDisplay };
            }
        }

        /// <summary>
        /// Gets or sets the category's margin.
        /// </summary>
        internal Thickness CategoryMargin { get; set; }

        /// <summary>
        /// Gets or sets the category's width.
        /// </summary>
        private double CategoryWidth { get; set; }

        /// <summary>
        /// Gets or sets the category's height.
        /// </summary>
        private double CategoryHeight { get; set; }

        /// <summary>
        /// Gets the category's full element size, including its border, height, and width.
        /// </summary>
        private Size CategoryElementSize
        {
            get { return new Size(CategoryMargin.Left + CategoryWidth + CategoryMargin.Right,
                CategoryMargin.Top + CategoryHeight + CategoryMargin.Bottom); }
        }
    }
}
