using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Represents a delegate that is used to determine the size and data content of the page header.
	/// </summary>
	public delegate void PrintHeader(DrawingContext drawingContext, VisualDocumentPaginator paginator, int pageNumber);
}
