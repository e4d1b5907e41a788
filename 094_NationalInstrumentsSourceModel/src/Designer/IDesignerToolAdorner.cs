using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Implemented by the adorners that are attached to the tool.
    /// </summary>
    public interface IDesignerToolAdorner
    {
        /// <summary>
        /// Used to initialize the adorner to utilize tool information.
        /// </summary>
        void Initialize(IDesignerTool tool);
    }
}
