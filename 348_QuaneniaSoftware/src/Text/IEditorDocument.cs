/*
 * Extends a parse-target code document with editor-only services: indicator and outlining
 * managers, the outlining mode, and which whitespace trimming applies during edits.
 */
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
namespace QuaneniaSoftware.Text {
   public interface IEditorDocument : ICodeDocument, IParseTarget {
      IIndicatorManager IndicatorManager { get; }
      IOutliningManager OutliningManager { get; }
      OutliningMode OutliningMode { get; set; }
      WhitespaceTrimModes WhitespaceTrimModes { get; set; }
   }
}
