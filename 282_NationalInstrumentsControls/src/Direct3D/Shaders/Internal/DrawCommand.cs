/*
 * Holds one draw: the primitive topology, the start index and vertex count of the vertices it
 * covers, and the shader group and variables to bind. All fields are readonly and are set only by
 * the constructor.
 */
using SharpDX.Direct3D;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal struct DrawCommand
    {
        internal DrawCommand(PrimitiveTopology primitiveTopology, int startIndex, int vertexCount, ShaderGroup shaderGroup, ShaderGroupVariables variables)
        {
            PrimitiveTopology = primitiveTopology;
            StartIndex = startIndex;
            VertexCount = vertexCount;
            ShaderGroup = shaderGroup;
            Variables = variables;
        }

        internal readonly PrimitiveTopology PrimitiveTopology;
        internal readonly int StartIndex;
        internal readonly int VertexCount;
        internal readonly ShaderGroup ShaderGroup;
        internal readonly ShaderGroupVariables Variables;
    }
}
