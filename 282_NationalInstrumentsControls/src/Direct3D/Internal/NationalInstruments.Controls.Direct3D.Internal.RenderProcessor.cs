/*
 * Draws one RenderProcessArgs at a time through a DrawHelper created on first use, and keeps a
 * cache of texture setters keyed by caller-supplied objects. Each Process call first marks every
 * cached key as unused, then draws with the in-draw-cycle flag set. Afterwards it disposes every
 * setter whose key was not requested through GetOrCreateTextureVariableSetter during that draw,
 * together with any setters replaced because their pixels were invalidated. DrawHelper calls back
 * through IDrawHelperParent, for example to drop all textures when its device is released. SharpDX
 * exceptions raised while drawing go to the helper instead of the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using SharpDX;
using SharpDX.Direct3D11;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class RenderProcessor : IDrawHelperParent, IIndicateDisposed, IDisposable
    {
        /// <summary>
        /// Built on the first Process call with that call's configuration; later calls reuse it, so
        /// their configurations are not applied to it.
        /// </summary>
        private DrawHelper _helper;
        /// <summary>
        /// Set only while ProcessRenderInfos runs, and reported to DrawHelper as InDrawCycle.
        /// </summary>
        private readonly ScopedFlag _inDrawCycleFlag = new ScopedFlag("InDrawCycle");

        private readonly Dictionary<object, ITextureVariableSetter> _pixelsToTexturesCache = new Dictionary<object, ITextureVariableSetter>();
        /// <summary>
        /// Setters evicted mid-draw for invalidated pixels; they are disposed only at the end of
        /// the cycle or on device release.
        /// </summary>
        private readonly List<ITextureVariableSetter> _oldTexturesToDispose = new List<ITextureVariableSetter>();
        /// <summary>
        /// Keys cached but not yet requested in the current cycle; whatever is left here when the
        /// draw ends is evicted.
        /// </summary>
        private readonly HashSet<object> _unusedTextureKeys = new HashSet<object>();

        public RenderProcessor()
        {
            LogCategory = Log.GetInstanceLogCategory(this, "RenderProcessor");
        }

        public bool IsDisposed { get; private set; }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Called via SafeDispose.")]
        public void Dispose()
        {
            IsDisposed = true;
            VariableManager = null;
            _helper.SafeDispose();
        }

        public void Process(RenderProcessArgs args)
        {
            // Set before drawing, so DrawHelper reads this request's value through
            // IDrawHelperParent.IsAntiAliased.
            IsAntiAliased = args.IsAntiAliased;

            try
            {
                // The helper and the variable manager are created together, so VariableManager is
                // non-null whenever _helper is, until Dispose clears it.
                if (_helper == null)
                {
                    _helper = new DrawHelper(this, args.Configuration);
                    VariableManager = new ShaderGroupVariablesManager();
                }

                BeginDrawCycle();
                using (_inDrawCycleFlag.SetFlag())
                {
                    args.DrawCalls = ProcessRenderInfos(_helper, args.PhosphorRenderInfos, args.Pixels);
                }
                // Not reached when a SharpDXException escapes the draw; eviction is then skipped,
                // and the next BeginDrawCycle rebuilds the unused set from the cache.
                EndDrawCycle();
            }
            catch (SharpDXException exception)
            {
                // Only SharpDX exceptions are caught here; any other exception propagates. The
                // null check covers a failure while the helper itself was being constructed.
                _helper?.HandleSharpDXException(exception);
            }
        }

        #region IDrawHelperParent Members
        public bool IsAntiAliased { get; private set; }

        bool IDrawHelperParent.InDrawCycle => _inDrawCycleFlag.IsSet;

        void IDrawHelperParent.OnDeviceReleasing()
        {
            // Cached textures belong to the released device, so every pending and cached setter is
            // disposed. Emptying the unused set keeps RemoveUnusedTextures from indexing keys that
            // no longer exist in the cache.
            _oldTexturesToDispose.DisposeAll();
            _oldTexturesToDispose.Clear();

            _pixelsToTexturesCache.Values.DisposeAll();
            _pixelsToTexturesCache.Clear();
            _unusedTextureKeys.Clear();
        }

        void IDrawHelperParent.DisableAntiAliasing()
        {
        }

        void IDrawHelperParent.SetImageSource(System.Windows.Media.ImageSource newSource)
        {
            throw ExceptionBuilderBase.NotSupported();
        }
        #endregion

        internal string LogCategory { get; }

        internal ShaderGroupVariablesManager VariableManager { get; private set; }

        private int? ProcessRenderInfos(DrawHelper helper, PhosphorPlotRenderInfos phosphorRenderInfos, Rendering.Internal.SizedPixelArray sizedPixelArray)
        {
            helper.Sizes = sizedPixelArray.Sizes;
            // Timed phosphor frames go straight to the helper, skipping the per-plot loop and the
            // device draw-cycle calls in ProcessRenderInfosCore.
            return !phosphorRenderInfos.IsTimedPhosphor ? ProcessRenderInfosCore(helper, phosphorRenderInfos, sizedPixelArray) : helper.RenderTimeBasedPhosphorFrame(phosphorRenderInfos.Phosphor, sizedPixelArray);
        }

        private int? ProcessRenderInfosCore(DrawHelper helper, PhosphorPlotRenderInfos phosphorRenderInfos, Rendering.Internal.SizedPixelArray sizedPixelArray)
        {
            // Returns null when there is no device manager or it refuses to begin a cycle;
            // DrawCalls then stays null.
            if (helper.DeviceManager?.BeginDrawCycle() != true)
            {
                return null;
            }
            
            VariableManager.BeginDraw();
            helper.BeginDrawing();
            // Each render info draws itself, receiving this processor so it can fetch cached
            // textures through GetOrCreateTextureVariableSetter.
            foreach (var renderInfo in phosphorRenderInfos.RenderInfos)
            {
                renderInfo.RenderPlotData(this, helper);
            }
            var drawCalls = helper.EndDrawingAndRender(phosphorRenderInfos.Phosphor, sizedPixelArray);
            VariableManager.EndDraw();
            // Closed in the reverse order of opening: render, then the variable manager, then the
            // device cycle.
            helper.DeviceManager.EndDrawCycleAndProcessDeferredEvents();

            return drawCalls;
        }

        private void BeginDrawCycle()
        {
            // Example: the cache holds keys A and B, and the draw requests only A; B stays in this
            // set, and EndDrawCycle disposes B's setter and removes B.
            _unusedTextureKeys.Clear();
            _unusedTextureKeys.UnionWith(_pixelsToTexturesCache.Keys);
        }

        private void EndDrawCycle()
        {
            RemoveUnusedTextures();
            _unusedTextureKeys.Clear();
        }

        private void RemoveUnusedTextures()
        {
            // Iterates the set rather than the dictionary, so removing from the cache does not
            // disturb the enumeration. Every key here is present in the cache, because keys reach
            // this set only from the cache's keys, and a replaced key is removed from it again
            // when it is requested.
            foreach (var unusedKey in _unusedTextureKeys)
            {
                _pixelsToTexturesCache[unusedKey].SafeDispose();
                _pixelsToTexturesCache.Remove(unusedKey);
            }

            _oldTexturesToDispose.DisposeAll();
            _oldTexturesToDispose.Clear();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "SharpDX objects are disposed by ReleaseTextures()")]
        internal TSetter GetOrCreateTextureVariableSetter<TSetter>(object key, Func<TSetter, bool> pixelsInvalidated, Func<Device, TSetter> createTextureAndSetter, Device device) where TSetter : ITextureVariableSetter
        {
            var pixelsExist = _pixelsToTexturesCache.TryGetValue(key, out var existingSetter);
            if (pixelsExist && pixelsInvalidated((TSetter)existingSetter))
            {
                // The replaced setter is queued rather than disposed at once; RemoveUnusedTextures
                // disposes it after the draw.
                _oldTexturesToDispose.Add(existingSetter);
                _pixelsToTexturesCache.Remove(key);
                pixelsExist = false;
            }

            if (!pixelsExist)
            {
                existingSetter = createTextureAndSetter(device);
                _pixelsToTexturesCache.Add(key, existingSetter);
            }

            _unusedTextureKeys.Remove(key);
            return (TSetter)existingSetter;
        }
    }
}
