using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using NationalInstruments.DataManagement.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a container into which to add multiple <see cref="GraphCursorBoxElement"/>s in order to visualize
    /// the values associated with one or more graph cursors.
    /// </summary>
    public partial class GraphCursorBox
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
            typeof(string), typeof(GraphCursorBox));

        private const int MaxShownPlots = 12;

        /// <summary>
        /// Gets the children elements of this GraphCursorBox.
        /// For visualization purposes, add one or more <see cref="GraphCursorBoxElement"/> to this collection.
        /// </summary>
        public UIElementCollection Children => MainPanel.Children;

        /// <summary>
        /// Gets or sets the text content of the box.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphCursorBox"/> class.
        /// </summary>
        public GraphCursorBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updates the visibility of the cursor box contents.
        /// Elements without a value are hidden, as are all elements after the first <see cref="MaxShownPlots"/>.
        /// Elements are initialized the first time they are shown, and a trailing "..." text block indicates
        /// that more plots are available.
        /// </summary>
        public void UpdateCursorBoxForNewValues()
        {
            int i = 0;
            GraphCursorBoxElement boxElement;

            // Looked up before the loop so that repeated calls reuse the "..." block added on an
            // earlier call instead of adding another.
            TextBlock existingtruncationTextBlock = MainPanel.Children.OfType<TextBlock>().LastOrDefault();

            foreach (var elementUi in MainPanel.Children.OfType<GraphCursorBoxElement>())
            {
                // Show only if the element has a value and is below the maximum shown plots.
                if (!elementUi.Text.Contains(LocalizedStrings.NoValueFloatingPoint) && (i++ < MaxShownPlots))
                {
                    // Content is built only when an element is first shown, so elements that stay
                    // hidden are never initialized. IsCreated stops InitializeComponent from
                    // running twice.
                    if (!elementUi.IsCreated)
                    {
                        elementUi.InitializeComponent();
                        elementUi.IsCreated = true;
                    }

                    elementUi.Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed, unlike Hidden, does not reserve the element's space in the
                    // StackPanel.
                    elementUi.Visibility = Visibility.Collapsed;
                }
            }

            // If existingtruncationTextBlock is null, then create a new truncationTextBlock.
            if (existingtruncationTextBlock == null)
            {
                // Create truncation text block to display that more plots are available.
                TextBlock truncationTextBlock = new TextBlock();
                truncationTextBlock.Text = "...";
                truncationTextBlock.FontFamily = Resources["MonospaceFont"] as System.Windows.Media.FontFamily;
                truncationTextBlock.FontSize = 14;
                truncationTextBlock.Margin = new Thickness(26, 0, 0, 10);
                truncationTextBlock.HorizontalAlignment = HorizontalAlignment.Left;
                truncationTextBlock.VerticalAlignment = VerticalAlignment.Top;
                // Added after the elements present at this point, so it sits below them.
                MainPanel.Children.Add(truncationTextBlock);

                existingtruncationTextBlock = truncationTextBlock;
            }

            // Show truncationTextBlock if more plots are available.
            existingtruncationTextBlock.Visibility = (i > MaxShownPlots) ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
