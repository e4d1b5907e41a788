// Stand-in for SharpDX.D3DCompiler's ShaderBytecode (not served): the compiled byte code of a shader, read whole from a
// stream; no compiler is wrapped.
using System.IO;

namespace SharpDX.D3DCompiler
{
    public class ShaderBytecode
    {
        public ShaderBytecode(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }

        public static ShaderBytecode FromStream(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return new ShaderBytecode(memory.ToArray());
            }
        }

        public static implicit operator byte[](ShaderBytecode shaderBytecode) => shaderBytecode?.Data;
    }
}
