/*
 * Gives a plot-drawing callback a view of one PlotRenderInfo, along with vertex, draw and texture
 * access through DrawHelper and RenderProcessor. PlotRenderInfo.RenderPlotData creates it and
 * passes it to the callback stored at update time. Vertices added with the Add methods go to the
 * helper, and EndSingleDraw then draws them using this info's range data. Most properties read the
 * render info live; ValueCount is the exception, taken once at construction.
 */
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Internal;
using SharpDX;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Int32Size = NationalInstruments.Controls.Internal.Int32Size;

namespace NationalInstruments.Controls.Direct3D.Internal
{
	/// <summary>An helper struct used to add points to lines.</summary>
	internal struct ProcessPlotDataInfo
	{
		public ProcessPlotDataInfo(PlotRenderInfo renderInfo, RenderProcessor renderProcessor, DrawHelper helper)
		{
			// Takes the X point count once at construction, so ValueCount does not follow later
			// changes to Data.
			_ki = renderInfo.Data.Array[0].Count;
			_renderInfo = renderInfo;
			_renderProcessor = renderProcessor;
			_helper = helper;
		}

		public bool IsAntiAliased => _renderProcessor.IsAntiAliased;

		public TextureSamplers Samplers => _helper.Samplers;

		public ShaderGroupManager ShaderManager => _helper.ShaderManager;

		public Int32Size Screen => _helper.Sizes.Screen;

		public SharpDX.Direct3D11.DeviceContext DeviceContext => _helper.DeviceContext;

		public bool IsPolar => _helper.IsPolar;

		/// <summary>
		/// Width over height as floats, for example 800 by 600 gives about 1.333.
		/// </summary>
		public float AspectRatio => (float)Screen.Width / Screen.Height;

		/// <summary>
		/// Thickness divided by each screen dimension. For example, thickness 4 on an 800 by 600
		/// screen gives (0.005, about 0.00667).
		/// </summary>
		public Vector2 HalfThickness => new Vector2(Thickness / Screen.Width, Thickness / Screen.Height);

		public Vector2 HalfPointSize => GetHalfTextureSize(_renderInfo.TextureSize);

		public Vector2 GetHalfTextureSize(Int32Size texture)
		{
			// Same scaling as HalfThickness: a 16 by 16 texture on 800 by 600 gives (0.02, about
			// 0.0267).
			return new Vector2((float)texture.Width / Screen.Width, (float)texture.Height / Screen.Height);
		}
        
		public int ValueCount => _ki;

		public ResizableArray<ResizableArray<double>> Data => _renderInfo.Data;

		public IResizableArray ZData => _renderInfo.ZData;

		public int[] ColorRamp => _renderInfo.ColorRamp;

		public RangeDataPair RangeData => _renderInfo.RangeData;

		public float Thickness => _renderInfo.Thickness;

		public LinePatternInfos.Value DashInfo => _renderInfo.DashInfo;

		public PhosphorColorInfo Stroke => _renderInfo.Stroke;

		public PhosphorColorInfo Fill => _renderInfo.Fill;

		public ListIndexer<int> CullLocations => _renderInfo.CullLocations;

		public PenLineJoin? LineJoin => _renderInfo.LineJoin;

		public void AddNaN()
		{
			_helper.Add(VertexSingle.NaN);
		}

		public void Add(int index)
		{
			// Uses slot 0 as X and slot 1 as Y, which the render info's constructor always
			// allocates. The values are passed unchanged.
			_helper.Add(VertexSingle.FromDouble(XData.Array[index], YData.Array[index]));
		}

		public void AddWithOffset(int index)
		{
			// Applies each axis's range Offset to the raw value before it is converted to a
			// vertex.
			_helper.Add(VertexSingle.FromDouble(RangeData.X.Offset(XData.Array[index]), RangeData.Y.Offset(YData.Array[index])));
		}

