/*
 * Code-behind for the card footer that exposes its three metadata text blocks as public properties
 * so other code can set their content.
 */
using System.Windows.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for CardFooterView.xaml
    /// </summary>
    public partial class CardFooterView
    {
        public CardFooterView()
        {
            InitializeComponent();
        }

        public TextBlock Metadata1TextBlock => Metadata1;

        public TextBlock Metadata2TextBlock => Metadata2;

        public TextBlock Metadata3TextBlock => Metadata3;
    }
}
