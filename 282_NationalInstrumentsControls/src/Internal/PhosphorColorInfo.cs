/*
 * Pairs a data color with a phosphor state as two integers, where zero means no color or no
 * phosphor. It gives value equality over both fields, a hash code, and a hex text form.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct PhosphorColorInfo : IEquatable<PhosphorColorInfo>
	{
		private const Int32 NoColor = 0;
		/// <summary>
		/// Default value with both fields zero, so HasPhosphor and HasAlpha are both false.
		/// </summary>
		public static readonly PhosphorColorInfo None;

		public Int32 PhosphorState { get; }

		public Int32 DataColor { get; }
		
		public Boolean HasPhosphor => PhosphorState != NoColor;

		/// <summary>
		/// True when either the data color or the phosphor state is non-zero.
		/// </summary>
		public Boolean HasAlpha => (DataColor != NoColor) || HasPhosphor;

		/// <summary>
		/// A plain color with no phosphor state.
		/// </summary>
		public PhosphorColorInfo(Int32 color)
		{
			PhosphorState = NoColor;
			DataColor = color;
		}

		public PhosphorColorInfo(Int32 phosphorState, Int32 firstFrameColor)
		{
			PhosphorState = phosphorState;
			DataColor = firstFrameColor;
		}

		public override Int32 GetHashCode()
		{
			// Equal values hash alike, but different pairs can collide; (1, 1) and (2, 2) both
			// hash to 0.
			return PhosphorState ^ DataColor;
		}

		public override Boolean Equals(Object obj)
		{
			return obj is PhosphorColorInfo && Equals((PhosphorColorInfo)obj);
		}

		public Boolean Equals(PhosphorColorInfo other)
		{
			return other.PhosphorState == PhosphorState && other.DataColor == DataColor;
		}

		public static Boolean operator ==(PhosphorColorInfo left, PhosphorColorInfo right)
		{
			return left.Equals(right);
		}

		public static Boolean operator !=(PhosphorColorInfo left, PhosphorColorInfo right)
		{
			return !left.Equals(right);
		}

		public override String ToString()
		{
			// A data color of 0xFF00FF00 prints as "#FF00FF00"; with phosphor state 5 the result
			// is "PhosphorState=00000005, FirstFrameColor=#FF00FF00".
			var firstFrame = DataColor == NoColor ? "No Color" : $"#{DataColor:X8}";
			if (PhosphorState != NoColor)
			{
				return String.Format("PhosphorState={0:X8}, FirstFrameColor={1}", PhosphorState, firstFrame);
			}
			return firstFrame;
		}
	}
}
