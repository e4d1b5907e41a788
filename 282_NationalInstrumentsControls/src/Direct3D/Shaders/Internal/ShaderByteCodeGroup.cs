/*
 * Bundles the vertex, geometry and pixel shader code of one pipeline; a stage with no shader holds
 * an empty ShaderByteCode.
 */
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal struct ShaderByteCodeGroup
    {
        public ShaderByteCode Vertex { get; }

        public ShaderByteCode Geometry { get; }
        public ShaderByteCode Pixel { get; }

        public ShaderByteCodeGroup(ShaderByteCode vertex, ShaderByteCode geometry, ShaderByteCode pixel)
        {
            Vertex = vertex;
            Geometry = geometry;
            Pixel = pixel;
        }
    }
}
