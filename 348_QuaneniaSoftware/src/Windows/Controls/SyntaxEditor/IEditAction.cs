/*
 * A keyed editor command that checks whether it can run on a view, runs on it, says whether macros
 * may record it, and reads and writes itself as XML.
 */
using QuaneniaSoftware.Text.Utility;
using System.Xml;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditAction : IKeyedObject {
      bool CanExecute(IEditorView view);
      bool CanRecordInMacro { get; }
      void Execute(IEditorView view);
      void ReadFromXml(XmlReader reader);
      void WriteToXml(XmlWriter writer);
   }
}
