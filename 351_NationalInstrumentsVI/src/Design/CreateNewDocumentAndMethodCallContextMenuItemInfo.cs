/*
 * Holds four settable values with no logic: a document name, small image, document type keyword
 * and designer click position.
 */
namespace NationalInstruments.VI.Design;

using System.Windows.Media;
using NationalInstruments.Core;

internal class CreateNewDocumentAndMethodCallContextMenuItemInfo
{
	public string DocumentName
	{
		get;
		set;
	}
	public ImageSource SmallImageSource
	{
		get;
		set;
	}
	public BindingKeyword DocumentTypeName
	{
		get;
		set;
	}
	public UIPosition DesignerClickPosition
	{
		get;
		set;
	}
}
