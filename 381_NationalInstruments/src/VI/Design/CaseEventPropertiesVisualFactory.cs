using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// <see cref="VisualFactory"/> implementation for <see cref="CaseEventPropertiesEditor"/>.
   /// </summary>
   /// <remarks>Creates a <see cref="ShellContentControl"/> wrapper because <see cref="CaseEventPropertiesEditor"/> is not on a dock site.</remarks>
   public class CaseEventPropertiesVisualFactory : VisualFactory
   {
      /// <summary>
      /// Constructor to use the same settings as <see cref="VisualFactory"/>.
      /// </summary>
      public CaseEventPropertiesVisualFactory()
      {
         // Label creation is turned off, so the editor is shown with no label of its own.
         CreateLabel = false;
      }

      /// <summary>
      /// Create the platform visual.
      /// </summary>
      /// <returns>Platform visual built by this factory.</returns>
      protected override PlatformVisual CreateVisual()
      {
         // The editor reads its command from this wrapper's Command in Attach, so it has to be
         // hosted in a ShellContentControl.
         return new ShellContentControl {Content = new CaseEventPropertiesEditor()};
      }
   }
}
