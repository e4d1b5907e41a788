/*
 * Internal enumeration of four property row positions: Top, Middle, Bottom, Only.
 */
#region Using directive

using System.Windows;
using System.Windows.Controls;

#endregion

namespace NationalInstruments.Config.Controls.Primitives
{
	internal enum PropertyRowOrder { Top, Middle, Bottom, Only }
}
