/*
 * Converts a favorites count into a panel height: 35 plus 55 for each column of six items, capped
 * at three columns. For example, 7 items give 145, 20 give 200, and zero or fewer give 0.
 */
using NationalInstruments.Controls;

namespace NationalInstruments.Design
{
    class FavoritesHeightConverter : OmniConverter<int, double>
    {
        internal FavoritesHeightConverter()
        {
        	Converter = count =>
        	{
				if (count > 0)
				{
					var columns = 1 + (count - 1) / 6;
					var restrictedColumns = columns < 3 ? columns : 3;
					const int baseHeight = 35;
					return baseHeight + (restrictedColumns * 110) / 2f;
				}
				return 0;
        	};
        }
    }
}
