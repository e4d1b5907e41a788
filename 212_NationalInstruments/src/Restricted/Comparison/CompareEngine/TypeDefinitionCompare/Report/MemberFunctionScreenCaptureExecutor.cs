/*
 * Screen capture executor for type definition member function editors that passes its constructor
 * arguments and every capture call straight to ScreenCaptureExecutor, with no behavior of its own.
 */
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare.Report
{
   /// <summary>
   /// Screen Capture Excutor for TypeDefinitionScreenCaptureGenerator
   /// </summary>
   public class MemberFunctionScreenCaptureExecutor : ScreenCaptureExecutor
   {
      /// <summary>
      /// The root element, content wrappers and generator go to the base without checks.
      /// </summary>
      public MemberFunctionScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator) : base(rootElement, contentWrappers, generator)
      {
      }

      /// <summary>
      /// Get all screen captures for one document edit control
      /// </summary>
      /// <param name="tasks"></param>
      /// <param name="subEditor"></param>
      /// <returns></returns>
      public override Task ExecuteAllScreenCaptureTasksAsync(IEnumerable<ScreenCaptureTask> tasks, DocumentEditControl subEditor)
      {
         // The tasks and the editor go to the base unchanged and its task is returned as is, so
         // capture order and results match ScreenCaptureExecutor's.
         return base.ExecuteAllScreenCaptureTasksAsync(tasks, subEditor);
      }
   }
}
