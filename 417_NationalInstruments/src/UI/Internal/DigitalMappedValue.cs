/*
 * Pairs a sample index with the device coordinate it was mapped to. Both values are set only in
 * the constructor.
 */
namespace NationalInstruments.UI.Internal
{
    internal class DigitalMappedValue
    {
        private int m_sampleIndex;
        private float m_mappedValue;

        public DigitalMappedValue(int sampleIndex, float mappedValue)
        {
            m_sampleIndex = sampleIndex;
            m_mappedValue = mappedValue;
        }

        public int SampleIndex
        {
            get
            {
                return m_sampleIndex;
            }
        }

        public float MappedValue
        {
            get
            {
                return m_mappedValue;
            }
        }
    }
}
