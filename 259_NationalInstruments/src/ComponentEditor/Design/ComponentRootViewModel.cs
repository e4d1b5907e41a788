using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The root of the source file for an component view model.
    /// </summary>
    public class ComponentRootViewModel : ElementViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="file">Component source file</param>
        public ComponentRootViewModel(SourceFile file)
            : base(file)
        {
        }
    }
}
