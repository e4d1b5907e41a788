using System;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// A waveform with its samples. YData is its only field, so a waveform in a cluster measures one
    /// handle (DataMarshal.CalcSizeWithOffset).
    /// </summary>
    public class Waveform<T> : Waveform
    {
        private T _yData;

        internal Waveform()
        {
        }

        /// <summary>
        /// Copies the timing, error and attributes of waveform (as Waveform(Waveform) does) and takes
        /// yData as the samples.
        /// </summary>
        public Waveform(Waveform<T> waveform, T yData)
            : base(waveform)
        {
            _yData = yData;
        }

        public T YData
        {
            get { return _yData; }
            set { _yData = value; }
        }
    }

    public class I8Waveform : Waveform<sbyte[]>
    {
        public I8Waveform(Waveform<sbyte[]> waveform, sbyte[] yData) : base(waveform, yData) { }
    }

    public class U8Waveform : Waveform<byte[]>
    {
        public U8Waveform(Waveform<byte[]> waveform, byte[] yData) : base(waveform, yData) { }
    }

    public class I16Waveform : Waveform<short[]>
    {
        public I16Waveform(Waveform<short[]> waveform, short[] yData) : base(waveform, yData) { }
    }

    public class U16Waveform : Waveform<ushort[]>
    {
        public U16Waveform(Waveform<ushort[]> waveform, ushort[] yData) : base(waveform, yData) { }
    }

    public class I32Waveform : Waveform<int[]>
    {
        public I32Waveform(Waveform<int[]> waveform, int[] yData) : base(waveform, yData) { }
    }

    public class U32Waveform : Waveform<uint[]>
    {
        public U32Waveform(Waveform<uint[]> waveform, uint[] yData) : base(waveform, yData) { }
    }

    public class I64Waveform : Waveform<long[]>
    {
        public I64Waveform(Waveform<long[]> waveform, long[] yData) : base(waveform, yData) { }
    }

    public class U64Waveform : Waveform<ulong[]>
    {
        public U64Waveform(Waveform<ulong[]> waveform, ulong[] yData) : base(waveform, yData) { }
    }

    public class SingleWaveform : Waveform<float[]>
    {
        public SingleWaveform(Waveform<float[]> waveform, float[] yData) : base(waveform, yData) { }
    }

    public class DoubleWaveform : Waveform<double[]>
    {
        public DoubleWaveform(Waveform<double[]> waveform, double[] yData) : base(waveform, yData) { }
    }

    public class ComplexSingleWaveform : Waveform<Cmplx64[]>
    {
        public ComplexSingleWaveform(Waveform<Cmplx64[]> waveform, Cmplx64[] yData) : base(waveform, yData) { }
    }

    public class ComplexDoubleWaveform : Waveform<Cmplx128[]>
    {
        public ComplexDoubleWaveform(Waveform<Cmplx128[]> waveform, Cmplx128[] yData) : base(waveform, yData) { }
    }

    /// <summary>
    /// A digital waveform: its samples are a digital table.
    /// </summary>
    public class DigitalWaveform : Waveform<DigitalTable>
    {
        public DigitalWaveform()
        {
        }
    }

    /// <summary>
    /// LabVIEW's digital data: the transitions, then the samples by signal. These two handles, in
    /// this order, are its native layout.
    /// </summary>
    public class DigitalTable
    {
        private int[] _transitions;
        private byte[,] _yData;

        public DigitalTable(int numberOfSamples, int numberOfSignals, int numberOfTransitions)
        {
            _transitions = new int[numberOfTransitions];
            _yData = new byte[numberOfSamples, numberOfSignals];
        }

        public int[] Transitions
        {
            get { return _transitions; }
            set { _transitions = value; }
        }

        public byte[,] YData
        {
            get { return _yData; }
            set { _yData = value; }
        }
    }
}
