// Written new: declared nowhere in the tree; the texture variable setters implement it.
using System;
using SharpDX.Direct3D11;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    /// <summary>
    /// A texture that a shader reads.
    /// </summary>
    internal interface ITextureVariableSetter : IDisposable
    {
        ShaderResourceView ShaderResourceView { get; }
    }
}
