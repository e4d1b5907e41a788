/*
 * Code-behind for a XAML user control that adds no behavior of its own; the constructor only
 * builds the layout declared in the markup.
 */
using System;
using NationalInstruments.Shell;
using NationalInstruments.Comparison.Shell;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Interaction logic for FileHeaderControl.xaml
    /// </summary>
    public partial class FileHeaderControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FileHeaderControl()
        {
            // Builds the elements declared in the markup; without this call the control shows none
            // of that content.
            InitializeComponent();
        }
    }
}
