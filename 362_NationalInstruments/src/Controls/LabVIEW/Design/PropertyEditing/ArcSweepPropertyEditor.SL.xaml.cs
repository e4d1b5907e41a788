namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ArcSweepPropertyEditor.Silverlight.xaml
    /// </summary>
    public sealed partial class ArcSweepPropertyEditor : UserControl
    {
    }
}
