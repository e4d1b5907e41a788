namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Parses a model from XML.
    /// </summary>
    public class XmlModelParser
    {
        /// <summary>
        /// Parses below an owner.
        /// </summary>
        protected virtual bool OnParse(Element owner)
        {
            return false;
        }

        /// <summary>
        /// Holds back the final preparations of parsed elements until it is opened.
        /// </summary>
        public sealed class FinishPreparationsGate
        {
        }
    }
}
