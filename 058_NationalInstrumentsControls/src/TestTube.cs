using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

#if WPF
#endif

using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a test tube to indicate a range of values.
	/// </summary>
	public class TestTube : GlassContainer
	{
		#region Construction/Finalization

		/// <summary>
		/// Initializes a new instance of the TestTube class.
		/// </summary>
		public TestTube()
		{
			DefaultStyleKey = typeof(TestTube);
		}

		#endregion // Construction/Finalization
	}
}
