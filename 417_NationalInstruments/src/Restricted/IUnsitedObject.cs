/*
 * Declares a read-only ISite property; EditorBrowsable Never hides the interface from editor
 * IntelliSense listings.
 */
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IUnsitedObject
	{
		ISite Site { get; }
	}
}
