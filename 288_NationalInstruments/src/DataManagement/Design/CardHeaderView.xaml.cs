/*
 * Card header code-behind that exposes its label text block publicly so other code can fill it.
 */
using System.Windows.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for CardHeaderView.xaml
    /// </summary>
    public partial class CardHeaderView
    {
        public CardHeaderView()
        {
            InitializeComponent();
        }
        
        public TextBlock LabelTextBlock => Label;
    }
}
