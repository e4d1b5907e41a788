/*
 * Holds a named block of compiled shader bytes. The properties replace null with an empty name or
 * array, so default(ShaderByteCode) behaves like Empty. ToString prints Empty, or a name with its
 * size, such as vs_clip (1200 bytes).
 */
using NationalInstruments.Controls.Internal;
using SharpDX.D3DCompiler;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal struct ShaderByteCode
    {
        private readonly string _name;
        private readonly byte[] _code;

        public ShaderByteCode(string name, byte[] code)
        {
            _name = name;
            _code = code;
        }

        public string Name { get { return _name ?? string.Empty; } }
        public byte[] Code { get { return _code ?? Default<byte>.EmptyArray; } }

        public static readonly ShaderByteCode Empty = new ShaderByteCode(string.Empty, Default<byte>.EmptyArray);

        public override string ToString()
        {
            return Name.Length == 0 ? "Empty" : (Name + " (" + Code.Length + " bytes)");
        }
    }
}
