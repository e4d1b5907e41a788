using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Divelements.SandRibbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// RibbonGroup is used to configure the x and y axes specifically for IntensityGraph using SandRibbon tools.
    /// Unlike waveform graphs, intensity graphs have different set of x and y axes which are not plot areas. Hence, this group configures
    /// altogether different set of axis configuration.
    /// </summary>
    public partial class IntensityGraphAxisConfigureRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {
        /// <summary>
        /// Dependency property that stores an IntensityGraphAxisSelectionObject.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IntensityGraphAxisSelectionObjectProperty =
           DependencyProperty.Register("IntensityGraphAxisSelectionObject", typeof(IntensityGraphAxisSelectionObject), typeof(IntensityGraphAxisConfigureRibbonGroup),
                    new PropertyMetadata(OnSelectionObjectChanged));


        /// <summary>
        /// Constructor to intialize  IntensityGraphAxisConfigureRibbonGroup
        /// </summary>
        /// <param name="graphSelectionObject">IntensityGraphAxisSelectionObject holds the xa and ya axes model used for ribbongroup.</param>
        public IntensityGraphAxisConfigureRibbonGroup(IntensityGraphAxisSelectionObject graphSelectionObject)
        {
            // The object is assigned after the XAML is loaded; the change callback makes it the
            // DataContext that _AxisName and _autoScaleSelector inherit.
            this.InitializeComponent();
            this.IntensityGraphAxisSelectionObject = graphSelectionObject;
        }

        /// <summary>
        /// Gets or sets  IntensityGraphAxisSelectionObject.
        /// This is essential for the group and its picker controls. This is dependency property.
        /// </summary>
        public IntensityGraphAxisSelectionObject IntensityGraphAxisSelectionObject
        {
            // Kept as a dependency property so replacing the object always goes through
            // OnSelectionObjectChanged.
            get { return (IntensityGraphAxisSelectionObject)GetValue(IntensityGraphAxisSelectionObjectProperty); }
            set { SetValue(IntensityGraphAxisSelectionObjectProperty, value); }
        }

        /// <summary>
        /// Unlike the selection group, this only swaps the DataContext and keeps no axis index; a
        /// null new value clears the DataContext.
        /// </summary>
        private static void OnSelectionObjectChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IntensityGraphAxisConfigureRibbonGroup ribbongroup = sender as IntensityGraphAxisConfigureRibbonGroup;
            if (ribbongroup != null)
                ribbongroup.DataContext = e.NewValue;//trigger the layout
        }
    }
}
