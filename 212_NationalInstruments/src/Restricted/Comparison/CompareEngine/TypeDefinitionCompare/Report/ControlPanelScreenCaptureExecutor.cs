using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare.Report
{
   /// <summary>
   /// Screen Capture Excutor for CpDocumentEditControl
   /// </summary>
   public class ControlPanelScreenCaptureExecutor : PanelScreenCaptureExecutor
   {
      /// <summary>
      /// Initializes a new instance of the ScreenCaptureExecutor class.
      /// </summary>
      /// <param name="rootElement"></param>
      /// <param name="contentWrappers"></param>
      /// <param name="generator"></param>
      public ControlPanelScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator) : base(rootElement, contentWrappers, generator)
      {
      }

      /// <summary>
      /// Get the root panel FrameworkElement for CpDocumentEditControl
      /// </summary>
      /// <param name="editor"></param>
      /// <returns></returns>
      protected override FrameworkElement GetRootVisualContainer(DocumentEditControl editor)
      {
         // This is the same canvas type the overview capture in ControlPanelScreenCaptureGenerator
         // uses.
         return editor.FindVisualChild<ControlDefinitionPanelCanvas>();
      }

      /// <summary>
      /// If the DocumentEditControl is a CpDocumentEditControl
      /// </summary>
      /// <param name="editControl"></param>
      /// <returns></returns>
      protected override bool IsSupportedEditorType(DocumentEditControl editControl)
      {
         // This must stay in step with the SupportedEditorTypes metadata on
         // ControlPanelScreenCaptureGenerator, which names the same editor type.
         return (editControl is ControlDefinitionDocumentEditControl);
      }
   }
}
