using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Simple class for sharing Name and Size between <see cref="NationalInstruments.SystemDiagram.SourceModel.FacadeElement"/> and <see cref="SystemDiagramFacadeElement"/>
    /// </summary>
    public class SystemDiagramFacade
    {
        /// <summary>
        /// Initializes an new instance of the <see cref="SystemDiagramFacade"/> class
        /// </summary>
        /// <param name="name">Name of the namespace without version information</param>
        /// <param name="initialSize">Initial size of the Element on the SystemDiagram</param>
        public SystemDiagramFacade(string name, SMSize initialSize)
        {
            // Both values are stored as given with no null or range check, so a null name or an
            // empty size reaches every element built from this facade unchanged.
            Name = name;
            InitialSize = initialSize;
        }

        /// <summary>
        /// Name of the namespace to target without version information
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Initial size of the Element on the SystemDiagram
        /// </summary>
        public SMSize InitialSize { get; }
    }
}
