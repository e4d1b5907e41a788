using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare.Report
{
   /// <summary>
   /// MEF export for TypeDefinitionMemberEditControl. This type must match the editor the
   /// VirtualCanvas lookup below expects.
   /// </summary>
   [Export(typeof(IEditorScreenCaptureGenerator))]
   [ExportMetadata("SupportedEditorTypes", typeof(TypeDefinitionMemberEditControl), IsMultiple = true)]
   public class MemberFunctionScreenCaptureGenerator: IEditorScreenCaptureGenerator
   {
      /// <summary>
      /// Create MemberFunctionScreenCaptureExecutor
      /// </summary>
      /// <param name="rootElement"></param>
      /// <param name="definitionContent"></param>
      /// <param name="generator"></param>
      /// <returns></returns>
      public ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement, IDefinitionContentInformation definitionContent, ScreenCaptureGenerator generator)
      {
         // The cast throws InvalidCastException if rootElement is not a Content.
         return new MemberFunctionScreenCaptureExecutor(rootElement, definitionContent.GetContentWrappersInOwner((Content)rootElement), generator);
      }

      /// <summary>
      /// Generate overview screen capture
      /// </summary>
      /// <param name="documentEditControl"></param>
      /// <param name="screenCaptureGenerator"></param>
      /// <param name="screenCapturePath"></param>
      /// <returns></returns>
      public async Task GenerateOverviewScreenCaptureAsync(DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath)
      {
         // Only the first VirtualCanvas in the visual tree is used. If the editor holds
         // several, the search order decides which one is captured.
         var editPanel = documentEditControl.FindVisualChildren<VirtualCanvas>().FirstOrDefault();
         // The null check below still runs after this assert, so a missing panel skips the capture
         // instead of failing the comparison.
         Log.Assert(2627733264u, editPanel != null, "Member function editor's VirtualCanvas should not be null");
         
         // if edit panel is null, skip generating screen capture.
         // The left side in Review window may shows a O instead of Thumbnail but the compare process is fine.
         if (editPanel != null)
         {
            var host = editPanel.GetHost();
            var scheduler = host.GetSharedExportedValue<ScheduledActivityManager>();
            // The capture touches WPF visuals, so it runs as a UI activity through the host's
            // shared scheduler. Awaiting it means the returned task completes only after the
            // capture finishes.
            await scheduler.RunUIActivityAsync(AsyncTaskPriority.Normal, "Generate screen capture for single element", async () =>
            {
               await screenCaptureGenerator.GenerateScreenCaptureForSingleElementAsync(editPanel, screenCapturePath);
            });
         }
      }
   }
}
