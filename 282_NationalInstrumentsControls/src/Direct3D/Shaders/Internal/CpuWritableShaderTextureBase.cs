/*
 * Base for dynamic Direct3D 11 textures that the CPU refills with sample data, such as intensity
 * z-values. CreateDataTexture picks the concrete class from the element type: double goes to a
 * float texture, and any type in SupportedFormats goes to the generic data texture for that type.
 * Subclasses implement the two TryWrite overloads and hand a plain array to WriteCore. WriteCore
 * maps the texture with write-discard, copies the rows in, records DataWidth and DataHeight, and
 * unmaps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Direct3D.Shaders;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Device = SharpDX.Direct3D11.Device;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal abstract class CpuWritableShaderTextureBase : ShaderTextureBase, ICpuWritableShaderTexture
    {
        private const int SampleCount = 1;
        /// <summary>
        /// Creates CpuWritableDataShaderTexture&lt;&gt; instances for an element type known only at
        /// run time; CreateDataTexture uses it for every supported type except double.
        /// </summary>
        private static readonly IGenericMaker<Func<string, Device, int, int, CpuWritableShaderTextureBase>> _dataTextureMaker =
            GenericMemberUtility.CreateTypeMaker<string, Device, int, int, CpuWritableShaderTextureBase>(typeof(CpuWritableDataShaderTexture<>));
        /// <summary>
        /// Single-channel format for each element type. Double has no entry;
        /// IsIntensityTypeSupported accepts it separately and it is stored through a float texture.
        /// </summary>
        internal static readonly Dictionary<Type, Format> SupportedFormats = new Dictionary<Type, Format>()
        {
            {typeof(sbyte), Format.R8_SInt},
            {typeof(short), Format.R16_SInt},
            {typeof(int), Format.R32_SInt},
            {typeof(byte), Format.R8_UInt},
            {typeof(ushort), Format.R16_UInt},
            {typeof(uint), Format.R32_UInt},
            { typeof(float), Format.R32_Float }
        };

        /// <summary>
        /// Bytes per texel, used to tell whether the mapped rows carry padding.
        /// </summary>
        private readonly int _sizeOfDataType;

        /// <summary>
        /// Creates a dynamic texture that the CPU writes; the format is the data type's entry in <see cref="SupportedFormats"/>
        /// unless one is given, and the sizes grow to powers of two when asked.
        /// </summary>
        protected CpuWritableShaderTextureBase(string description, Device device, int width, int height, int sizeOfDataType, Type dataType,
            bool usePowerOfTwoSizing, Format? format)
            : base(description, device, GetNextPowerOfTwo(width, usePowerOfTwoSizing), GetNextPowerOfTwo(height, usePowerOfTwoSizing),
                SampleCount, ResourceUsage.Dynamic, CpuAccessFlags.Write, null, format ?? SupportedFormats[dataType])
        {
            // When no format is passed, dataType must be a key of SupportedFormats, or the
            // dictionary lookup in the base call throws KeyNotFoundException.
            _sizeOfDataType = sizeOfDataType;
            DataType = dataType;
        }

        public int DataWidth { get; private set; }

        public int DataHeight { get; private set; }

        public Type DataType { get; }

        public static CpuWritableShaderTextureBase CreateDataTexture(Type dataType, string description, Device device, int width, int height)
        {
            // Rejects unsupported types up front, so the factory below only ever sees double or a
            // SupportedFormats key.
            DalneLix.GuardValue(dataType, "pixel buffer data type")
                .Satisfies(IsIntensityTypeSupported(dataType),  "{0} is not supported for Direct3D-rendered intensity z-values", dataType);

            return dataType == typeof(double)
                ? (CpuWritableShaderTextureBase)new CpuWritableDataShaderTextureFloat(description, device, width, height)
                : _dataTextureMaker.Make(dataType).Invoke(description, device, width, height);
        }

        public static bool IsIntensityTypeSupported(Type dataType)
        {
            return dataType == typeof(double) || SupportedFormats.ContainsKey(dataType);
        }

        public abstract bool TryWrite(DeviceContext deviceContext, IBuffer pixelBuffer, int stride, double rangeAdjustment);
        public abstract bool TryWrite(DeviceContext deviceContext, IResizableArray pixelBuffer, int stride, double rangeAdjustment);

        protected void WriteCore<T>(DeviceContext deviceContext, T[] data, int? width) where T : struct
        {
            SharpDX.DataStream stream = null;
            try
            {
                // A null width means the data rows are as wide as the texture. Integer division
                // drops any partial last row: 1000 values at width 300 give DataHeight 3, and the
                // final 100 values are not written.
                DataWidth = width ?? TextureWidth;
                DataHeight = data.Length / DataWidth;

                // WriteDiscard hands back memory whose old contents are undefined, so all data
                // must be written on every call.
                deviceContext.MapSubresource(
                    Texture,
                    0,
                    MapMode.WriteDiscard,
                    SharpDX.Direct3D11.MapFlags.None,
                    out stream);

                if (TextureWidth == DataWidth && TextureWidth * TextureHeight * _sizeOfDataType == stream.Length)
                {
                    // Write in bulk, the buffer length matches the texture exactly.
                    stream.WriteRange(data);
                }
                else
                {
                    // Write a line at a time, which will work if the line width doesn't match the texture width.
                    var extraBytes = (int)(stream.Length / TextureHeight) - _sizeOfDataType * DataWidth;
                    // extraBytes is the padding after each row. With a height of 4, a mapped
                    // length of 4096 bytes and 200 floats per row, each mapped row is 1024 bytes,
                    // the data fills 800 of them, and the position skips 224.
                    for (int index = 0; index < DataHeight; index++)
                    {
                        stream.WriteRange(data, index * DataWidth, DataWidth);
                        stream.Position += extraBytes;
                    }
                }
            }
            finally
            {
                // Unmapping in finally releases the mapping even when a write throws.
                deviceContext.UnmapSubresource(Texture, 0);
                stream.SafeDispose();
            }
        }

        private static int GetNextPowerOfTwo(int value, bool usePowerOfTwoSizing)
        {
            return usePowerOfTwoSizing ? MathUtility.NextHighestPowerOfTwo(value) : value;
        }
    }
}
