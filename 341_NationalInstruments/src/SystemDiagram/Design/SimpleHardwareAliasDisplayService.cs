using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A simple implementation of <see cref="HardwareAliasDisplayService"/> that takes
    /// a string during construction and always returns that value
    /// </summary>
    public class SimpleHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        /// <summary>
        /// Creates a new instance of <see cref="SimpleHardwareAliasDisplayService"/>.
        /// </summary>
        /// <param name="label">The label returned by this hardware alias display service.</param>
        public SimpleHardwareAliasDisplayService(string label)
        {
            // The label is returned for every content, whatever content is passed in.
            _label = label;
        }

        #region Overridden Methods

        /// <inheritdoc />
        override protected string GetHardwareAliasLabelCore(ISystemModelContent content)
        {
            return _label;
        }

        #endregion

        #region Data

        private readonly string _label;

        #endregion
    }
}
