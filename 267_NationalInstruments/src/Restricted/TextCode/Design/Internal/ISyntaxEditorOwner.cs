using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
	/// <summary>
	/// Describes the object model for objects that display the <see cref="SyntaxEditor"/> in their GUI.
	/// </summary>
	internal interface ISyntaxEditorOwner
	{
		/// <summary>
		/// Performs a hit test of the editor at the given coordinate system. It is up to te implementation to decide which reference frame defines the coordinate system.
		/// </summary>
		/// <param name="position">The coordinate to test.</param>
		/// <returns>The result of the hit test.</returns>
		IHitTestResult HitTestEditor(UIPosition position);
	}
}
