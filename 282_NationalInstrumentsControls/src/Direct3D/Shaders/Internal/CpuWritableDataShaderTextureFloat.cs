/*
 * Converts double-valued sample buffers into the float pixel array of a CPU-writable intensity
 * texture. Each TryWrite overload narrows the source to its double-typed form and passes it to the
 * inherited TryWriteCore. When TryWriteCore reports failure, the base overload runs instead. Each
 * ParallelWriteCoreGeneric override fills one slice of pixels, from start up to endExclusive,
 * through the WriteDoubleValues overload that matches how the source can be read. Every conversion
 * subtracts rangeAdjustment in double precision before narrowing to float, unless rangeAdjustment
 * is NaN.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using SharpDX.Direct3D11;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class CpuWritableDataShaderTextureFloat : CpuWritableDataShaderTexture<float>
    {
        public CpuWritableDataShaderTextureFloat(string description, Device device, int width, int height)
            : base(description, device, width, height)
        {
        }

        public override bool TryWrite(DeviceContext deviceContext, IBuffer source, int stride, double rangeAdjustment)
        {
            // The as cast yields null when the buffer holds another element type; the base
            // overload still receives the original, untyped source.
            var typedSource = source as Buffer<double>;
            // Because || short-circuits, the base overload runs only when TryWriteCore returns
            // false.
            return TryWriteCore(deviceContext, typedSource, stride, rangeAdjustment)
#pragma warning disable 618
                || base.TryWrite(deviceContext, source, stride, rangeAdjustment);
#pragma warning restore 618
        }

        protected override void ParallelWriteCoreGeneric<U>(int start, int endExclusive, Buffer<U> sourceUncast, float[] pixels, double rangeAdjustment)
        {
            var source = sourceUncast.AssertType<Buffer<double>>();
            // When the buffer exposes an array indexer, elements are read through it; otherwise
            // they are read through the buffer's own indexer, and both paths store the same
            // values.
            var arrayIndexer = source.TryGetArrayIndexer();
            if (arrayIndexer.HasValue)
            {
                WriteDoubleValues(start, endExclusive, arrayIndexer.Value, pixels, rangeAdjustment);
            }
            else
            {
                WriteDoubleValues(start, endExclusive, source, pixels, rangeAdjustment);
            }
        }

        public override bool TryWrite(DeviceContext deviceContext, IResizableArray source, int stride, double rangeAdjustment)
        {
            // The as cast gives null for a resizable array of any element type other than double.
            var resizableArray = source as ResizableArray<double>;
            return TryWriteCore(deviceContext, resizableArray, stride, rangeAdjustment)
#pragma warning disable 618
                || base.TryWrite(deviceContext, source, stride, rangeAdjustment);
#pragma warning restore 618
        }

        protected override void ParallelWriteCoreGeneric<U>(int start, int endExclusive, ResizableArray<U> sourceUncast, float[] pixels, double rangeAdjustment)
        {
            var source = sourceUncast.AssertType<ResizableArray<double>>();
            WriteDoubleValues(start, endExclusive, source, pixels, rangeAdjustment);
        }

        internal static void WriteDoubleValues(int start, int endExclusive, Buffer<double> buffer, float[] pixels, double rangeAdjustment)
        {
            // NaN means no adjustment applies, so each value is narrowed directly. Otherwise the
            // subtraction happens in double first: 100000000.5 narrowed alone becomes 100000000 as
            // a float, but with an adjustment of 100000000 it becomes exactly 0.5.
            if (double.IsNaN(rangeAdjustment))
            {
                for (int i = start; i < endExclusive; i++)
                {
                    pixels[i] = (float)buffer[i];
                }
            }
            else
            {
                for (int i = start; i < endExclusive; i++)
                {
                    pixels[i] = (float)(buffer[i] - rangeAdjustment);
                }
            }
        }

        /// <summary>
        /// Same conversion as the overload above, reading through the buffer's array indexer
        /// instead of the buffer itself.
        /// </summary>
        internal static void WriteDoubleValues(int start, int endExclusive, Buffer<double>.ArrayDataStoreIndexer buffer, float[] pixels, double rangeAdjustment)
        {
            if (double.IsNaN(rangeAdjustment))
            {
                for (int i = start; i < endExclusive; i++)
                {
                    pixels[i] = (float)buffer[i];
                }
            }
            else
            {
                for (int i = start; i < endExclusive; i++)
                {
                    pixels[i] = (float)(buffer[i] - rangeAdjustment);
                }
            }
        }

        /// <summary>
        /// Same conversion again, reading elements from the resizable array's Array property.
        /// </summary>
        internal static void WriteDoubleValues(int start, int endExclusive, ResizableArray<double> buffer, float[] pixels, double rangeAdjustment)
        {
            if (double.IsNaN(rangeAdjustment))
            {
                for (int i = start; i < endExclusive; i++)
                {
                    pixels[i] = (float)buffer.Array[i];
                }
            }
            else
            {
                for (int i = start; i < endExclusive; i++)
                {
                    pixels[i] = (float)(buffer.Array[i] - rangeAdjustment);
                }
            }
        }
    }
}
