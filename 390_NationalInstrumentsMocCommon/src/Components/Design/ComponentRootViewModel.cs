using System.ComponentModel.Composition;

using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// ViewModel for document edit control association with <see cref="ComponentDocumentEditor"/> editor.
    /// </summary>
    public class ComponentRootViewModel : NationalInstruments.Design.ElementViewModel
    {
        /// <summary>
        /// <see cref="ComponentRootViewModel"/>Constructor
        /// </summary>
        /// <param name="file">The <see cref="SourceFile"/> of the <see cref="ComponentDocument"/> object being opened by the <see cref="DocumentEditSite"/></param>
        public ComponentRootViewModel(SourceFile file) : base(file)
        {
        }
    }
}
