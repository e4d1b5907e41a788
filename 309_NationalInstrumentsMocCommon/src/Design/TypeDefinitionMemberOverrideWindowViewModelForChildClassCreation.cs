using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model class for class input dialog support for mutiple method override selection purpose.
    /// This class creates a check list view model for selecting any methods, which are inherited from base classes in the class hierarchy. 
    /// </summary>
    public class TypeDefinitionMemberOverrideWindowViewModelForChildClassCreation : TypeDefinitionMemberOverrideWindowViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDefinitionMemberOverrideWindowViewModelForChildClassCreation"/> class.
        /// </summary>
        /// <param name="typeDefinition">The type definition which will own the list of properties to be displayed.</param>
        /// <param name="overridableMethods">The list of the available overridable methods.</param>
        public TypeDefinitionMemberOverrideWindowViewModelForChildClassCreation(GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionOverridableMethod> overridableMethods) : base(typeDefinition, overridableMethods)
        {
        }

        /// <inheritdoc/>
        public override string Title => LocalizedStrings.TypeDefinitionAddOverrideToChildClassDialog_Title;

        /// <inheritdoc/>
        public override string OkButtonLabel => LocalizedStrings.TypeDefinitionAddOverrideToChildClassDialog_CommitButtonLabel;

        /// <inheritdoc/>
        public override string CancelButtonLabel => LocalizedStrings.TypeDefinitionAddOverrideToChildClassDialog_CancelButtonLabel;
    }
}
