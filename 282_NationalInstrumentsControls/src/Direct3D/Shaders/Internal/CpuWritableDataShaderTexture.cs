/*
 * Fills a CPU-writable texture from sample data, copying the source in parallel slices. TryWrite
 * casts the incoming buffer to Buffer<T> or ResizableArray<T> and returns false if that fails.
 * TryWriteCore then sizes the reused _pixels array to the source, splits the index range into one
 * slice per processor, and fills each slice. It passes the whole array to the base WriteCore. A
 * slice is copied directly when the source element type equals T; otherwise it goes to the virtual
 * ParallelWriteCoreGeneric, which a derived class must override to convert.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Device = SharpDX.Direct3D11.Device;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal class CpuWritableDataShaderTexture<T> : CpuWritableShaderTextureBase where T : struct
    {
        /// <summary>
        /// Staging array shared by all writes; it is replaced only when the source length changes,
        /// so between writes its length equals that of the last source.
        /// </summary>
        private T[] _pixels;

        /// <summary>
        /// The element size comes from SharpDX.Utilities.SizeOf&lt;T&gt;, the flag is true and no
        /// explicit format is given.
        /// </summary>
        public CpuWritableDataShaderTexture(string description, Device device, int width, int height)
            : base(description, device, width, height, SharpDX.Utilities.SizeOf<T>(), typeof(T), true, null)
        {
        }

        public override bool TryWrite(DeviceContext deviceContext, NationalInstruments.DataInfrastructure.IBuffer pixelBuffer, int stride, double rangeAdjustment)
        {
            // The as cast fixes U to T, so this path always takes the direct copy; the generic
            // conversion is reached only when a derived class calls TryWriteCore with another
            // element type.
            return TryWriteCore(deviceContext, pixelBuffer as Buffer<T>, stride, rangeAdjustment);
        }

        protected bool TryWriteCore<U>(DeviceContext deviceContext, Buffer<U> pixelBuffer, int stride, double rangeAdjustment)
        {
            if (pixelBuffer == null)
            {
                return false;
            }

            // One slice per logical processor; Parallel.For runs every slice index even if fewer
            // run at the same time.
            var expectedThreadCount = Environment.ProcessorCount;
            ParallelWrite(this, expectedThreadCount, pixelBuffer, ref _pixels, rangeAdjustment);
            WriteCore(deviceContext, _pixels, stride);
            return true;
        }

        /// <summary>
        /// The base version only asserts in debug builds. A derived class that writes from a
        /// different element type must override it to fill pixels[start..endExclusive) from
        /// uncastBuffer.
        /// </summary>
        protected virtual void ParallelWriteCoreGeneric<U>(int start, int endExclusive, Buffer<U> uncastBuffer, T[] pixels, double rangeAdjustment)
        {
            Debug.Assert(false, "this should not happen");
        }

        internal static void ParallelWrite<U>(CpuWritableDataShaderTexture<T> instance, int expectedThreadCount, Buffer<U> pixelBuffer, ref T[] pixels, double rangeAdjustment)
        {
            if (pixels == null || pixels.Length != pixelBuffer.Size)
            {
                pixels = new T[pixelBuffer.Size];
            }

            // The +1 makes the slices cover every element. Example: 10 pixels on 4 threads gives a
            // slice size of 3, so the slices start at 0, 3, 6 and 9, and the last covers only
            // index 9.
            var sliceSize = pixels.Length / expectedThreadCount + 1;
            // A ref parameter cannot be captured by a lambda, so the possibly reallocated array is
            // copied to a local first.
            var localPixels = pixels;
            Parallel.For(0, expectedThreadCount, slice => ParallelWrite(instance, slice, sliceSize, pixelBuffer, localPixels, rangeAdjustment));
        }

        private static void ParallelWrite<U>(CpuWritableDataShaderTexture<T> instance, int slice, int sliceSize, Buffer<U> uncastBuffer, T[] pixels, double rangeAdjustment)
        {
            var start = slice * sliceSize;
            var endExclusive = System.Math.Min(start + sliceSize, pixels.Length);
            // Trailing slices can be empty. With 0 pixels every slice returns here, and with 2
            // pixels on 4 threads the slices starting at 2 and 3 do.
            if (endExclusive <= start)
            {
                return;
            }

            if (typeof(T) == typeof(U))
            {
                // The typeof check above ensures the asserted cast matches the actual buffer type.
                ParallelWriteCore(start, endExclusive, uncastBuffer.AssertType<Buffer<T>>(), pixels);
            }
            else
            {
                instance.ParallelWriteCoreGeneric(start, endExclusive, uncastBuffer, pixels, rangeAdjustment);
            }
        }

        private static void ParallelWriteCore(int start, int endExclusive, Buffer<T> buffer, T[] pixels)
        {
            var count = endExclusive - start;
            // The source and destination use the same indices, so each slice writes only its own
            // range and slices never overlap.
            buffer.CopyTo(start, pixels, start, count);
        }

        public override bool TryWrite(DeviceContext deviceContext, NationalInstruments.Controls.Internal.IResizableArray pixelBuffer, int stride, double rangeAdjustment)
        {
            return TryWriteCore(deviceContext, pixelBuffer as ResizableArray<T>, stride, rangeAdjustment);
        }

        protected bool TryWriteCore<U>(DeviceContext deviceContext, ResizableArray<U> pixelBuffer, int stride, double rangeAdjustment)
        {
            if (pixelBuffer == null)
            {
                return false;
            }

            var expectedThreadCount = Environment.ProcessorCount;
            ParallelWrite(this, expectedThreadCount, pixelBuffer, ref _pixels, rangeAdjustment);
            WriteCore(deviceContext, _pixels, stride);
            return true;
        }

        protected virtual void ParallelWriteCoreGeneric<U>(int start, int endExclusive, ResizableArray<U> uncastBuffer, T[] pixels, double rangeAdjustment)
        {
            Debug.Assert(false, "this should not happen");
        }

        internal static void ParallelWrite<U>(CpuWritableDataShaderTexture<T> instance, int expectedThreadCount, ResizableArray<U> pixelBuffer, ref T[] pixels, double rangeAdjustment)
        {
            // Sized by Count, so only the first Count items of the backing array are ever copied.
            if (pixels == null || pixels.Length != pixelBuffer.Count)
            {
                pixels = new T[pixelBuffer.Count];
            }

            var sliceSize = pixels.Length / expectedThreadCount + 1;
            var localPixels = pixels;
            Parallel.For(0, expectedThreadCount, slice => ParallelWrite(instance, slice, sliceSize, pixelBuffer, localPixels, rangeAdjustment));
        }

        private static void ParallelWrite<U>(CpuWritableDataShaderTexture<T> instance, int slice, int sliceSize, ResizableArray<U> uncastBuffer, T[] pixels, double rangeAdjustment)
        {
            var start = slice * sliceSize;
            var endExclusive = System.Math.Min(start + sliceSize, pixels.Length);
            if (endExclusive <= start)
            {
                return;
            }

            if (typeof(T) == typeof(U))
            {
                ParallelWriteCore(start, endExclusive, uncastBuffer.AssertType<ResizableArray<T>>(), pixels);
            }
            else
            {
                instance.ParallelWriteCoreGeneric(start, endExclusive, uncastBuffer, pixels, rangeAdjustment);
            }
        }

        private static void ParallelWriteCore(int start, int endExclusive, ResizableArray<T> buffer, T[] pixels)
        {
            var count = endExclusive - start;
            // Copies straight from the backing array, with no per-element conversion.
            Array.Copy(buffer.Array, start, pixels, start, count);
        }
    }
}
