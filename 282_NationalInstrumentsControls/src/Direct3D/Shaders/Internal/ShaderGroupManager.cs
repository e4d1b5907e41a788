/*
 * Creates and caches the Direct3D shader objects for one device and assembles them into
 * ShaderGroup values on request. Each group property looks up that group's byte code, honoring the
 * polar flag. It then fetches the vertex shader, input layout, geometry shader and pixel shader
 * from four lazy maps keyed by byte code, so each distinct byte code becomes a device object once
 * per map. Empty byte code yields null, which ShaderGroup later swaps for the fallback group's
 * object. Dispose releases every object created so far.
 */
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class ShaderGroupManager : IDisposable
	{
		private readonly Device _device;
		private readonly bool _isPolar;
		private readonly string _logCategory;
		
		/// <summary>
		/// Each entry is created by the matching Create method on the first lookup of its key. The
		/// input layout map is keyed by vertex shader byte code, because a Direct3D input layout is
		/// built against the vertex shader's input signature.
		/// </summary>
		private readonly LazyLocalMap<ShaderByteCode, VertexShader> _vertexShaders;
		private readonly LazyLocalMap<ShaderByteCode, InputLayout> _inputLayouts;
		private readonly LazyLocalMap<ShaderByteCode, GeometryShader> _geometryShaders;
		private readonly LazyLocalMap<ShaderByteCode, PixelShader> _pixelShaders;
		
		/// <summary>
		/// Opaque pure blue and opaque pure green brushes, frozen so they can be shared across
		/// threads.
		/// </summary>
		public static readonly SolidColorBrush PointStrokeChannel = new SolidColorBrush(new Color() { A = 0xFF, B = 0xFF}).SafeFreeze();
		public static readonly SolidColorBrush PointFillChannel = new SolidColorBrush(new Color() { A = 0xFF, G = 0xFF }).SafeFreeze();
		
		internal ShaderGroupManager(Device device, bool isPolar)
		{
			_device = device;
			_isPolar = isPolar;
			_logCategory = Log.GetInstanceLogCategory(this, "IRasterRenderTarget Shader Manager");
			_vertexShaders = new LazyLocalMap<ShaderByteCode, VertexShader>(CreateVertexShader);
			_inputLayouts = new LazyLocalMap<ShaderByteCode, InputLayout>(CreateInputLayouts);
			_geometryShaders = new LazyLocalMap<ShaderByteCode, GeometryShader>(CreateGeometryShader);
			_pixelShaders = new LazyLocalMap<ShaderByteCode, PixelShader>(CreatePixelShader);
		}

		/// <summary>
		/// Each access builds a new ShaderGroup value, but the device objects inside it come from
		/// the caches.
		/// </summary>
		public ShaderGroup NoGeometryShaders => GetShaderGroup(ShaderByteCodeManager.NoGeometry);
		public ShaderGroup PointChannelShaders => GetShaderGroup(ShaderByteCodeManager.PointChannel);
		public ShaderGroup PointSampleShaders => GetShaderGroup(ShaderByteCodeManager.PointSample);
		public ShaderGroup ThickLineShaders => GetShaderGroup(ShaderByteCodeManager.ThickLine);
		public ShaderGroup PatternedLineShaders => GetShaderGroup(ShaderByteCodeManager.PatternedLine);
		public ShaderGroup BarShaders => GetShaderGroup(ShaderByteCodeManager.Bar);
		public ShaderGroup FallbackShaders => GetShaderGroup(ShaderByteCodeManager.Fallback);
		public ShaderGroup PhosphorAgingShaders => GetShaderGroup(ShaderByteCodeManager.PhosphorAging);
		public ShaderGroup PhosphorColoringShaders => GetShaderGroup(ShaderByteCodeManager.PhosphorColoring);
		public PixelShader PhosphorPixelShader => _pixelShaders[ShaderByteCodeManager.GetPhosphorPixelShader()];
		public PixelShader ChannelPhosphorPixelShader => _pixelShaders[ShaderByteCodeManager.GetChannelPhosphorPixelShader()];

		public ShaderGroup GetIntensityShaders(Type type) => GetShaderGroup(ShaderByteCodeManager.Intensity, type);

		/// <summary>
		/// Checks only whether intensity byte code exists for the type, always in the non-polar
		/// variant, and creates no device objects.
		/// </summary>
		public static bool IntensityShadersExist(Type type)
		{
			ShaderByteCodeGroup byteCodeGroup;
			return ShaderByteCodeManager.TryGetShaderByteCode(ShaderByteCodeManager.Intensity, type, false, out byteCodeGroup);
		}

		public void Dispose()
		{
			DisposeShaders(_vertexShaders);
			DisposeShaders(_inputLayouts);
			DisposeShaders(_geometryShaders);
			DisposeShaders(_pixelShaders);
		}
		
		[Conditional("DEBUG")]
		private void DebugVerifyThread(
			[CallerFilePath] string callerPath = null,
			[CallerMemberName] string callerMember = null)
		{
			// Intentionally left empty.
		}

		/// <summary>
		/// The vertex byte code is used twice: once for the vertex shader and once to build the
		/// matching input layout. Only GetIntensityShaders passes a type; every other group passes
		/// null.
		/// </summary>
		private ShaderGroup GetShaderGroup(string shaderGroupName, Type type = null)
		{
			ShaderByteCodeGroup byteCodeGroup;
			ShaderByteCodeManager.TryGetShaderByteCode(shaderGroupName, type, _isPolar, out byteCodeGroup);
			var vertex = _vertexShaders[byteCodeGroup.Vertex];
			var inputLayout = _inputLayouts[byteCodeGroup.Vertex];
			var geometry = _geometryShaders[byteCodeGroup.Geometry];
			var pixel = _pixelShaders[byteCodeGroup.Pixel];
			return new ShaderGroup(shaderGroupName, this, vertex, geometry, pixel, inputLayout);
		}
		
		/// <summary>
		/// SafeDispose is handed a local copy, so each object is released through the tracker while
		/// still in the map, and the map is then emptied.
		/// </summary>
		private void DisposeShaders<T>(LazyLocalMap<ShaderByteCode, T> shaders)
			where T : SharpDX.CppObject
		{
			foreach (var shader in shaders.CurrentItems)
			{
				var sharpDXObject = shader.Value;
				SharpDXObjectTracker.SafeDispose(ref sharpDXObject, _logCategory, shader.Key.Name);
			}

			shaders.Clear();
		}
		
		/// <summary>
		/// An empty code array means the group has no shader for this stage. Null is cached, and
		/// for vertex and pixel stages ShaderGroup resolves it to the fallback group.
		/// </summary>
		private VertexShader CreateVertexShader(ShaderByteCode rawShader)
		{
			if (rawShader.Code.Length == 0)
			{
				return null;
			}
			var geometryShader = new VertexShader(_device, rawShader.Code);
			geometryShader.Track(_device, _logCategory, rawShader.Name);
			return geometryShader;
		}

		/// <summary>
		/// Every layout uses the VertexSingle element description, so each group's vertex shader
		/// has to accept that vertex format.
		/// </summary>
		private InputLayout CreateInputLayouts(ShaderByteCode rawVertexShader)
		{
			if (rawVertexShader.Code.Length == 0)
			{
				return null;
			}
			var geometryShader = new InputLayout(_device, rawVertexShader.Code, VertexSingle.Direct3DElements);
			geometryShader.Track(_device, _logCategory, rawVertexShader.Name);
			return geometryShader;
		}

		private GeometryShader CreateGeometryShader(ShaderByteCode rawShader)
		{
			if (rawShader.Code.Length == 0)
			{
				return null;
			}
			var geometryShader = new GeometryShader(_device, rawShader.Code);
			geometryShader.Track(_device, _logCategory, rawShader.Name);
			return geometryShader;
		}

		private PixelShader CreatePixelShader(ShaderByteCode rawShader)
		{
			if (rawShader.Code.Length == 0)
			{
				return null;
			}
			var geometryShader = new PixelShader(_device, rawShader.Code);
			geometryShader.Track(_device, _logCategory, rawShader.Name);
			return geometryShader;
		}
	}
}
