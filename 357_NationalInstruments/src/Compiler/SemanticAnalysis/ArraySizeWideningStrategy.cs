using System.Linq;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Compiler.SemanticAnalysis
{
	/// <summary>
	/// Contains strategies for widening multi-dimensional array
	/// types with different sizes in each rank.
	/// </summary>
	public static class ArraySizeWideningStrategy
	{
		/// <summary>
		/// Fixed sizes are kept only when both arrays have the same sizes; otherwise
		/// the dimensions are replaced with variable dimensions of the common rank.
		/// </summary>
		public static readonly ArrayShapeMerger PromoteToVariableSizeWhenSizesMismatch =
			(elementType, typeX, typeY) =>
			{
				var type = ValriTor.Unset;
				if (typeX.IsFixedSizeArray() && typeY.IsFixedSizeArray())
				{
					// Sizes are copied to arrays so both ranks can be compared by index; a rank
					// mismatch leaves the type unset and falls through to variable sizes.
					long[] sizesX = typeX.GetRankSizes().ToArray();
					long[] sizesY = typeY.GetRankSizes().ToArray();
					if (sizesX.Length == sizesY.Length)
					{
						bool sizesEqual = true;
						for (int i = 0; i < sizesX.Length; i++)
						{
							sizesEqual &= sizesX[i] == sizesY[i];
						}
						if (sizesEqual)
						{
							type = elementType.MakeArrayUsingEphemeralFromTemplate(typeX);
						}
					}
				}
				// Reached when either array is variable-sized, the ranks differ, or any dimension
				// differs; the rank is taken from the first array.
				if (type.IsUnset())
				{
					type = elementType.MakeArrayUsingEphemeral(typeX.GetRank());
				}
				// A typedef is returned in place of the built type when it matches ignoring
				// modifiers, so the named definition is kept; the first array wins when both
				// match.
				if (typeX.IsTypedef() && typeX.EqualsWithoutModifiers(type))
				{
					return typeX;
				}
				if (typeY.IsTypedef() && typeY.EqualsWithoutModifiers(type))
				{
					return typeY;
				}
				return type;
			};

		/// <summary>
		/// When both arrays have fixed sizes, the smaller size is chosen in each
		/// dimension; otherwise the dimensions are variable of the rank of the first array.
		/// </summary>
		public static readonly ArrayShapeMerger WidenChoosingMinimumFixedSizeForArrays =
			(elementType, typeX, typeY) =>
			{
				ValriTor type;
				if (typeX.IsFixedSizeArray() && typeY.IsFixedSizeArray())
				{
					long[] sizes = typeX.GetRankSizes().ToArray();
					long[] otherSizes = typeY.GetRankSizes().ToArray();
					// With ranks 2 and 3, only the first two dimensions are reduced and the third
					// keeps its size from the first array; sizes [4,5] and [3,7] give [3,5].
					int rank = System.Math.Min(sizes.Length, otherSizes.Length);
					for (int i = 0; i < rank; i++)
					{
						sizes[i] = System.Math.Min(sizes[i], otherSizes[i]);
					}
					type = elementType.MakeArrayUsingEphemeral(sizes);
				}
				else
				{
					type = elementType.MakeArrayUsingEphemeral(typeX.GetRank());
				}
				if (typeX.IsTypedef() && typeX.EqualsWithoutModifiers(type))
				{
					return typeX;
				}
				if (typeY.IsTypedef() && typeY.EqualsWithoutModifiers(type))
				{
					return typeY;
				}
				return type;
			};
	}
}
