using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Base VM class for the various row data in the TypeDefinitionMemberStructureTable,
    /// This class provides most of the binding information for the structure table, just from the row,
    /// as it knows things about the underlying objects which can be accessed through the RowContent.
    /// </summary>
    /// <remarks>
    /// The SctRowViewModel provided by default loads the row data.
    /// However, in this case the row data isn't referring to a specific PropertyNode,
    /// so we're storing the data in the row instead, and using it that way.
    /// </remarks>
    internal abstract class TypeDefinitionMemberRowViewModelBase : SctRowViewModel<IRowContent>, IViewModel
    {
        private protected TypeDefinitionMemberRowViewModelBase(TypeDefinitionMemberRowContentBase rowContent, SctViewModel<IRowContent> sctViewModel)
            : base(rowContent, sctViewModel)
        {            
        }

        internal virtual bool CanEditUnderlyingContent => false;

        /// <summary>Opens the member the row stands for (rows that <see cref="CanEditUnderlyingContent"/> override it);
        /// nothing by default.</summary>
        /// <returns>The edit.</returns>
        internal virtual System.Threading.Tasks.Task EditUnderlyingContentAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>Gets the envoy of the member the row stands for; none by default.</summary>
        /// <returns>The envoy, or null.</returns>
        internal virtual System.Threading.Tasks.Task<NationalInstruments.SourceModel.Envoys.Envoy> GetMemberEnvoyAsync()
        {
            return System.Threading.Tasks.Task.FromResult<NationalInstruments.SourceModel.Envoys.Envoy>(null);
        }

        /// <inheritdoc />
        public override object GetCellValue(IDataColumn column)
        {
            // Cells are read straight from the row content's dictionary, not from a model object.
            return RowContent.GetValue(column);
        }

        /// <inheritdoc/>
        public override bool IsEditable(IDataColumn column)
        {
            // Both the table's own rule and the row content's rule must allow the edit.
            return base.IsEditable(column) && RowContent.IsEditable(column);
        }

        /// <inheritdoc />
        public virtual ImageSource SmallImageSource => null;

        /// <inheritdoc/>
        public IViewModel ParentViewModel { get; set; }

        /// <inheritdoc/>
        public object Model => RowContent;

        /// <inheritdoc/>
        public PlatformVisual View => null;

        /// <inheritdoc/>
        public object TryFindResource(object key)
        {
            return null;
        }
    }
}