		public void Add(VertexSingle vertex)
		{
			_helper.Add(vertex);
		}

		public void Add(float x, float y)
		{
			_helper.Add(new VertexSingle(x, y));
		}

		public void Add(double x, double y)
		{
			_helper.Add(VertexSingle.FromDouble(x, y));
		}

		public void Add(System.Windows.Point point)
		{
			_helper.Add(VertexSingle.FromPoint(point));
		}

		public void BeginSingleDraw(int maxVertices)
		{
			_helper.BeginSingleDraw(maxVertices);
		}

		public void EndSingleDraw(SharpDX.Direct3D.PrimitiveTopology topology, ShaderGroup shaders, ShaderGroupVariables variables,
									PhosphorColorInfo? colorInfo0 = null, PhosphorColorInfo? colorInfo1 = null, int beginSkipCount = 0, int endSkipCount = 0)
		{
			// Brackets the vertices added since BeginSingleDraw and draws them with this plot's
			// range data and the resolved colors.
			_helper.EndSingleDraw(topology, shaders, variables, RangeData,
									GetColorInfo(colorInfo0), GetColorInfo(colorInfo1),
									beginSkipCount, endSkipCount);
		}

		public ShaderGroupVariables GetVariables(int colorCount = 0)
		{
			// Gets the processor's shared variables and sets how many colors the draw will use.
			return _renderProcessor.VariableManager.GetOrCreateVariables().SetColorCount(colorCount);
		}

	    public Texture2DVariableSetter GetOrCreatePointTextureVariableSetter(string description)
	    {
		    // Uses the render info's point texture as is, without forcing a rebuild.
		    return GetOrCreatePointTextureVariableSetter(description, _renderInfo.TexturePixels, _renderInfo.TextureSize, false);
	    }

		public Texture2DVariableSetter GetOrCreatePointTextureVariableSetter(
			string description, int[] texturePixels, Int32Size renderedSize,
			bool pixelsInvalidated)
		{
			// The pixel array itself is the cache key, so the same array reuses its setter unless
			// pixelsInvalidated is true; the existing setter is ignored by the check.
			return GetOrCreateTextureVariableSetter(texturePixels,
				_ => pixelsInvalidated,
				device => new Texture2DVariableSetter(new InitializedShaderTexture(description, device, renderedSize, texturePixels)));
		}

		public Texture1DVariableSetter GetOrCreateTexture1DVariableSetter(
			string description, int[] texturePixels,
			bool pixelsInvalidated = false)
		{
			return GetOrCreateTextureVariableSetter(texturePixels,
				_ => pixelsInvalidated,
				device => new Texture1DVariableSetter(new InitializedShaderTexture1D(description, device, texturePixels)));
		}

		public TSetter GetOrCreateTextureVariableSetter<TSetter>(object key, System.Func<TSetter, bool> pixelsInvalidated,
																							System.Func<SharpDX.Direct3D11.Device, TSetter> createTextureAndSetter)
			where TSetter : ITextureVariableSetter
		{
			// The helper's device is passed so a missing texture is created on the device being
			// drawn to.
			return _renderProcessor.GetOrCreateTextureVariableSetter(key, pixelsInvalidated, createTextureAndSetter, _helper.Device);
		}

		private ResizableArray<double> XData => _renderInfo.Data.Array[0];

		private ResizableArray<double> YData => _renderInfo.Data.Array[1];

		private PhosphorColorInfo GetColorInfo(PhosphorColorInfo? colorInfo)
		{
			// No color gives None. Otherwise an active hit-test override replaces the requested
			// color.
			return colorInfo == null ? PhosphorColorInfo.None : _helper.GetHitTestColorOverride() ?? colorInfo.Value;
		}

		private readonly int _ki;
		private readonly PlotRenderInfo _renderInfo;
		private readonly RenderProcessor _renderProcessor;
		private readonly DrawHelper _helper;
	}
}
