/*
 * Supplies converters from each supported complex type to a generic ComplexValue pair. This lets
 * ComplexSplitter share one generic splitting routine across ComplexNumber, ComplexDouble and
 * ComplexSingle.
 */
using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal static class ComplexWrappers
    {
        public static Func<ComplexNumber,ComplexValue<Number>> ComplexNumberWrapper {get {
            return c => new ComplexValue<Number>(c.Real, c.Imaginary);
        }}

        public static Func<ComplexDouble,ComplexValue<double>> ComplexDoubleWrapper {get {
            return c => new ComplexValue<double>(c.Real, c.Imaginary);
        }}

        public static Func<ComplexSingle,ComplexValue<float>> ComplexSingleWrapper {get {
            return c => new ComplexValue<float>(c.Real, c.Imaginary);
        }}
    }
}
