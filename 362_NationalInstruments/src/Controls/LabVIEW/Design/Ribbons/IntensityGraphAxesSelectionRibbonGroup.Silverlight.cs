using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Divelements.SandRibbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// RibbonGroup is used to select the x and y axes specifically for IntensityGraph using SandRibbon tools.
    /// Unlike waveform graphs, intensity graphs have different set of x and y axes which are not plot areas. Hence, this group implements different axis configuration.
    /// </summary>
    public partial class IntensityGraphAxesSelectionRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {
        /// <summary>
        /// Dependency property that stores an IntensityGraphAxisSelectionObject.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IntensityGraphAxisSelectionObjectProperty =
           DependencyProperty.Register("IntensityGraphAxisSelectionObject", typeof(IntensityGraphAxisSelectionObject), typeof(IntensityGraphAxesSelectionRibbonGroup),
                    new PropertyMetadata(OnSelectionObjectChanged));

        /// <summary>
        /// Constructor to intialize  IntensityGraphAxesSelectionRibbonGroup
        /// </summary>
        /// <param name="graphSelectionObject">IntensityGraphAxisSelectionObject holds the xa and ya axes model used for ribbongroup.</param>
        public IntensityGraphAxesSelectionRibbonGroup(IntensityGraphAxisSelectionObject graphSelectionObject)
        {
            // InitializeComponent must come first: assigning the property runs
            // OnSelectionObjectChanged, which touches _AxesList and would find it null before the
            // XAML is loaded.
            this.InitializeComponent();
            this.IntensityGraphAxisSelectionObject = graphSelectionObject;
            //set the default selection as xaxis
            _AxesList.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 is the X axis; every other index, including -1 when nothing is selected, selects
        /// the Y axis.
        /// </summary>
        private void AxesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //notify the changes to picker controls.
            if (_AxesList.SelectedIndex == 0)
                this.IntensityGraphAxisSelectionObject.SelectAxis(AxisSelection.XAxis);
            else
                this.IntensityGraphAxisSelectionObject.SelectAxis(AxisSelection.YAxis);
        }

        /// <summary>
        /// Gets or sets  IntensityGraphAxisSelectionObject.
        /// This is essential for the group and its picker controls. This is dependency property.
        /// </summary>
        public IntensityGraphAxisSelectionObject IntensityGraphAxisSelectionObject
        {
            get { return (IntensityGraphAxisSelectionObject)GetValue(IntensityGraphAxisSelectionObjectProperty); }
            set { SetValue(IntensityGraphAxisSelectionObjectProperty, value); }
        }

        /// <summary>
        /// DataContext is switched to the new object so the XAML rebinds to it, then the list is
        /// put back on the X axis entry.
        /// </summary>
        private static void OnSelectionObjectChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IntensityGraphAxesSelectionRibbonGroup ribbongroup = sender as IntensityGraphAxesSelectionRibbonGroup;
            if (ribbongroup != null)
            {
                ribbongroup.DataContext = e.NewValue;//trigger the layout
                ribbongroup._AxesList.SelectedIndex = 0;//set the default selection
            }
        }
    }
}
