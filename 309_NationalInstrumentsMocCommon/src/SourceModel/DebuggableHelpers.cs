using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Helper methods for working with <see cref="IDebuggable" />, <see cref="IDebuggablePresentation" />, and their Diagram variants.
   /// </summary>
   public static class DebuggableHelpers
   {
      /// <summary>
      /// Finds an IDebuggablePresentation on a control model or diagram.
      /// </summary>
      /// <param name="item">The view or view model from which to retrieve the debuggable presentation.</param>
      public static IDebuggablePresentation GetDebuggablePresentation(IViewModel item)
      {
         // The view model's own service wins. The document editor is used only when the service
         // gives nothing.
         if (item == null)
            return null;

         // Try and get on VM
         var debuggable = item.QueryService<IDebuggablePresentation>().FirstOrDefault();

         // Try and get on diagram for things like custom controls
         if (debuggable == null)
         {
            // This assumes EditControl is set on every view element.
            var viewElement = item as IViewElementViewModel;
            if (viewElement != null)
               debuggable = viewElement.EditControl.DocumentEditor as IDebuggablePresentation;
         }

         return debuggable;
      }
   }
}
