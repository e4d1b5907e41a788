/*
 * Bundles the vertex, geometry and pixel shaders and the input layout of one named shader group. A
 * null vertex shader, pixel shader or layout is replaced on read by the owning manager's fallback
 * group, while the geometry shader is returned as stored. TryGetPhosphor builds a sibling group
 * that differs only in its pixel shader.
 */
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal struct ShaderGroup
	{
		private readonly ShaderGroupManager _manager;
		private readonly VertexShader _vertex;
		private readonly PixelShader _pixel;
		private readonly InputLayout _layout;

		public ShaderGroup(string name, ShaderGroupManager manager, VertexShader vertex, GeometryShader geometry, PixelShader pixel, InputLayout layout)
		{
			Name = name;
			_manager = manager;
			_vertex = vertex;
			Geometry = geometry;
			_pixel = pixel;
			_layout = layout;
		}

		public string Name { get; }

		public VertexShader Vertex => _vertex ?? _manager.FallbackShaders.Vertex;

		public GeometryShader Geometry { get; }

		public PixelShader Pixel => _pixel ?? _manager.FallbackShaders.Pixel;

		public InputLayout Layout => _layout ?? _manager.FallbackShaders.Layout;

		/// <summary>
		/// A group without its own pixel shader gets the generic phosphor pixel shader, and the
		/// point-channel group gets the channel one. Any other group returns false with a default
		/// group. The raw fields are passed on rather than the resolved properties, so nulls keep
		/// falling back.
		/// </summary>
		public bool TryGetPhosphor(out ShaderGroup phosphorShaders)
		{
			PixelShader phosphorPixel;
			if (_pixel == null)
			{
				phosphorPixel = _manager.PhosphorPixelShader;
			}
			else if (Name.OrdinalEqual(ShaderByteCodeManager.PointChannel))
			{
				phosphorPixel = _manager.ChannelPhosphorPixelShader;
			}
			else
			{
				phosphorPixel = null;
			}

			phosphorShaders = phosphorPixel == null
				? default(ShaderGroup)
				: new ShaderGroup(Name + " Phosphor", _manager, _vertex, Geometry, phosphorPixel, _layout);
			return phosphorPixel != null;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
