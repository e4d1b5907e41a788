using NationalInstruments.Core;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Groups components that are commonly accessed together to reduce parameter count.  Currently restricted to avoid exposing Envoy.
    /// </summary>
    internal class ProjectItemAddCommandParameter
    {
        /// <summary>
        /// The currently active Project Explorer window.
        /// </summary>
        internal NationalInstruments.Restricted.ProjectExplorer.Design.ProjectExplorerWindowControl ProjectExplorerWindow{ get; private set; }

        /// <summary>
        /// The item type assoicated to the add action that creates the ProjectItemAddCommandParameter instance.
        /// </summary>
        internal BindingKeyword TypeParameter { get; private set; }
                
        /// <summary>
        /// Both values are fixed once constructed.
        /// </summary>
        internal ProjectItemAddCommandParameter(NationalInstruments.Restricted.ProjectExplorer.Design.ProjectExplorerWindowControl projectExplorerWindow, BindingKeyword typeParameter)
        {
            this.ProjectExplorerWindow = projectExplorerWindow;
            this.TypeParameter = typeParameter;
        }
    }
}
