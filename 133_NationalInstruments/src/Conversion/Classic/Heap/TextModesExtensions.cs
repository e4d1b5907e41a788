using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	internal static class TextModesExtensions
	{
		/// <summary>
		/// Flags are tested in a fixed order (Left, Right, Center, Justify); Right and Center match
		/// only when set alone, so both together give Justify. With none set, the result is Left.
		/// </summary>
		internal static SMTextAlignment GetTextAlignment(this TextModes mode)
		{
			bool flag = (mode & TextModes.Left) != 0;
			SMTextAlignment result;
			if (flag)
			{
				result = SMTextAlignment.Left;
			}
			else
			{
				bool flag2 = (mode & TextModes.Justify) == TextModes.Right;
				if (flag2)
				{
					result = SMTextAlignment.Right;
				}
				else
				{
					bool flag3 = (mode & TextModes.Justify) == TextModes.Center;
					if (flag3)
					{
						result = SMTextAlignment.Center;
					}
					else
					{
						bool flag4 = (mode & TextModes.Justify) != 0;
						if (flag4)
						{
							result = SMTextAlignment.Justify;
						}
						else
						{
							result = SMTextAlignment.Left;
						}
					}
				}
			}
			return result;
		}
	}
}
