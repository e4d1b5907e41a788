/*
 * Collects the vertices and draw commands of each draw cycle, uploads them into a Direct3D 11
 * dynamic vertex buffer and renders them into an off-screen frame texture that the renderer turns
 * into output pixels. A cycle runs BeginDrawing, then BeginSingleDraw, Add and EndSingleDraw for
 * each draw, and ends with EndDrawingAndRender; RenderTimeBasedPhosphorFrame can run between
 * cycles and re-renders the last commands. When a phosphor update is active, extra passes age a
 * history texture, draw phosphor commands into it and color it through ramp textures before the
 * normal commands are drawn on top. Device resources are built in OnDeviceInitialized and freed in
 * OnDeviceReleasing. The last bound shaders, constant buffers, vertex buffer and blend state are
 * kept so that repeated frames skip rebinding.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering.Internal;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;
using Format = SharpDX.DXGI.Format;
using Direct3DDevice = SharpDX.Direct3D11.Device;
using SharpDXException = SharpDX.SharpDXException;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class DrawHelper : IDisposable
    {
        /// <summary>
        /// The phosphor history texture is created with one sample, and CopyResource between it and
        /// _currentFrame needs equal sample counts, so phosphor frames render without
        /// multisampling.
        /// </summary>
        private const int PhosphorSampleCount = 1;
        /// <summary>
        /// Passed to Trim after each cycle so the vertex array can shrink again; the minimum is
        /// also the initial capacity and the smallest capacity for which UpdateVertexBuffer creates
        /// a GPU buffer.
        /// </summary>
        private const int VertexArrayTrimFactor = 4;
        private const int VertexArrayMinimumSize = 2;

        private readonly string _logCategory;
        private readonly IDrawHelperParent _parent;
        /// <summary>
        /// Only set by the test constructor; when set it takes precedence over the renderer's
        /// manager in the DeviceManager property.
        /// </summary>
        private readonly DeviceManager _deviceManagerForTesting;
        private readonly RenderTargetConfiguration _configuration;
        private Direct3DRenderer _renderer;

        /// <summary>
        /// Render target for every pass of a frame; it is recreated whenever the required sample
        /// count changes or after the back buffer is resized.
        /// </summary>
        private EmptyRenderTexture _currentFrame;
        /// <summary>
        /// Copy of the current frame that the aging, phosphor drawing and coloring shaders read as
        /// the phosphor history.
        /// </summary>
        private Texture2DVariableSetter _phosphorTextureSetter;
        private Texture2DVariableSetter _phosphorColorRampsSetter;
        /// <summary>
        /// CPU-writable staging texture: ramps are written here and then copied into the GPU
        /// texture held by _phosphorColorRampsSetter.
        /// </summary>
        private CpuWritableColorShaderTextureInt32 _phosphorColorRampsStaging;
        /// <summary>
        /// Reused by every phosphor frame and reset before each refill, so no per-frame allocation
        /// is needed.
        /// </summary>
        private readonly ShaderGroupVariables _phosphorAgingVariables = new ShaderGroupVariables();
        private readonly ShaderGroupVariables _phosphorColoringVariables = new ShaderGroupVariables();

        /// <summary>
        /// Holds every vertex of the cycle; each draw command refers to its own range by start
        /// index and count.
        /// </summary>
        private readonly ResizableArray<VertexSingle> _vertexArray = new ResizableArray<VertexSingle>(VertexArrayMinimumSize);
        private readonly List<DrawCommand> _drawCommands = new List<DrawCommand>();
        /// <summary>
        /// Phosphor commands share vertex ranges with normal commands but carry phosphor shaders
        /// and cloned variables.
        /// </summary>
        private readonly List<DrawCommand> _phosphorDrawCommands = new List<DrawCommand>();

        /// <summary>
        /// True when the last rendered frame had commands, so an empty cycle still renders once to
        /// clear the old image.
        /// </summary>
        private bool _renderingNeededToClear;
        /// <summary>
        /// Set by a clear update; the next phosphor frame clears the frame instead of aging the
        /// history.
        /// </summary>
        private bool _resetPhosphor;

        /// <summary>
        /// Last bound shaders, compared by SetShaders to skip redundant Set calls.
        /// </summary>
        private VertexShader _lastVertexShader;
        private GeometryShader _lastGeometryShader;
        private PixelShader _lastPixelShader;
        private ConstantBufferWrapper _pixelShaderVariableBuffer;
        private ConstantBufferWrapper _geometryShaderVariableBuffer;
        private ConstantBufferWrapper _vertexShaderVariableBuffer;
        /// <summary>
        /// The vertex buffer and the capacity, in vertices, that it was created for.
        /// </summary>
        private Pair<Buffer, int> _vertexBufferAndLength;
        private string _vertexBufferDetails;
        /// <summary>
        /// Index at which the current single draw's vertices begin.
        /// </summary>
        private int _lastStartIndex;
        private BlendState _blendState;
        private ScreenAndBackingSize _sizes;
        /// <summary>
        /// Created on first use, only for hit-test targets.
        /// </summary>
        private ScopedVariable<PhosphorColorInfo?> _savedHitTestColorOverride;

        /// <summary>
        /// Device-dependent members are not created here; they appear when the renderer raises
        /// DeviceInitialized.
        /// </summary>
        public DrawHelper(IDrawHelperParent parent, RenderTargetConfiguration configuration)
        {
            _logCategory = Log.GetInstanceLogCategory(this, "IRasterRenderTarget Helper");

            _parent = parent;
            _configuration = configuration;
            _renderer = new RawPixelDirect3DRenderer(configuration.UseSoftwareRendering);
            _renderer.DeviceInitialized += OnDeviceInitialized;
            _renderer.DeviceReleasing += OnDeviceReleasing;

            Log.Verbose(_logCategory, "Constructed.");
        }

        /// <summary>
        /// A saved scoped override wins over the configuration callback; the result is null when
        /// neither supplies a color.
        /// </summary>
        public PhosphorColorInfo? GetHitTestColorOverride()
        {
            return _savedHitTestColorOverride?.Value
                ?? _configuration.GetHitTestColorOverride?.Invoke();
        }

        /// <summary>
        /// Only hit-test targets accept an override; other cases return null, which a using
        /// statement tolerates.
        /// </summary>
        public IDisposable SetHitTestColorOverride(PhosphorColorInfo? color)
        {
            if (color == null || !_configuration.IsHitTestTarget)
            {
                return null;
            }

            return (_savedHitTestColorOverride ?? (_savedHitTestColorOverride = new ScopedVariable<PhosphorColorInfo?>("Exposes a saved hit-test override color, for draw calls with deferred processing.", null)))
                .SetValue(color);
        }

        /// <summary>
        /// Builds a helper without a renderer; the flag guards against use outside tests, and sizes
        /// are stored directly without touching any back buffer.
        /// </summary>
        private DrawHelper(Int32Size? size, DeviceManager deviceManager, bool underTest)
        {
            if (!underTest)
            {
                throw Restricted.ExceptionBuilderBase.InvalidOperation("this constructor should only be used by tests");
            }

            if (size.HasValue)
            {
                _sizes = ScreenAndBackingSize.Empty.Update(DPI.Default, (System.Windows.Size)size.Value);
            }

            _deviceManagerForTesting = deviceManager;
        }

        /// <summary>
        /// Starts a cycle by dropping the previous cycle's commands and vertices.
        /// </summary>
        internal void BeginDrawing()
        {
            Log.Verbose(_logCategory, "Draw cycle in progress");
            _drawCommands.Clear();
            _phosphorDrawCommands.Clear();
            _vertexArray.Clear();
        }

        /// <summary>
        /// Reserving maxVertices here lets Add use AddUnsafe; for example, with 100 vertices
        /// already stored and maxVertices 50, _lastStartIndex becomes 100 and room is made for 50
        /// more.
        /// </summary>
        internal void BeginSingleDraw(int maxVertices)
        {
            _lastStartIndex = _vertexArray.Count;
            _vertexArray.EnsureAdditionalSpace(maxVertices);

            // Disable anti-aliasing if too many vertices are provided.
            // In very low memory cases the GPU driver may fail with OOM.
            if (_vertexArray.Capacity > GraphConfiguration.MaximumAntiAliasedVertexCount && _parent.IsAntiAliased)
            {
                _parent.DisableAntiAliasing();
            }
        }

        /// <summary>
        /// No bounds growth happens here, so a caller must not add more vertices than it reserved
        /// in BeginSingleDraw.
        /// </summary>
        internal void Add(VertexSingle vertex)
        {
            _vertexArray.AddUnsafe(vertex);
        }

        internal void EndSingleDraw(PrimitiveTopology topology, ShaderGroup shaders, ShaderGroupVariables variables, RangeDataPair rangeData, PhosphorColorInfo colorInfo0, PhosphorColorInfo colorInfo1, int beginSkipCount, int endSkipCount)
        {
            // Example: _lastStartIndex 100, 150 vertices now stored, beginSkipCount 2 and
            // endSkipCount 3 give start 102 and count 150 - 3 - 102 = 45; when the skips use up
            // every vertex no command is made and those vertices stay unreferenced.
            var start = _lastStartIndex + beginSkipCount;
            var count = _vertexArray.Count - endSkipCount - start;
            if (count <= 0)
            {
                return;
            }

            // The range data is stored in the vertex variables together with the polar flag.
            variables.VertexVariables.Add(rangeData, _configuration.IsPolar);
            // Writes the data colors into the normal command and reports whether any color in use
            // has phosphor.
            var usingPhosphor = SetDataColors(variables.PixelVariables, colorInfo0, colorInfo1);
            var normalCommand = new DrawCommand(topology, start, count, shaders, variables);
            _drawCommands.Add(normalCommand);

            // A phosphor command is added only when a color has phosphor and the shader group has
            // a phosphor variant; the clone keeps phosphor colors from overwriting the normal
            // command's data colors.
            if (usingPhosphor && shaders.TryGetPhosphor(out var phosphorShaders))
            {
                var phosphorVariables = variables.GetPhosphorClone();
                SetPhosphorColors(phosphorVariables.PixelVariables, colorInfo0, colorInfo1);
                var phosphorCommand = new DrawCommand(topology, start, count, phosphorShaders, phosphorVariables);
                _phosphorDrawCommands.Add(phosphorCommand);
            }
        }

        /// <summary>
        /// Only color counts 1 and 2 are handled; any other count sets nothing and returns false.
        /// The |= makes the result true if either color has phosphor.
        /// </summary>
        private static bool SetDataColors(ShaderVariables pixelVariables, PhosphorColorInfo colorInfo0, PhosphorColorInfo colorInfo1)
        {
            var hasPhosphor = false;

            switch (pixelVariables.ColorCount)
            {
                case 1:
                {
                    hasPhosphor |= SetDataColor(pixelVariables, colorInfo0, 0);
                    break;
                }

                case 2:
                {
                    hasPhosphor |= SetDataColor(pixelVariables, colorInfo0, 0);
                    hasPhosphor |= SetDataColor(pixelVariables, colorInfo1, 1);
                    break;
                }
            }

            return hasPhosphor;
        }

        private static bool SetDataColor(ShaderVariables pixelVariables, PhosphorColorInfo colorInfo, int colorIndex)
        {
            pixelVariables.SetColor(colorInfo.DataColor, colorIndex);
            return colorInfo.HasPhosphor;
        }

        /// <summary>
        /// Same slot layout as SetDataColors, but writes each color's phosphor state instead of its
        /// data color.
        /// </summary>
        private static void SetPhosphorColors(ShaderVariables pixelVariables, PhosphorColorInfo colorInfo0, PhosphorColorInfo colorInfo1)
        {
            switch (pixelVariables.ColorCount)
            {
                case 1:
                {
                    pixelVariables.SetColor(colorInfo0.PhosphorState, 0);
                    break;
                }

                case 2:
                {
                    pixelVariables.SetColor(colorInfo0.PhosphorState, 0);
                    pixelVariables.SetColor(colorInfo1.PhosphorState, 1);
                    break;
                }
            }
        }

        internal static DrawHelper CreateForTesting(Int32Size? size = null)
        {
            return new DrawHelper(size, null, true);
        }

        internal IReadOnlyList<DrawCommand> DrawCommandsForTesting => _drawCommands;

        /// <summary>
        /// Returns the positions in the command's vertex range, or an empty array when index is
        /// past the last command.
        /// </summary>
        internal SharpDX.Vector2[] GetCommandForTesting(int index = 0)
        {
            var command = _drawCommands.Count <= index ? (DrawCommand?)null : _drawCommands[index];
            if (command.HasValue)
            {
                return _vertexArray.Array.Skip(command.Value.StartIndex).Take(command.Value.VertexCount).Select(v => v.Position).ToArray();
            }

            return Default<SharpDX.Vector2>.EmptyArray;
        }

        /// <summary>
        /// Trims the vertex array before rendering; returns the number of normal draw commands, or
        /// null when the frame was not rendered.
        /// </summary>
        public int? EndDrawingAndRender(PhosphorUpdate phosphorUpdate, SizedPixelArray outputPixels)
        {
            Log.Verbose(_logCategory, "Draw cycle rendering before end");
            _vertexArray.Trim(VertexArrayTrimFactor, VertexArrayMinimumSize);
            return RenderFrame(phosphorUpdate, PhosphorRenderState.WithData, outputPixels);
        }

        internal ScreenAndBackingSize Sizes
        {
            get => _sizes;
            set
            {
                // An equal size returns early, which keeps the current image and phosphor history
                // from being cleared.
                if (_sizes == value)
                {
                    Log.Verbose(_logCategory, $"Sizes set to same size ({value})");
                    return;
                }

                Log.Verbose(_logCategory, $"Sizes={value}");
                _sizes = value;
                // When the back buffer really changes size, the frame and history textures sized
                // for it are released; the next render recreates the frame and the next phosphor
                // frame recreates the history.
                if (_renderer.SetBackBufferSize(value.Backing))
                {
                    ReleaseBackBufferTextures(true);
                }

                var viewport = GetViewport(value.Screen, _configuration.IsPolar, _renderer.BackBufferWidth);
                DeviceContext.Rasterizer.SetViewport(viewport);
                // After a release these two calls find no textures and do nothing; otherwise they
                // erase the image and copy the empty frame into the phosphor history.
                ClearCurrentFrame();
                CopyCurrentFrame(_phosphorTextureSetter?.Texture.Texture);
            }
        }

        /// <summary>
        /// Example: a polar back buffer 500 wide with a 300-wide screen gives x = 100; integer
        /// division makes a width of 501 give 100 as well.
        /// </summary>
        internal static ViewportF GetViewport(Int32Size screen, bool isPolar, int backBufferWidth)
        {
            // This is a terrible solution to center the graph in the middle of the polar back buffer.
            // The back buffer must be square (because the graph may spin) and the visible portion
            // is displayed on the control without being stretched.
            return new ViewportF(
                x: isPolar ? (backBufferWidth - screen.Width) / 2 : 0,
                y: 0,
                width: screen.Width,
                height: screen.Height);
        }

        internal ShaderGroupManager ShaderManager { get; private set; }

        internal TextureSamplers Samplers { get; private set; }

        internal bool IsPolar => _configuration.IsPolar;

        internal Direct3DDevice Device => _renderer?.Device;

        internal DeviceContext DeviceContext => _renderer?.DeviceContext;

        internal DeviceManager DeviceManager => _deviceManagerForTesting ?? _renderer?.DeviceManager;

        /// <summary>
        /// Does nothing once the helper is disposed, because _renderer is then null.
        /// </summary>
        internal void HandleSharpDXException(SharpDXException exception)
        {
            _renderer?.CheckHardware(exception);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposing Direct3DRenderer calls OnDeviceReleasing, which frees everything else")]
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _renderer.SafeDispose();
                _renderer = null;
            }
        }

        /// <summary>
        /// The cheap nothing-to-render check comes first and logs no warning; timer frames always
        /// pass it because phosphor keeps aging without new data.
        /// </summary>
        private bool CanRenderFrame(PhosphorRenderState phosphorRenderState)
        {
            if (!_renderingNeededToClear && _drawCommands.Count == 0 && _phosphorDrawCommands.Count == 0 && phosphorRenderState != PhosphorRenderState.OnTimer)
            {
                Log.Verbose(_logCategory, "Nothing to render");
                return false;
            }

            if (!_renderer.CanRender)
            {
                Log.Warning(_logCategory, "Failed to render frame; CanRender=false");
                return false;
            }

            if (!DeviceManager.VerifyDevice() || !DeviceManager.CanRender)
            {
                Log.Info(_logCategory, "Unable to render - device manager failure");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Renders the current commands again without uploading vertices, so the buffer contents
        /// from the last data frame are reused.
        /// </summary>
        public int? RenderTimeBasedPhosphorFrame(PhosphorUpdate phosphorUpdate, SizedPixelArray outputPixels)
        {
            return RenderFrame(phosphorUpdate, PhosphorRenderState.OnTimer, outputPixels);
        }

        private int? RenderFrame(PhosphorUpdate phosphorUpdate, PhosphorRenderState phosphorRenderState, SizedPixelArray outputPixels)
        {
            Log.Verbose(_logCategory, "Render frame, phosphor={0}", phosphorRenderState);
            // Dropping phosphor commands and marking the reset happen before the render check, so
            // the reset still applies if this frame is skipped.
            if (phosphorUpdate.Clear)
            {
                _phosphorDrawCommands.Clear();
                _resetPhosphor = true;
            }

            if (!CanRenderFrame(phosphorRenderState))
            {
                return null;
            }

            _renderingNeededToClear = _drawCommands.Count > 0 || _phosphorDrawCommands.Count > 0;
            if (phosphorRenderState != PhosphorRenderState.OnTimer)
            {
                // Timer frames skip the upload because the vertex array has not changed since the
                // last data frame.
                UpdateVertexBuffer();
            }

            _renderer.BeginDrawCalls();
            if (phosphorUpdate.HasPhosphor)
            {
                // Phosphor frames force a single-sample frame so it can be copied to and from the
                // history texture.
                VerifyCurrentFrameInitialization(PhosphorSampleCount);
                RenderPhosphorFrame(phosphorUpdate);
            }
            else
            {
                VerifyCurrentFrameInitialization(SampleCount);
                RenderSimpleFrame();
            }

            _renderer.EndDrawCalls(_currentFrame.Texture, outputPixels);
            // Counts only normal commands, not phosphor commands.
            return _drawCommands.Count;
        }

        /// <summary>
        /// A null frame makes the comparison true, so the first call creates the frame; later calls
        /// recreate it only when the sample count changes, and then rebind it as the render target.
        /// </summary>
        private void VerifyCurrentFrameInitialization(int sampleCount)
        {
            if (_currentFrame?.Texture.Description.SampleDescription.Count != sampleCount)
            {
                var oldFrame = _currentFrame;
                _currentFrame = new EmptyRenderTexture("_currentFrame", Device, _renderer.BackBufferWidth, _renderer.BackBufferHeight, sampleCount);
                DeviceContext.OutputMerger.SetTargets(_currentFrame.RenderTargetView);
                // On a switch from a multisampled frame to a single-sample phosphor frame, the old
                // image is resolved into the new frame so its contents carry over before the old
                // frame is disposed.
                if (sampleCount == PhosphorSampleCount && oldFrame?.Texture.Description.SampleDescription.Count > PhosphorSampleCount)
                {
                    DeviceContext.ResolveSubresource(oldFrame.Texture, 0, _currentFrame.Texture, 0, Format.B8G8R8A8_UNorm);
                }
                oldFrame.SafeDispose();
            }
        }

        private void VerifyPhosphorHistoryInitialization()
        {
            // Created once at back buffer size; ReleaseBackBufferTextures clears it on resize so
            // that it is rebuilt at the new size.
            if (_phosphorTextureSetter == null)
            {
                var texture = new EmptyShaderTexture("_phosphorTextureSetter", Device, _renderer.BackBufferWidth, _renderer.BackBufferHeight, 1);
                _phosphorTextureSetter = new Texture2DVariableSetter(texture);
            }
        }

        private void VerifyPhosphorColorRampInitialization(PhosphorUpdate phosphorUpdate)
        {
            // Sized from the update in hand when first created; later updates reuse these textures
            // until ReleasePhosphor runs on device release.
            if (_phosphorColorRampsSetter == null)
            {
                var size = phosphorUpdate.ColorRampsSize;
                _phosphorColorRampsStaging = new CpuWritableColorShaderTextureInt32("_phosphorColorRampsStaging", Device, size.Width, size.Height);
                var texture = new EmptyShaderTexture("_phosphorColorRampsSetter", Device, size.Width, size.Height, 1);
                _phosphorColorRampsSetter = new Texture2DVariableSetter(texture);
            }
        }

        private void ReleasePhosphor()
        {
            if (_phosphorColorRampsSetter != null || _phosphorColorRampsStaging != null)
            {
                Log.Verbose(_logCategory, "Releasing phosphor color ramps");
            }

            FrameworkExtensions.SafeDispose(ref _phosphorColorRampsSetter);
            FrameworkExtensions.SafeDispose(ref _phosphorColorRampsStaging);
        }

        /// <summary>
        /// Resizes pass true to flush pending work after the release; device release passes false.
        /// </summary>
        private void ReleaseBackBufferTextures(bool flush)
        {
            if (_currentFrame != null || _phosphorTextureSetter != null)
            {
                Log.Verbose(_logCategory, "Releasing back buffer textures");
            }

            FrameworkExtensions.SafeDispose(ref _phosphorTextureSetter);
            FrameworkExtensions.SafeDispose(ref _currentFrame);

            if (flush)
            {
                DeviceContext?.Flush();
            }
        }

        private void UpdateVertexBuffer()
        {
            var buffer = _vertexBufferAndLength.Item1;
            var lastLength = _vertexBufferAndLength.Item2;
            var currentLength = _vertexArray.Capacity;
            // Recreates when there is no buffer, when it is too small, or when it is over 4096
            // vertices larger and over four times the needed size (integer division); for example
            // 20000 against 3000 gives 6 and recreates, while 10000 against 3000 gives 3 and keeps
            // the buffer.
            if (buffer == null || lastLength < currentLength || (lastLength > (currentLength + 4096) && (lastLength / currentLength) > 4))
            {
                ReleaseVertexBuffer();

                // Below the minimum capacity no buffer is created, and the old one has already
                // been released.
                if (currentLength >= VertexArrayMinimumSize)
                {
                    // Don't use CopyWriteMode, as it causes problems with commit differencing
                    buffer = Buffer.Create(Device, BindFlags.VertexBuffer, _vertexArray.Array, usage: ResourceUsage.Dynamic, accessFlags: CpuAccessFlags.Write);
                    _vertexBufferDetails = string.Format(CultureInfo.InvariantCulture, "(length={0})", currentLength);
                    SharpDXObjectTracker.Track(buffer, Device, _logCategory, _vertexBufferDetails);
                    _vertexBufferAndLength = new Pair<Buffer, int>(buffer, currentLength);

                    // Binding happens only when the buffer is created, because the slot 0 binding
                    // persists across frames while the buffer is kept.
                    DeviceContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(buffer, VertexSingle.Stride, 0));
                }
            }
            else
            {
                DataStream stream = null;
                try
                {
                    // WriteDiscard replaces the whole buffer contents, and only the vertices in
                    // use are written.
                    DeviceContext.MapSubresource(buffer, MapMode.WriteDiscard, MapFlags.None, out stream);
                    stream.WriteRange(_vertexArray.Array, 0, _vertexArray.Count);
                }
                finally
                {
                    DeviceContext.UnmapSubresource(buffer, 0);
                    stream.SafeDispose();
                }
            }
        }

        private void ReleaseVertexBuffer()
        {
            var buffer = _vertexBufferAndLength.Item1;
            SharpDXObjectTracker.SafeDispose(ref buffer, _logCategory, _vertexBufferDetails);
            // Resetting the pair makes the next UpdateVertexBuffer see no buffer and create a new
            // one.
            _vertexBufferAndLength = default(Pair<Buffer, int>);
        }

        private void RenderSimpleFrame()
        {
            // Blending is recreated only if an earlier phosphor frame removed it.
            InitializeBlending(false);
            ClearCurrentFrame();
            RenderData(_drawCommands, "normal drawing");
        }

        private void ClearCurrentFrame()
        {
            if (_currentFrame != null)
            {
                DeviceContext.ClearRenderTargetView(_currentFrame.RenderTargetView, Direct3DRenderer.Transparent);
            }
        }

        private void RenderPhosphorFrame(PhosphorUpdate phosphorUpdate)
        {
            // Passes run in order: age or clear the history, copy it, draw phosphor commands, copy
            // again, color the history through the ramps, then draw normal commands with blending
            // on top.
            VerifyPhosphorHistoryInitialization();
            // With blending off, the history passes overwrite pixels instead of mixing with them.
            RemoveBlending();

            // A missing setter, as after device release, forces the ramps to be created and
            // uploaded even when they did not change.
            if (phosphorUpdate.ColorRampsChanged || _phosphorColorRampsSetter == null)
            {
                VerifyPhosphorColorRampInitialization(phosphorUpdate);
                _phosphorColorRampsStaging.Write(DeviceContext, phosphorUpdate.ColorRamps);
                DeviceContext.CopyResource(_phosphorColorRampsStaging.Texture, _phosphorColorRampsSetter.Texture.Texture);
            }

            if (_resetPhosphor)
            {
                Log.Verbose(_logCategory, "Clearing old phosphor");
                ClearCurrentFrame();

                _resetPhosphor = false;
            }
            else
            {
                // The aging shader reads the history texture together with the update deltas and
                // draws the aged image into the current frame.
                _phosphorAgingVariables.Reset();
                _phosphorAgingVariables.PixelVariables.Add(phosphorUpdate.RawUpdateDeltas);
                _phosphorAgingVariables.PixelTextures.Add(_phosphorTextureSetter);
                RenderPhosphorHistoryToCurrentFrame(ShaderManager.PhosphorAgingShaders, _phosphorAgingVariables);
            }

            // Phosphor commands read the history, so it must first hold the aged frame.
            CopyCurrentFrame(_phosphorTextureSetter.Texture.Texture);
            foreach (var command in _phosphorDrawCommands)
            {
                command.Variables.PixelTextures.Add(_phosphorTextureSetter);
            }

            RenderData(_phosphorDrawCommands, "phosphor drawing");

            // Captures the frame after the phosphor commands so the coloring shader reads the
            // updated history along with the ramps.
            CopyCurrentFrame(_phosphorTextureSetter.Texture.Texture);
            _phosphorColoringVariables.Reset();
            _phosphorColoringVariables.PixelTextures.Add(_phosphorTextureSetter);
            _phosphorColoringVariables.PixelTextures.Add(_phosphorColorRampsSetter);
            _phosphorColoringVariables.PixelSamplers.Add(Samplers.ColorRamps);
            RenderPhosphorHistoryToCurrentFrame(ShaderManager.PhosphorColoringShaders, _phosphorColoringVariables);

            // RemoveBlending disposed the blend state, so this call creates it again before the
            // normal commands are drawn.
            InitializeBlending(false);
            RenderData(_drawCommands, "normal drawing");
        }

        private void RenderPhosphorHistoryToCurrentFrame(ShaderGroup shaders, ShaderGroupVariables variables)
        {
            // Draws a four-vertex triangle strip from index 0 with the given shaders and
            // variables.
            var command = new DrawCommand(PrimitiveTopology.TriangleStrip, 0, 4, shaders, variables);
            RenderData(new[] { command }, shaders.Name);
        }

        private void CopyCurrentFrame(Texture2D destinationTexture)
        {
            // Does nothing when either texture is missing, such as after a back buffer release.
            if (_currentFrame != null && destinationTexture != null)
            {
                DeviceContext.CopyResource(_currentFrame.Texture, destinationTexture);
            }
        }

        private void RenderData(IList<DrawCommand> drawCommands, string description)
        {
            Log.Verbose(_logCategory, "Render {0} draw calls ({1})", drawCommands.Count, description);
            foreach (var command in drawCommands)
            {
                // For each command, shaders, constants, textures and samplers are bound to every
                // stage before Draw.
                SetShaders(command.ShaderGroup);

                UpdateShaderConstantBuffer(ref _vertexShaderVariableBuffer, DeviceContext.VertexShader, command.Variables.VertexVariables);
                UpdateShaderConstantBuffer(ref _geometryShaderVariableBuffer, DeviceContext.GeometryShader, command.Variables.GeometryVariables);
                UpdateShaderConstantBuffer(ref _pixelShaderVariableBuffer, DeviceContext.PixelShader, command.Variables.PixelVariables);

                command.Variables.VertexTextures.Set(DeviceContext.VertexShader);
                command.Variables.GeometryTextures.Set(DeviceContext.GeometryShader);
                command.Variables.PixelTextures.Set(DeviceContext.PixelShader);
                command.Variables.VertexSamplers.Set(DeviceContext.VertexShader);
                command.Variables.GeometrySamplers.Set(DeviceContext.GeometryShader);
                command.Variables.PixelSamplers.Set(DeviceContext.PixelShader);

                DeviceContext.InputAssembler.PrimitiveTopology = command.PrimitiveTopology;
                DeviceContext.Draw(command.VertexCount, command.StartIndex);
            }
        }

        /// <summary>
        /// A buffer is reused while big enough and only replaced when a larger one is needed, so it
        /// only grows; it is bound to slot 0 only when created.
        /// </summary>
        private void UpdateShaderConstantBuffer(ref ConstantBufferWrapper bufferWrapper, CommonShaderStage shaderStage, ShaderVariables variables)
        {
            // With no constants the earlier buffer stays bound and nothing is written.
            if (variables.BlockAlignedBytes == 0)
            {
                // No constants to pass to the shader.
                return;
            }

            if (bufferWrapper == null || bufferWrapper.SizeInBytes < variables.BlockAlignedBytes)
            {
                // Recreate the constant buffer if it doesn't exist or is too small
                FrameworkExtensions.SafeDispose(ref bufferWrapper);
                bufferWrapper = new ConstantBufferWrapper("shader variable buffer", Device, variables.BlockAlignedBytes);
                shaderStage.SetConstantBuffer(0, bufferWrapper.Buffer);
            }

            variables.Set(DeviceContext, bufferWrapper.Buffer);
        }

        private void SetShaders(ShaderGroup shaderGroup)
        {
            var vertex = shaderGroup.Vertex;
            if (vertex != _lastVertexShader)
            {
                DeviceContext.VertexShader.Set(vertex);
                // The input layout changes together with the vertex shader, since it describes
                // that shader's vertex input.
                DeviceContext.InputAssembler.InputLayout = shaderGroup.Layout;
                _lastVertexShader = vertex;
            }

            var geometry = shaderGroup.Geometry;
            if (geometry != _lastGeometryShader)
            {
                DeviceContext.GeometryShader.Set(geometry);
                _lastGeometryShader = geometry;
            }

            var pixel = shaderGroup.Pixel;
            if (pixel != _lastPixelShader)
            {
                DeviceContext.PixelShader.Set(pixel);
                _lastPixelShader = pixel;
            }
        }

        /// <summary>
        /// The device is new, so blending is forced rather than relying on an old blend state.
        /// </summary>
        private void OnDeviceInitialized(object sender, EventArgs e)
        {
            Samplers = new TextureSamplers(Device);
            ShaderManager = new ShaderGroupManager(Device, _configuration.IsPolar);
            InitializeBlending(true);
        }

        private void OnDeviceReleasing(object sender, EventArgs e)
        {
            // The parent is told first, then shaders, samplers, textures, buffers and blend state
            // are freed, and finally the pipeline stages are unbound.
            _parent.OnDeviceReleasing();

            ShaderManager.SafeDispose();
            ShaderManager = null;

            Samplers.SafeDispose();
            Samplers = null;

            ReleasePhosphor();
            ReleaseBackBufferTextures(false);
            ReleaseVertexBuffer();
            RemoveBlending();
            ReleaseConstantBuffersAndSamplers();
            ReleaseShaders();
        }

        private void ReleaseConstantBuffersAndSamplers()
        {
            FrameworkExtensions.SafeDispose(ref _pixelShaderVariableBuffer);
            FrameworkExtensions.SafeDispose(ref _geometryShaderVariableBuffer);
            FrameworkExtensions.SafeDispose(ref _vertexShaderVariableBuffer);
        }

        /// <summary>
        /// Unbinds shaders, constant buffers, shader resources and samplers from all three stages;
        /// this is skipped when there is no device context.
        /// </summary>
        private void ReleaseShaders()
        {
            if (DeviceContext != null)
            {
                DeviceContext.InputAssembler.InputLayout = null;
                DeviceContext.VertexShader.Set(null);
                DeviceContext.GeometryShader.Set(null);
                DeviceContext.PixelShader.Set(null);
                DeviceContext.VertexShader.SetConstantBuffers(0);
                DeviceContext.GeometryShader.SetConstantBuffers(0);
                DeviceContext.PixelShader.SetConstantBuffers(0);
                DeviceContext.VertexShader.SetShaderResources(0);
                DeviceContext.GeometryShader.SetShaderResources(0);
                DeviceContext.PixelShader.SetShaderResources(0);
                DeviceContext.VertexShader.SetSamplers(0);
                DeviceContext.GeometryShader.SetSamplers(0);
                DeviceContext.PixelShader.SetSamplers(0);
            }
        }

        private int SampleCount
        {
            get
            {
                // We may anti-alias off-screen textures, even if this graph isn't configured for anti-aliasing,
                // when an overlay is configured for anti-aliasing.
                return _parent.IsAntiAliased ?  _renderer.AntiAliasingSampleCount : 1;
            }
        }

        private void InitializeBlending(bool forceInitialization)
        {
            if (forceInitialization || _blendState == null)
            {
                RemoveBlending();

                // Premultiplied-alpha blending: result = source + destination * (1 - source
                // alpha); for example source (0.5, 0, 0, 0.5) over destination (0, 0, 1, 1) gives
                // (0.5, 0, 0.5, 1).
                var renderTargetBlendDescription = new RenderTargetBlendDescription
                {
                    SourceBlend = BlendOption.One,
                    SourceAlphaBlend = BlendOption.One,
                    DestinationBlend = BlendOption.InverseSourceAlpha,
                    DestinationAlphaBlend = BlendOption.InverseSourceAlpha,
                    BlendOperation = BlendOperation.Add,
                    AlphaBlendOperation = BlendOperation.Add,
                    IsBlendEnabled = true,
                    RenderTargetWriteMask = ColorWriteMaskFlags.All
                };
                var blendStateDescription = new BlendStateDescription();
                blendStateDescription.RenderTarget[0] = renderTargetBlendDescription;
                _blendState = new BlendState(Device, blendStateDescription);
                SharpDXObjectTracker.Track(_blendState, Device, _logCategory, _blendStateName);
                DeviceContext.OutputMerger.BlendState = _blendState;
            }
        }

        private void RemoveBlending()
        {
            if (DeviceContext != null)
            {
                // The state is unbound before it is disposed, so the pipeline never holds a
                // disposed blend state.
                DeviceContext.OutputMerger.BlendState = null;
            }
            SharpDXObjectTracker.SafeDispose(ref _blendState, _logCategory, _blendStateName);
        }

        [Conditional("DEBUG")]
        private void DebugStartWireframes()
        {
        }

        [Conditional("DEBUG")]
        private void DebugEndWireframes()
        {
        }

        /// <summary>
        /// Name under which the blend state is tracked and disposed.
        /// </summary>
        private static readonly string _blendStateName = LocalizationHelpers.NotLocalized("blend state");
    }
}
