/*
 * Edits the brush of the property held in the data context. A picked color, the transparent button
 * and the nested brush editor all write the Brush dependency property. Each change of that
 * property records the new brush among the recent colors, together with the selected view and the
 * property's display name. The nested editor is bound to Brush only once the control has loaded.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Divelements.SandRibbon;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Interaction logic for BrushPropertyEditor.xaml.
    /// </summary>
    public partial class BrushPropertyEditor : UserControl
    {
        private FrameworkElement _selectedItem;

        /// <summary>Initializes a new instance of the <see cref="BrushPropertyEditor"/> class.</summary>
        public BrushPropertyEditor()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs args)
        {
            _recentColors.ItemsSource = BrushEditor.RecentBrushes;

            // Two-way binding sends edits made in the nested editor back into Brush, and so to
            // OnBrushChanged, while a Brush set here updates the nested editor.
            Binding binding = new Binding("Brush")
            {
                Source = this,
                Mode = BindingMode.TwoWay
            };

            _brushEditor.SetBinding(BrushEditor.BrushProperty, binding);

            // Opens the gradient section only when the loaded brush is a gradient; for other
            // brushes it stays as the markup set it.
            if (Brush is GradientBrush)
            {
                _gradientExpander.IsExpanded = true;
            }
        }

        private FrameworkElement SelectedItem
        {
            get
            {
                // The first view of the active selection is cached; while no edit site is found or
                // the selection is empty, the field stays null and the lookup runs again on the
                // next read.
                if (_selectedItem == null)
                {
                    DocumentEditSite site = DocumentEditSite.GetEditSite(this);
                    if (site != null)
                    {
                        IUserInterface user = site.Host.CompositionContainer.GetExportedValue<IUserInterface>();

                        var selection = from item in user.ActiveSelection
                                        select item.View;

                        if (selection.Any())
                        {
                            _selectedItem = selection.First();
                        }
                    }
                }
                return _selectedItem;
            }
        }

        /// <summary>Gets or sets the brush.</summary>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>The brush property.</summary>
        public static readonly DependencyProperty BrushProperty
            = DependencyProperty.Register("Brush", typeof(Brush), typeof(BrushPropertyEditor), new PropertyMetadata((sender, e) =>
            {
                BrushPropertyEditor editor = sender as BrushPropertyEditor;
                if (editor != null)
                {
                    editor.OnBrushChanged();
                }
            }));

        private void OnBrushChanged()
        {
            // The cast requires DataContext to be a PropertyValue; its parent's display name is
            // stored with the brush.
            PropertyValue pValue = (PropertyValue)DataContext;

            BrushEditor.AddToRecentColors(SelectedItem, pValue.Parent.DisplayName, Brush);
        }

        private void OnColorPicked(object sender, ColorListEventArgs args)
        {
            // Writing Brush runs the change callback, so picked colors also reach the recent list.
            Brush = args.Color;
        }

        private void TransparentClick(object sender, ActivateEventArgs args)
        {
            Brush = Brushes.Transparent;
        }
    }
}
