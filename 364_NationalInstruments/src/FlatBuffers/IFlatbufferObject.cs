/*
 * Objects that read a FlatBuffers ByteBuffer implement this, with __init setting buffer and
 * position.
 */
#define CSHARP2_OR_LATER


namespace FlatBuffers
{
	public interface IFlatbufferObject
	{
		void __init(int _i, ByteBuffer _bb);

		ByteBuffer ByteBuffer { get; }
	}
}
