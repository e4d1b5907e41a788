/*
 * Immutable holder of four integer insets, one per edge, fixed in the constructor and exposed
 * through read-only properties.
 */
using System.Diagnostics;

namespace NationalInstruments.UI.Internal
{
	internal class BorderInset
	{
		#region Data
		private int left;
		private int top;
		private int right;
		private int bottom;
		#endregion

		#region Construction
		/// <summary>
		/// Values are stored as given with no range check, so negative insets are kept.
		/// </summary>
		public BorderInset(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Only affects how the debugger displays the property, not its behavior.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
		public int Left
		{
			get
			{
				return this.left;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
		public int Top
		{
			get
			{
				return this.top;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
		public int Right
		{
			get
			{
				return this.right;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
		public int Bottom
		{
			get
			{
				return this.bottom;
			}
		}
		#endregion
	}
}
