namespace NationalInstruments.LabVIEW.DFIR
{
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// A range associated with a CaseSelector.
    /// </summary>
    public sealed class CaseSelectorRange
    {
        private DataRange _dataRange;
        private int _diagramIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseSelectorRange"/> class.
        /// </summary>
        /// <param name="dataRange">The labview dataRange of the range.</param>
        /// <param name="diagramIndex">The diagram index that the range will be applied to.</param>
        internal CaseSelectorRange(DataRange dataRange, int diagramIndex)
        {
            // The setters check their values, so a null range or a negative diagram index throws
            // at construction.
            this.Range = dataRange;
            this.DiagramIndex = diagramIndex;
        }

        /// <summary>
        /// Gets the labview dataRange of the range.
        /// </summary>
        public DataRange Range
        {
            get
            {
                return _dataRange;
            }

            private set
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _dataRange = value;
            }
        }

        /// <summary>
        /// Gets the diagram index that the range will be applied to.
        /// </summary>
        public int DiagramIndex
        {
            get
            {
                return _diagramIndex;
            }

            private set
            {
                Verifier.Verify(value, value >= 0, ExceptionGenerator.ArgumentOutOfRange, "value");
                _diagramIndex = value;
            }
        }
    }
}
