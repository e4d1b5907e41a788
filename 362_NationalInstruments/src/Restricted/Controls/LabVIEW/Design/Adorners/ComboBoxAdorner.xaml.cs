/*
 * Code-behind for a UserControl used as a combo box adorner, excluded from code coverage. It
 * declares six private handlers with the routed-event signature, named MoveUp, MoveDown, Add,
 * Remove, Prev and Next, which the partial class's markup can attach to routed events.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// Interaction logic for ComboBoxAdorner.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ComboBoxAdorner : UserControl
        {

        private void MoveUp(object sender, RoutedEventArgs e)
            {

            }

        private void MoveDown(object sender, RoutedEventArgs e)
            {

            }

        private void Add(object sender, RoutedEventArgs e)
            {

            }

        private void Remove(object sender, RoutedEventArgs e)
            {

            }

        private void Prev(object sender, RoutedEventArgs args)
            {

            }

        private void Next(object sender, RoutedEventArgs args)
            {

            }
        }
	}
