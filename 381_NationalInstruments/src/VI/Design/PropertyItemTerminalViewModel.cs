/*
 * Presents one terminal of a property node on the diagram: it shows reset and placeholder glyphs,
 * builds context-menu and switch commands, and replaces the terminal's property. Property choices
 * come from PropertyPathSelectionMenuBuilder, whose leaf commands call back into SetProperty
 * through their change requests. SetProperty assigns the property and recomputes the terminal's
 * action inside one user transaction. A model change to Property is passed on as a Name change, so
 * the shown label follows the newly chosen property. Which menu commands appear depends on the
 * node's view template (Icon or List) and on the parent view model's AllowConfigureReadWrite flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design.Help;
using NationalInstruments.VI.Internal.Help;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>View model for a property item terminal on a property node.</summary>
    public class PropertyItemTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>Constructor.</summary>
        /// <param name="terminal">Terminal model.</param>
        public PropertyItemTerminalViewModel(PropertyItemTerminal terminal)
            : base(terminal)
        {
        }

        /// <summary>Terminal model.</summary>
        public new PropertyItemTerminal Terminal
        {
            get
            {
                return (PropertyItemTerminal)base.Terminal;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<NineGridData> Glyphs
        {
            get
            {
                // Action is tested as a bit flag, so the reset glyph also shows when Reset is
                // combined with other action bits.
                if ((Terminal.Action & PropertyItemAction.Reset) == PropertyItemAction.Reset)
                {
                    yield return new NineGridData
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), @"Resources/Property_Node_Spec 2_LargeReset_9Grid.xml")
                    };
                }

                // This check is independent of the reset check, so a terminal can yield both
                // glyphs, with the reset glyph first.
                if (Terminal.Property.Options.IsPlaceholder())
                {
                    yield return new NineGridData
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), @"Resources/Property_Node_Spec 2_Monarch_9Grid.xml")
                    };
                }
            }
        }

        /// <summary>Property node model.</summary>
        public BasePropertyNode PropertyNode
        {
            get { return (BasePropertyNode)Node; }
        }

        /// <summary>Sets this terminal's. property.</summary>
        /// <param name="newProperty">New property.</param>
        public virtual void SetProperty(PropertyItem newProperty)
        {
            // Transaction events
            using (var tx = TransactionManager.BeginTransaction("Change property", TransactionPurpose.User))
            {
                // Both assignments share one transaction, so undoing it restores the old property
                // and the old action together.
                Terminal.Property = newProperty;
                // The action is recomputed from the new property, the owner's declaring type and
                // the previous action, so the action stays consistent with the property that was
                // just set.
                Terminal.Action = PropertyNodeSemanticAnalysis.GetPropertyItemAction(Terminal.Property, Terminal.OwnerDeclaringType, null, Terminal.Action);

                // Commit is reached only if neither assignment throws.
                tx.Commit();
            }
        }

        /// <summary>Called when the model has changed.</summary>
        /// <param name="modelElement">Model element that changed.</param>
        /// <param name="propertyName">Property that changed.</param>
        /// <param name="transactionItem">Recorded transaction information for this change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Replacing the property changes the label the terminal shows, so bindings to Name are
            // told to refresh as well.
            if (propertyName == "Property")
                NotifyPropertyChanged("Name");
        }

        /// <inheritdoc/>
        public override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The parent view model must be a BasePropertyNodeViewModel; the cast throws
            // otherwise.
            bool allowConfigureReadWrite = ((BasePropertyNodeViewModel)ParentViewModel).AllowConfigureReadWrite;

            if (Node.Template == ViewElementTemplate.Icon)
            {
                // In the icon template the terminal gets a Select Property submenu filled with the
                // property path commands; the list template gets only the read, write and reset
                // commands.
                var commands = PropertyPathSelectionMenuBuilder.GetCommands(this).ToList();

                // HandleNoOp makes this command do nothing on its own; it only serves as the
                // submenu parent for the path commands added below.
                var selectProperty = new RelayCommandEx(RelayCommandEx.HandleNoOp)
                {
                    UniqueId = "NI.LabVIEW.VI:PropertyItemTerminal.SelectProperty",
                    LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.VIDiagramNodeCommands_PropertyNode_SelectProperty,
                    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BasePropertyNodeViewModel), "Designer/Resources/BlockDiagram/Select_Property_16x16.png"),
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BasePropertyNodeViewModel), "Designer/Resources/BlockDiagram/Select_Property_16x16.png"),
                    PopupMenuParent = MenuPathCommands.RootMenu,
                    Weight = 1,
                };

                args.Add(CommandHelpers.SeparatorItem);
                args.Add(selectProperty);

                // Make sure the selectProperty command comes first, then the list of read/write items.
                foreach (var command in commands)
                {
                    // Every command whose label differs from the terminal's current Name is placed
                    // under Select Property; a command labelled with the current Name is left out.
                    if (command.LabelTitle != Name)
                    {
                        command.PopupMenuParent = selectProperty;
                        args.Add(command);
                    }
                }

                if (allowConfigureReadWrite)
                {
                    // AddBefore puts Read and then Write ahead of Select Property, so they appear
                    // above the submenu in the menu.
                    args.AddBefore(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToReadCommand, Terminal), selectProperty);
                    args.AddBefore(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToWriteCommand, Terminal), selectProperty);
                }
            }
            else
            {
                if (allowConfigureReadWrite)
                {
                    // Here the commands are appended in the order Read, Write, Reset.
                    args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToReadCommand, Terminal));
                    args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToWriteCommand, Terminal));
                    args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToResetCommand, Terminal));
                }
            }
        }

        /// <summary>Adds commands for inserting and removing terminals from the property node, if it is a growable property node.</summary>
        protected override void AddGrowableNodeTerminalCommands(CreateContextMenuRoutedEventArgs args)
        {
            // Insert and remove are offered only when the node uses the List template; the icon
            // template gets no growable commands.
            if (Node.Template == ViewElementTemplate.List)
            {
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.InsertTerminalCommand, Terminal));
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.RemoveTerminalCommand, Terminal));
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // A new builder runs on each get, so the switch commands always reflect the terminal's
            // current property.
            get { return PropertyPathSelectionMenuBuilder.GetCommands(this); }
        }

        /// <inheritdoc/>
        public override string ToolTip
        {
            get { return Terminal.ToolTip; }
        }
    }
}
