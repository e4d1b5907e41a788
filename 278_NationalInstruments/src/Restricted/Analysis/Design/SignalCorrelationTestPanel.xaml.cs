using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for SignalCorrelationTestPanel.xaml
    /// </summary>
    public partial class SignalCorrelationTestPanel
    {
    }
}
