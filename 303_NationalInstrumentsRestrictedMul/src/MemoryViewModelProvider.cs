using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Shell;
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
   /// <summary>
   /// The view model provider exports the MemoryNode view model for display in the diagram control.
   /// </summary>
   [Export(typeof(IProvideViewModels))]
   [ExportProvideViewModels(typeof(DspDiagramControl))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public class MemoryViewModelProvider : ViewModelProvider
   {
      /// <summary>
      /// Constructor
      /// </summary>
      public MemoryViewModelProvider()
      {
         // Add our MemoryNode -> view model mapping
         AddSupportedModel<MemoryNode>(e => new MemoryViewModel(e));
      }
   }
}
