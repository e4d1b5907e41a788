/*
 * Holds data by format name, like the WPF data object, and can turn itself into one through
 * ToDataObject.
 */
using System.Windows;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IDataStore {
      object GetData(string format);
      bool GetDataPresent(string format);
      void SetData(string format, object data, bool autoConvert);
      IDataObject ToDataObject();
   }
}
