/*
 * Holds one draw's per-stage shader inputs: constant data, texture views and samplers for the
 * vertex, geometry and pixel stages. A phosphor clone shares every stage's objects except two. The
 * pixel constants are copied, and the pixel textures get their own list, refilled from this
 * instance on each request. The clone is cached and returned again, so it reflects the state at
 * the most recent call.
 */
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderGroupVariables
	{
		private ShaderGroupVariables _phosphorClone;
		public ShaderVariables VertexVariables { get; private set; }
		public ShaderVariables GeometryVariables { get; private set; }
		public ShaderVariables PixelVariables { get; private set; }
		public ShaderTextures VertexTextures { get; private set; }
		public ShaderTextures GeometryTextures { get; private set; }
		public ShaderTextures PixelTextures { get; private set; }
		public ShaderSamplers VertexSamplers { get; private set; }
		public ShaderSamplers GeometrySamplers { get; private set; }
		public ShaderSamplers PixelSamplers { get; private set; }
		
		public ShaderGroupVariables() : this(initialize: true) { }

		/// <summary>
		/// With initialize false every property stays null, so GetPhosphorClone can fill them with
		/// shared or cloned objects.
		/// </summary>
		private ShaderGroupVariables(bool initialize)
		{
			if (initialize)
			{
				PixelVariables = new ShaderVariables("PixelVariables");
				VertexVariables = new ShaderVariables("VertexVariables");
				GeometryVariables = new ShaderVariables("GeometryVariables");
				VertexTextures = new ShaderTextures("VertexTextures");
				GeometryTextures = new ShaderTextures("GeometryTextures");
				PixelTextures = new ShaderTextures("PixelTextures");
				VertexSamplers = new ShaderSamplers("VertexSamplers");
				GeometrySamplers = new ShaderSamplers("GeometrySamplers");
				PixelSamplers = new ShaderSamplers("PixelSamplers");
			}
		}

		public ShaderGroupVariables GetPhosphorClone()
		{
			if (_phosphorClone != null)
			{
				// Copies this instance's current pixel variables into the existing clone's.
				PixelVariables.GetPhosphorClone();
			}
			else
			{
				_phosphorClone = new ShaderGroupVariables(initialize: false)
				{
					PixelVariables = PixelVariables.GetPhosphorClone(),
					PixelTextures = new ShaderTextures("PixelTextures"),
					VertexVariables = VertexVariables,
					GeometryVariables = GeometryVariables,
					VertexTextures = VertexTextures,
					GeometryTextures = GeometryTextures,
					VertexSamplers = VertexSamplers,
					GeometrySamplers = GeometrySamplers,
					PixelSamplers = PixelSamplers
				};
			}
			// This runs on both paths, so the clone's texture list always matches the current
			// pixel textures, and later changes to the clone's list never touch this one.
			_phosphorClone.PixelTextures.Reset(PixelTextures);
			return _phosphorClone;
		}

		/// <summary>
		/// The clone shares most of these objects, so resetting here empties them for the clone
		/// too. PixelVariables.Reset also resets its own clone.
		/// </summary>
		public void Reset()
		{
			VertexVariables.Reset();
			GeometryVariables.Reset();
			PixelVariables.Reset();
			VertexTextures.Reset();
			GeometryTextures.Reset();
			PixelTextures.Reset();
			VertexSamplers.Reset();
			GeometrySamplers.Reset();
			PixelSamplers.Reset();
		}
		
		public ShaderGroupVariables SetColorCount(int colorCount)
		{
			PixelVariables.ColorCount = colorCount;
			return this;
		}
	}
}
