/*
 * Code-behind for the wizard window: it sets title-bar options, limits the window's size to the
 * primary screen's maximized area, and lets auto-run mode show it without activation.
 */
using NationalInstruments.Core;
using System.Windows;
using SystemParameters = System.Windows.SystemParameters;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
   /// <summary>
   /// Interaction logic for WizardWindow.xaml
   /// </summary>
   public partial class WizardWindow : BaseWindow
   {
      public WizardWindow()
      {
         ShowMaximizeButton = true;
         ShowTitleBarIcon = true;
         InitializeComponent();
         // Caps the size so a maximized window stays within the primary screen's maximized area.
         MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;
         MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth;
      }
      public void SetAutoRun()
      {
         ShowActivated = false;
      }
   }
}
