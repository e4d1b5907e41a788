/*
 * Builds buffers that expose either the real or the imaginary part of each element of a complex
 * buffer. Each buffer is backed by a ComplexToPartsBufferStore that converts elements on access,
 * and it keeps the source buffer's unit. The one shared instance is reached through Default.
 */
using NationalInstruments.Restricted;
using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal sealed class ComplexToPartsBufferPool : BufferPool
    {
        /// <summary>
        /// Private, so Default is the only instance of this sealed class.
        /// </summary>
        private ComplexToPartsBufferPool()
        {   
        }

        private static readonly ComplexToPartsBufferPool _instance = new ComplexToPartsBufferPool();
        public static ComplexToPartsBufferPool Default{
            get {return _instance;}
        }

        /// <summary>
        /// The real flag is captured by the converter: true reads Real, false reads Imaginary.
        /// Types are checked in order: ComplexSingle gives float, ComplexDouble gives double, and
        /// anything assignable to ComplexNumber gives Number. Any other element type throws
        /// ArgumentException.
        /// </summary>
        public IBuffer CreateBuffer(IBuffer complexBuffer, bool real)
        {
            var type = complexBuffer.DataType;
            if(type == typeof(ComplexSingle)){
                var complexedStore = new ComplexToPartsBufferStore<ComplexSingle, float>(complexBuffer, c => real ? c.Real : c.Imaginary);
                return _instance.CreateBuffer<float>(complexedStore, complexBuffer.Unit);
            }
            else if(type == typeof(ComplexDouble)){
                var complexedStore = new ComplexToPartsBufferStore<ComplexDouble, double>(complexBuffer, c => real ? c.Real : c.Imaginary);
                return _instance.CreateBuffer<double>(complexedStore, complexBuffer.Unit);
            }
            else if(type.IsAssignableTo(typeof(ComplexNumber)))
            {
                var complexedStore = new ComplexToPartsBufferStore<ComplexNumber, Number>(complexBuffer, c => real ? c.Real : c.Imaginary);
                return _instance.CreateBuffer<Number>(complexedStore, complexBuffer.Unit);
            }
            throw new ArgumentException("complexBuffer must be a buffer of complex numbers");
        }
    }
}
