using System;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Allows you to edit any <see cref="ISystemModelContent"/>
    /// </summary>
    public interface IEditService
    {
        /// <summary>
        /// Edits the given content.
        /// </summary>
        /// <param name="editSite">The editsite containing the editor to edit.</param>
        /// <param name="editorType">The <see cref="Type"/> of editor to comigure.</param>
        /// <param name="content">The <see cref="ISystemModelContent"/> to edit.</param>
        void Edit(DocumentEditSite editSite, Type editorType, ISystemModelContent content);
    }
}
