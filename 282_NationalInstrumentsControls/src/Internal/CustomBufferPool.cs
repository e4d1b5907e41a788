/*
 * Singleton BufferPool with a private constructor, exposed as Instance. CreateCustomBuffer
 * forwards a raw data store and unit to that instance's CreateBuffer, and LogCategory holds a
 * non-localized category name.
 */
namespace NationalInstruments.Controls.Internal {
    using NationalInstruments.Restricted;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.DataInfrastructure.Primitives;
    
    internal class CustomBufferPool : BufferPool {
        internal static readonly string LogCategory = LocalizationHelpers.NotLocalized("Custom Buffer Pool");

        public static readonly CustomBufferPool Instance = new CustomBufferPool();

        private CustomBufferPool()
            : base()
        {
        }

        public static Buffer<TData> CreateCustomBuffer<TData>(RawDataStore<TData> dataStore, Unit unit) {
            return Instance.CreateBuffer(dataStore, unit);
        }
    }
}
