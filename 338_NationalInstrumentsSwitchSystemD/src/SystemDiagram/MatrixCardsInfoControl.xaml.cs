/*
 * Code-behind for an items control whose content and layout come from the paired XAML markup; the
 * constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.FuseControls;
using NationalInstruments.SourceModel;
using System.Xml.Serialization;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Interaction logic for MatrixCardsInfoControl.xaml
    /// </summary>
    internal partial class MatrixCardsInfoControl : FuseShellItemsControl
    {

        /// <summary>
        /// Instantiates matrix card info control
        /// </summary>
        public MatrixCardsInfoControl()
        {
            // Builds the XAML-defined element tree; it must run before any element declared there
            // is used.
            InitializeComponent();
        }
    }
}
