/*
 * Binds the Ternary class ID to a DataDisplay that adds no members.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.Ternary)]
	public class Ternary : DataDisplay
	{
	}
}
