/*
 * Creates and owns three Direct3D sampler states for one device, each built the first time its
 * property is read and returned from its field after that. The color-ramp sampler uses point
 * filtering with clamped addressing. The other two use wrapped addressing: one filters linearly
 * for anti-aliased drawing and the other uses point filtering. GetPoint chooses between those two
 * by the anti-aliasing flag. Dispose releases the three samplers and clears the device first, so
 * later property reads return null instead of building new samplers.
 */
using System;
using NationalInstruments.Controls.Internal;
using SharpDX.Direct3D11;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class TextureSamplers : IDisposable
    {
        private readonly string _logCategory;

        private Device _device;
        private SamplerState _colorRamps;
        private SamplerState _antiAliased;
        private SamplerState _nonInterpolating;
        
        public TextureSamplers(Device device)
        {
            _logCategory = Log.GetInstanceLogCategory(this, "TextureSamplers");
            _device = device;
        }

        /// <summary>
        /// Clamp addressing holds coordinates outside 0 to 1 at the edge texel, so ramp lookups
        /// never wrap to the opposite end.
        /// </summary>
        public SamplerState ColorRamps => VerifySampler(ref _colorRamps, Filter.MinMagMipPoint, TextureAddressMode.Clamp, "_colorRamps");
        public SamplerState AntiAliased => VerifySampler(ref _antiAliased, Filter.MinMagMipLinear, TextureAddressMode.Wrap, "_antiAliased");
        public SamplerState NonInterpolating => VerifySampler(ref _nonInterpolating, Filter.MinMagMipPoint, TextureAddressMode.Wrap, "_nonInterpolating");

        public SamplerState GetPoint(bool isAntiAliased)
        {
            return isAntiAliased ? AntiAliased : NonInterpolating;
        }

        public void Dispose()
        {
            _device = null;

            // Each call both logs and nulls its field, so a sampler that was never created is
            // skipped.
            SharpDXObjectTracker.SafeDispose(ref _colorRamps, _logCategory, "_colorRamps");
            SharpDXObjectTracker.SafeDispose(ref _antiAliased, _logCategory, "_antiAliased");
            SharpDXObjectTracker.SafeDispose(ref _nonInterpolating, _logCategory, "_nonInterpolating");
        }

        /// <summary>
        /// The ref parameter lets one method fill whichever field the caller passes. The same
        /// address mode is applied to U, V and W.
        /// </summary>
        private SamplerState VerifySampler(ref SamplerState sampler, Filter filter, TextureAddressMode uvwAddressMode,
            string name)
        {
            if (sampler == null && _device != null)
            {
                var samplerDescription = new SamplerStateDescription
                {
                    Filter = filter,
                    AddressU = uvwAddressMode,
                    AddressV = uvwAddressMode,
                    AddressW = uvwAddressMode
                };
                sampler = new SamplerState(_device, samplerDescription);
                sampler.Track(_device, _logCategory, name);
            }

            return sampler;
        }
    }
}
