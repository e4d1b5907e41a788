using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
   /// <summary>
   /// A control for controling selecting a new Template for a selected Content Page.
   /// </summary>
   public partial class NewTemplateButton : UserControl
   {
      /// <summary>
      /// Constructor
      /// </summary>
      public NewTemplateButton()
      {
         // Build UI.
         InitializeComponent();
      }

      void NewButton_Click(object sender, RoutedEventArgs e)
      {
         // This only opens the drop-down; nothing in this handler applies a template.
         _templateSelectionDropDown.Show();
      }
   }
}
