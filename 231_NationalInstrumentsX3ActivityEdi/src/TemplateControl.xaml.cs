using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
   /// <summary>
   /// A control that represents a template or a Template Placeholder.
   /// </summary>
   public partial class TemplateControl : UserControl
   {
      /// <summary>
      /// MEF object
      /// </summary>
      [Import]
      public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

      #region Public dependency propertyes

      /// <summary>
      /// DependencyProperty for TemplateUniqueID.
      /// </summary>
      public static readonly DependencyProperty TemplateUniqueIDProperty =
          DependencyProperty.Register("TemplateUniqueID", typeof(string), typeof(TemplateControl), new PropertyMetadata(null, UpdateTemplate));

      /// <summary>
      /// The TemplateUniqueID of the LayoutTemplate that will be displayed.
      /// </summary>
      public string TemplateUniqueID
      {
         get
         {
            return (string)GetValue(TemplateUniqueIDProperty);
         }

         set
         {
            SetValue(TemplateUniqueIDProperty, value);
         }
      }
      #endregion

      /// <summary>
      /// This gets called when a new TemplateUniqueID is specified.  This finds the template in the template
      /// dictionary and inserts it in the visual tree.
      /// </summary>
      public static void UpdateTemplate(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         TemplateControl whoseTemplateChanged = (TemplateControl)d;

         // Both operands are typed object, so this compares references, not string content.
         if (e.OldValue != e.NewValue)
         {
            // remove any existing templates (should only be zero or one, but we remove all anyway to be safe)
            whoseTemplateChanged.LayoutRoot.Children.Clear();

            if (e.NewValue is string) // will not be string when the DataContext is being reset during design mode
            {
               // if the MEF helper is not imported yet, satisfy the imports first
               if (whoseTemplateChanged.MEFAndSerializationHelper == null)
               {
                  // When DoNotUseMe returns true, the host stays empty and the import is still
                  // null, so the next change tries again.
                  if (DocumentEditSite.DoNotUseMe(whoseTemplateChanged)) return;

                  //special initialization here
                  var host = DocumentEditSite.GetEditSite(whoseTemplateChanged).Host;
                  AttributedModelServices.SatisfyImportsOnce(host.CompositionContainer, whoseTemplateChanged);
               }

               // get the current ITemplateLayoutControl with the new unique ID
               ITemplateLayoutControl newTemplate = whoseTemplateChanged.MEFAndSerializationHelper.GetMEFObject<ITemplateLayoutControl>((string)e.NewValue);

               // add the new template to our visual tree (which will resize it)
               if (newTemplate != null)
               {
                  // Throws if the exported ITemplateLayoutControl is not a UserControl.
                  whoseTemplateChanged.LayoutRoot.Children.Add((UserControl)newTemplate);
               }
            }
         }
      }
      #region Initialization

      /// <summary>
      /// The default constructor for the TemplateControl Control.
      /// </summary>
      public TemplateControl()
      {
         // Build UI.
         InitializeComponent();
      }

      #endregion
   }
}
