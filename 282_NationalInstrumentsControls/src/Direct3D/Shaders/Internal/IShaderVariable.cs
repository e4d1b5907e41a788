// Written new: declared nowhere in the tree; the shader textures and samplers implement it.
using SharpDX.Direct3D11;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    /// <summary>
    /// A named set of shader inputs that is set on a shader stage.
    /// </summary>
    internal interface IShaderVariable
    {
        string Name { get; }
        int Count { get; }
        void Set(CommonShaderStage shaderStage);
    }
}
