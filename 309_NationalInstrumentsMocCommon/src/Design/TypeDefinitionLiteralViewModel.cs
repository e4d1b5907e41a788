using System.Linq;
using System.Windows;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for a type definition literal instance.  Derives from <see cref="TypeDefinitionReferenceViewModel"/>.
    /// All other View models that are linked to constants derive from this class.
    /// </summary>
    public class TypeDefinitionLiteralViewModel : TypeDefinitionReferenceViewModel
    {
        /// <summary>
        /// Constructor for this view model.
        /// </summary>
        public TypeDefinitionLiteralViewModel(Element model, IElementViewModel primaryViewModel) : base(model, primaryViewModel)
        {
            
        }

        /// <summary>
        /// Adds label visibility, location and auto-size settings after the base content, but only
        /// when nothing in the selection belongs to an array constant.
        /// </summary>
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);

            // The label is hidden for array literals and thus should not appear in the command pane
            if (!context.Selection.Any(x => x.ParentViewModel is ArrayConstantViewModel))
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    using (context.AddGroup(NodeCommands.LabelSubgroupCommand))
                    {
                        context.Add(NodeCommands.ToggleLabelVisibleCommand);
                        NodeCommands.AddLabelLocationContent(context);
                        context.Add(NodeCommands.AutoSizeLabelCommand, CheckBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }
    }
}
