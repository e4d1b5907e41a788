/*
 * Reserves sized space inside a line of text, aligned by Baseline and identified by Key.
 */
using System.Windows;
namespace QuaneniaSoftware.Text.Tagging {
   public interface IIntraTextSpacerTag : ITag {
      double Baseline { get; }
      object Key { get; }
      Size Size { get; }
   }
}
