/*
 * Builds the configuration-pane header for an element tied to a type definition. It adds an icon,
 * a label with an editable text box for the top command, and a type-name label with static text
 * for the bottom command, followed by one action area. The view-model overload only forwards to
 * the context overload. The action area depends on how the element is connected: an unconnected
 * element or one with an internal definition gets a create button, while an externally connected
 * class gets an open drop-down and any other external definition gets open and disconnect entries.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using Element = NationalInstruments.SourceModel.Element;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Provides configuration header UI for the type definition editing window.
    /// </summary>
    public static class TypedefConfigurationHeaderHelpers
    {
        /// <summary>
        /// Fills out the configuration header of a type definition that a view model shows for another element (the
        /// selected top-level node or control): as <see cref="AddConfigurationTypedefHeaderContent(ICommandPresentationContext, ICommandEx, ICommandEx, ICommandEx, Element)"/>,
        /// for that target element. TypeDefinitionReferenceViewModel calls it.
        /// </summary>
        public static void AddConfigurationTypedefHeaderContent(this IElementViewModel viewModel, ICommandPresentationContext context, ICommandEx iconCommand, ICommandEx topCommand, ICommandEx bottomCommand, Element targetModel)
        {
            // The view model itself is not used; only the context and the other arguments are
            // passed on.
            context.AddConfigurationTypedefHeaderContent(iconCommand, topCommand, bottomCommand, targetModel);
        }

        /// <summary>
        /// Fills out the command context for the configuration header of nested typedefs.
        /// </summary>
        public static void AddConfigurationTypedefHeaderContent(this ICommandPresentationContext context, ICommandEx iconCommand, ICommandEx topCommand, ICommandEx bottomCommand, Element typedefElement)
        {
            // Each AddGroup is scoped by a using block, and the Add calls made inside that block
            // go into that group, so the inner header group sits within this one-cell outer grid.
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, new GridLayoutFactory { NumberOfRows = 1, NumberOfColumns = 1}))
            {
                using (context.AddGroup(ConfigurationPaneCommands.HeaderCommand, GridLayoutFactory.ForConfigurationPaneHeaderWithButton))
                {
                    context.AddHeaderIconCommand(iconCommand);
                    // The label shows the top command's LabelTitle cast to string, so a missing
                    // title gives a null label text.
                    context.Add(ElementViewModel.TopLabelPlaceholderCommand, new StaticTextFactory { Text = (string?)topCommand.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                    context.Add(topCommand, new TextBoxFactory { CreateLabel = false });
                    // The bottom label always shows the TypeNameCommand title, whatever
                    // bottomCommand is.
                    context.Add(ElementViewModel.BottomLabelPlaceholderCommand, new StaticTextFactory { Text = (string?)ElementViewModel.TypeNameCommand.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                    context.Add(bottomCommand, new StaticTextFactory { CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });

                    // An element with no connection and one connected to an internal definition
                    // both take this branch and get only the create button.
                    if (!TypeDefinitionHelpers.IsConnectedToTypeDefinition(typedefElement)
                        || TypeDefinitionHelpers.IsConnectedToInternalTypeDefinition(typedefElement))
                    {
                        context.Add(TypeDefinitionCommands.CreateTypeDefinitionCommand, new ButtonFactory
                        {
                            Large = false,
                            CreateLabel = false,
                            ShowContentLabel = false,
                            ShowToolTip = true,
                            RenderImageAsMask = true
                        });
                    }
                    else
                    {
                        // Both drop-down groups below share this layout. TryFindResource returns
                        // null when the style key is absent, which leaves Style unset.
                        var dropDownButtonLayout = new DropDownButtonLayoutFactory
                        {
                            Style = (Style?)Application.Current.TryFindResource(PlatformFrameworkResourceKey.DropDownForConfigurationPaneStyle),
                            ShowToolTip = true,
                            Large = false,
                            CreateLabel = false,
                            ShowContentLabel = false,
                            RenderImageAsMask = true
                        };

                        // The element's data type decides which group is shown. A user-defined
                        // class gets only an Open entry, with no Disconnect.
                        var isClass = SourceModelUtilities.GetTypeForNodeOrControl(typedefElement).IsUserDefinedClass();
                        if (isClass)
                        {
                            using (context.AddGroup(TypeDefinitionCommands.ClassGroupCommand, dropDownButtonLayout))
                            {
                                context.Add(TypeDefinitionCommands.OpenClassCommand);
                            }
                        }
                        else
                        {
                            using (context.AddGroup(TypeDefinitionCommands.TypeDefinitionGroupCommand, dropDownButtonLayout))
                            {
                                context.Add(TypeDefinitionCommands.OpenTypeDefinitionCommand);
                                context.Add(TypeDefinitionCommands.DisconnectTypeDefinitionCommand);
                            }
                        }
                    }
                }
            }
        }
    }
}
