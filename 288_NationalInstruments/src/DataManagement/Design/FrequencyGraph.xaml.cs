/*
 * Code-behind whose constructor only loads the XAML-defined content.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DataManagement.Design
{
    [ExcludeFromCodeCoverage]
    public partial class FrequencyGraph
    {
        public FrequencyGraph()
        {
            InitializeComponent();
        }
    }
}
