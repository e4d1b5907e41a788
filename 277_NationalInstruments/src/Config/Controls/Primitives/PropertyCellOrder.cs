/*
 * Internal enumeration of four property cell positions: First, Middle, Last, Only.
 */
#region Using directive

using System.Windows;
using System.Windows.Controls;

#endregion

namespace NationalInstruments.Config.Controls.Primitives
{
	internal enum PropertyCellOrder { First, Middle, Last, Only }
}
