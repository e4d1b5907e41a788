/*
 * A plain data holder with no behavior: a document name, a small image, a document type keyword
 * and a designer click position.
 */
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    internal class CreateNewDocumentAndMethodCallContextMenuItemInfo
    {
        public string DocumentName { get; set; }
        public ImageSource SmallImageSource { get; set; }
        public BindingKeyword DocumentTypeName { get; set; }
        public UIPosition DesignerClickPosition { get; set; }
    }
}
