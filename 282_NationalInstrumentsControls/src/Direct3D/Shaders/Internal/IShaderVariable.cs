// Written new: declared nowhere in the tree; the shader variables, textures and samplers implement it. Each sets itself on
// its shader stage with its own arguments, and nothing sets them through the interface.

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    /// <summary>
    /// A named set of shader inputs.
    /// </summary>
    internal interface IShaderVariable
    {
        string Name { get; }
        int Count { get; }
    }
}
