/*
 * Presents a single property terminal of a property node on the diagram. It draws glyphs from the
 * terminal's access action and the property's placeholder option, reports the terminal's
 * documented name and display name, and builds the terminal's context menu from the parent node's
 * template and its read/write setting. SetProperty swaps the terminal's property inside a user
 * transaction. When the model later reports its "Property" change, ModelPropertyChanged refreshes
 * Name and asks the parent node to redraw.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a property item terminal.
    /// </summary>
    public class PropertyItemTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItemTerminalViewModel"/> class.
        /// </summary>
        /// <param name="terminal">The model.</param>
        public PropertyItemTerminalViewModel(PropertyItemTerminal terminal)
            : base(terminal)
        {
        }

        /// <summary>
        /// Gets the corresponding terminal.
        /// </summary>
        public new PropertyItemTerminal Terminal
        {
            // The constructor only takes a PropertyItemTerminal, so this cast relies on the base
            // returning the model it was given.
            get { return (PropertyItemTerminal)base.Terminal; }
        }

        /// <inheritdoc/>
        public override IEnumerable<NineGridData> Glyphs
        {
            get
            {
                var action = Terminal.Action;
                // A masked test, so Reset counts as set even when other access flags are combined
                // with it.
                bool isReset = (action & global::NationalInstruments.DataTypes.NIFieldAccessPolicies.Reset) == global::NationalInstruments.DataTypes.NIFieldAccessPolicies.Reset;

                // Order glyphs from left to right
                if (isReset)
                {
                    // Yielded first so the reset glyph sits leftmost; the placeholder glyph
                    // follows, so a terminal can show none, one or both.
                    yield return new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_LargeReset_9Grid.xml") };
                }
                if (Terminal.Property.Options.IsPlaceholder())
                {
                    yield return new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_Monarch_9Grid.xml") };
                }
            }
        }

        /// <summary>
        /// Gets the parent property node.
        /// </summary>
        public BasePropertyNode PropertyNode
        {
            // Throws InvalidCastException if the owning node is not a BasePropertyNode; the menu
            // code below depends on this getter.
            get { return (BasePropertyNode)Node; }
        }

        /// <summary>
        /// Changes the Terminal.Property.
        /// </summary>
        /// <param name="newProperty">The property to change to.</param>
        public virtual void SetProperty(PropertyItem newProperty)
        {
            // One user transaction groups the property swap and the action re-initialization, so a
            // single undo reverts both.
            using (var transaction = TransactionManager.BeginTransaction("Change property", TransactionPurpose.User))
            {
                Terminal.Property = newProperty;
                // Recomputes the access action for the new property, passing the current Action as
                // the starting value; with no Host, a null type service is passed on.
                Terminal.InitializeAction(Host?.GetSharedExportedValue<ITypeServiceQueryable>(), Terminal.PropertyNode.InstanceDataType, null, Terminal.Action);
                transaction.Commit();
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Name comes from the terminal's documentation, which follows the property, so both
            // the bound name and the node's rendering must refresh.
            if (propertyName == "Property")
            {
                NotifyPropertyChanged("Name");
                (ParentViewModel as NodeViewModel)?.InvalidateRender();
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Assumes the parent view model is a BasePropertyNodeViewModel; any other parent makes
            // this cast throw.
            bool allowConfigureReadWrite = ((BasePropertyNodeViewModel)ParentViewModel).AllowConfigureReadWrite;

            // For property commands, we position ourselves at the beginning of the popup menu.
            if (PropertyNode.Template == ViewElementTemplate.Operate)
            {
                // Materialized so the list is built once and each command's PopupMenuParent can be
                // set on the same instances that are added.
                var propertyMenuCommands = PropertyPathSelectionMenuBuilder.GetCommands(this).ToList();
                ICommandEx submenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
                {
                    UniqueId = "NI.LabVIEW.VI:PropertyItemTerminal.SelectProperty",
                    LabelTitle = LocalizedStrings.VIDiagramNodeCommands_PropertyNode_SelectProperty,
                    LargeImageSource = ResourceHelpers.LoadImage(typeof(BasePropertyNodeViewModel), "Designer/Resources/BlockDiagram/Select_Property_16x16.png"),
                    SmallImageSource = ResourceHelpers.LoadImage(typeof(BasePropertyNodeViewModel), "Designer/Resources/BlockDiagram/Select_Property_16x16.png"),
                    PopupMenuParent = MenuPathCommands.RootMenu,
                    Weight = 1
                };
                args.Add(CommandHelpers.SeparatorItem);
                args.Add(submenu);

                foreach (var command in propertyMenuCommands)
                {
                    // Leaves out the command whose label equals this terminal's current name, so
                    // the submenu offers only other properties.
                    if (command.LabelTitle != Name)
                    {
                        command.PopupMenuParent = submenu;
                        args.Add(command);
                    }
                }

                if (allowConfigureReadWrite)
                {
                    // AddBefore puts Read and Write above the Select Property submenu; this
                    // Operate branch offers no Reset command.
                    args.AddBefore(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToReadCommand, Terminal), submenu);
                    args.AddBefore(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToWriteCommand, Terminal), submenu);
                }
            }
            else if (allowConfigureReadWrite)
            {
                // Without the Operate template, Read, Write and Reset are appended after the base
                // entries, and only if read/write configuration is allowed.
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToReadCommand, Terminal));
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToWriteCommand, Terminal));
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.SetTerminalToResetCommand, Terminal));
            }
        }

        /// <inheritdoc/>
        protected override void AddGrowableNodeTerminalCommands(CreateContextMenuRoutedEventArgs args)
        {
            // Insert and Remove are offered only when the parent node uses the Growable template;
            // otherwise this adds nothing.
            if (PropertyNode.Template == ViewElementTemplate.Growable)
            {
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.InsertTerminalCommand, Terminal));
                args.Add(new ShellCommandInstance(BasePropertyNodeViewModel.RemoveTerminalCommand, Terminal));
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // The same builder the context menu uses, but without the name filter, so the current
            // property is included here.
            get { return PropertyPathSelectionMenuBuilder.GetCommands(this); }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get { return Terminal.Documentation.Name; }
        }

        /// <inheritdoc/>
        public override string ToolTip
        {
            get
            {
                return Terminal.DisplayName;
            }
        }
    }
}
