/*
 * Code-behind for the card plot statistics view that only loads its XAML.
 */
namespace NationalInstruments.DataManagement.Design
{
    public partial class CardPlotStatsView
    {
        public CardPlotStatsView()
        {
            InitializeComponent();
        }
    }
}
