using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Base system hardware content service.
    /// </summary>
    public abstract class SystemHardwareContentService : ISystemHardwareContentService, IBindableService, ISystemHardwareFacadeService
    {
        /// <summary>
        /// Creates the <see cref="ISystemDocumentContent"/> for the specified <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <remarks>
        ///  <para>
        /// This method assumes that the <see cref="ISystemHardwareContentService"/> is making specialized
        /// content for that <paramref name="systemModelContent"/>, and so checks via  <see cref="ShouldCreateContent(ISystemModelContent)"/>
        /// to see if specialized content should be created. If not, null will be returned.
        /// </para>
        /// </remarks>
        /// <param name="systemModelContent">The source model element to create a document content for.</param>
        /// <returns>An instance of <see cref="ISystemDocumentContent"/> or null.</returns>
        public virtual ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // Subclasses that only override ShouldCreateContent can stop content creation; null
            // means no content.
            if (!ShouldCreateContent(systemModelContent))
            {
                return null;
            }

            return SystemHardware.CreateSystemHardware(systemModelContent);
        }

        #region IBindableService

        /// <inheritdoc/>
        public System.Collections.Generic.IEnumerable<BindingKeyword> RequiredKeywords { get; set; }

        /// <inheritdoc/>
        public System.Collections.Generic.IEnumerable<BindingKeyword> BindsToKeywords { get; set; }

        /// <inheritdoc/>
        public System.Collections.Generic.IEnumerable<BindingKeyword> ExcludedIfKeywords { get; set; }

        #endregion

        #region ISystemHardwareContentService

        /// <inheritdoc/>
        public virtual bool Deletable => true;

        /// <inheritdoc/>
        public virtual bool Selectable => true;

        /// <inheritdoc/>
        public virtual bool Moveable => true;

        /// <inheritdoc/>
        public virtual bool Copyable => true;

        /// <inheritdoc/>
        public virtual bool Renamable => true;

        /// <inheritdoc/>
        public virtual bool ShowAlias => false;

        /// <inheritdoc/>
        public virtual float AliasFontSize => 0f;

        /// <inheritdoc/>
        public virtual float SublabelFontSize => 0f;

        /// <inheritdoc/>
        public virtual float IconSize => 0;

        /// <inheritdoc/>
        public virtual float ItemHeight => 0f;

        /// <inheritdoc/>
        public virtual SMThickness IconMargin => new SMThickness(0);

        /// <inheritdoc/>
        public virtual SMThickness IntelliglyphMargin => SMThickness.Empty;

        /// <inheritdoc/>
        public virtual float LeftOffset => 0;

        /// <inheritdoc/>
        public virtual bool ShowModelName => false;

        /// <inheritdoc/>
        public virtual bool RootBorderTreatment => false;

        /// <inheritdoc/>
        public virtual float BottomSpacing => 0f;

        /// <inheritdoc/>
        public virtual bool InherentResourcesTop => false;

        /// <inheritdoc/>
        public virtual bool InlineModule => false;

        /// <inheritdoc/>
        public virtual bool ShowSlotLabel => false;

        /// <inheritdoc/>
        public virtual bool PreventPartsViewLeafFacade => false;

        /// <inheritdoc/>
        public virtual bool ShowModuleBorder => false;

        /// <inheritdoc/>
        public virtual bool HideSlotNumberInRowView => false;

        /// <inheritdoc/>
        public virtual int IndentationLevel => 0;

        /// <inheritdoc/>
        public virtual bool ShowIndentationGlyph => false;

        #endregion

        /// <summary>
        /// Returns true if the design modeling context specific content should be created.
        /// </summary>
        /// <param name="systemModelContent">The source model element to create a document content for.</param>
        /// <returns>True if specialized content should be created.</returns>
        public virtual bool ShouldCreateContent(ISystemModelContent systemModelContent)
        {
            // By default every model content gets specialized content.
            return true;
        }

        /// <inheritdoc/>
        public virtual bool ShowProductFamily => true;
    }
}
