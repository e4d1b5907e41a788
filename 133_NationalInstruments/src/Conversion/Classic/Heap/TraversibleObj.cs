/*
 * Provides a BasicObject subclass that adds no members.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
	public class TraversibleObj : BasicObject
	{
	}
}
