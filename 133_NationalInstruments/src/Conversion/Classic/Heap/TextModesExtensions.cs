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
			bool isLeft = (mode & TextModes.Left) != 0;
			SMTextAlignment result;
			if (isLeft)
			{
				result = SMTextAlignment.Left;
			}
			else
			{
				bool isRight = (mode & TextModes.Justify) == TextModes.Right;
				if (isRight)
				{
					result = SMTextAlignment.Right;
				}
				else
				{
					bool isCenter = (mode & TextModes.Justify) == TextModes.Center;
					if (isCenter)
					{
						result = SMTextAlignment.Center;
					}
					else
					{
						bool isJustify = (mode & TextModes.Justify) != 0;
						if (isJustify)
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
