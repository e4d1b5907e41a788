using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Adds the overrides-column glyph descriptor after the base class's property-accessor
    /// descriptor.
    /// </summary>
    internal sealed class MemberTableColumnPropertyProvider : MemberTableColumnPropertyProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberTableColumnPropertyProvider"/> class.
        /// </summary>
        public MemberTableColumnPropertyProvider(SctDataViewerBehavior behavior)
            : base(behavior)
        {
        }

        /// <summary>
        /// Gets a list of property descriptors that are used to get and set column values.
        /// </summary>
        /// <returns>A list of property descriptors that are used to get and set column values.</returns>
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            // Extra descriptors are appended after the base ones, so the base descriptors keep
            // their order and come first.
            var additionalDescriptors = new List<PropertyDescriptor>();

            additionalDescriptors.Add(
                CreatePropertyDescriptor<ImageSource>((rowViewModel, columnDescriptor) => OverridesColumnGlyph(rowViewModel, columnDescriptor)));

            return base.GetColumnPropertyDescriptorsCore().Concat(additionalDescriptors);
        }

        private ImageSource OverridesColumnGlyph(SctRowViewModel rowViewModel, NationalInstruments.Controls.Tables.Model.ColumnDescriptor columnDescriptor)
        {
            // Rows that are not member-function rows, or columns other than the overrides column,
            // get no glyph (null).
            if (!(columnDescriptor.Column is TypeDefinitionMembersTableOverridesColumn) || !(rowViewModel is TypeDefinitionMemberFunctionRowViewModel functionRowViewModel))
                return null;

            return functionRowViewModel.OverridesColumnIcon;
        }
    }
}
