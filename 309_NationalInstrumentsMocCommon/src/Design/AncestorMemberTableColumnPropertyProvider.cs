/*
 * Adds four per-cell properties to the base column property descriptors of the ancestor members
 * table: whether an override can be created, the command that creates it, whether an override is
 * required, and a glyph for the inherited-from column. Each property is built by passing a
 * callback to CreatePropertyDescriptor, and the callback is given the row view model and column
 * descriptor. The two bool callbacks both read the row's cell in the data source's
 * override-creation column and interpret it as a MemberOverrideAvailability. The command and glyph
 * are read from the row only when it is a TypeDefinitionAncestorMemberFunctionRowViewModel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class AncestorMemberTableColumnPropertyProvider : MemberTableColumnPropertyProviderBase
    {
        public AncestorMemberTableColumnPropertyProvider(SctDataViewerBehavior behavior) : base(behavior)
        {
        }

        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            var customPropertyDescriptors = new List<PropertyDescriptor>();
            customPropertyDescriptors.Add(CreatePropertyDescriptor<bool>(CanCreateOverride));
            customPropertyDescriptors.Add(CreatePropertyDescriptor<ICommand>(CreateOverrideCommand));
            customPropertyDescriptors.Add(CreatePropertyDescriptor<bool>(RequiredOverride));
            customPropertyDescriptors.Add(CreatePropertyDescriptor<ImageSource>(InheritedFromColumnGlyph));
            // The base descriptors come first, and the four custom ones are appended after them.
            return base.GetColumnPropertyDescriptorsCore().Concat(customPropertyDescriptors);
        }
        
        private ICommand CreateOverrideCommand(SctRowViewModel rowViewModel, ColumnDescriptor columnDescriptor)
        {
            // Rows of any other type give a null command.
            return (rowViewModel as TypeDefinitionAncestorMemberFunctionRowViewModel)?.CreateOverrideCommand;
        }
        
        private bool CanCreateOverride(SctRowViewModel rowViewModel, ColumnDescriptor columnDescriptor)
        {
            // The availability is taken from the override-creation column, not from the column
            // being queried, so every column in the row gives the same answer.
            var dataSource = rowViewModel.SctViewModel.GetTypeDefinitionItemDataSource<TypeDefinitionAncestorMemberItemDataSource>();
            var result = rowViewModel.GetCellValue(dataSource.CreateOverrideColumnDescriptor.Column);
            // A row with no value in that column reports false rather than reaching the cast.
            if (result == null) return false;
            return ((MemberOverrideAvailability)result).CanCreateOverride();
        }
        
        private bool RequiredOverride(SctRowViewModel rowViewModel, ColumnDescriptor columnDescriptor)
        {
            // This reads the same cell as CanCreateOverride and differs only in the availability
            // check it applies.
            var dataSource = rowViewModel.SctViewModel.GetTypeDefinitionItemDataSource<TypeDefinitionAncestorMemberItemDataSource>();
            var result = rowViewModel.GetCellValue(dataSource.CreateOverrideColumnDescriptor.Column);
            if (result == null) return false;
            return ((MemberOverrideAvailability)result).IsRequiredToOverride();
        }

        private ImageSource InheritedFromColumnGlyph(SctRowViewModel rowViewModel, ColumnDescriptor columnDescriptor)
        {
            // Only the inherited-from column of a function row gets an icon; other columns and
            // other row kinds give null.
            return columnDescriptor.Column is TypeDefinitionAncestorMembersTableInheritedFromColumn 
                ? (rowViewModel as TypeDefinitionAncestorMemberFunctionRowViewModel)?.InheritedFromColumnIcon 
                : null;
        }
    }
}
