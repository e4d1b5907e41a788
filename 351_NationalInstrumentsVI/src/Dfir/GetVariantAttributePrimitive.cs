/*
 * Describes a compiler node that reads an attribute from a variant. Its eight terminals are
 * declared in one static table and exposed through properties that index Terminals by position.
 * The GetAllAttributes flag, kept by the copy constructor and reported through
 * NotifyPropertyChange, decides how DoTypePropagationAsync types the outputs. Type propagation
 * first runs the base logic, then sets the found and value types for either the single named
 * attribute or all attributes. In the single case it also checks that the name is connected.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.RuntimeSerialization;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive node for getting a variant attribute.
    /// </summary>
    public sealed class GetVariantAttributePrimitive : PluginPrimitiveNode
    {
        #region Private Fields

        /// <summary>
        /// Static and shared by every instance; the position of each entry becomes its index in
        /// Terminals, so the four outputs take 0–3 and the four inputs take 4–7. The types here
        /// match single-attribute mode, and DoTypePropagationAsync overwrites some of them on each
        /// node.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Variant,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "found",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "variant out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Variant,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "default value (empty variant)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Variant,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "name",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "variant",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Variant,
            }
        };

        /// <summary>
        /// Backing field for GetAllAttributes. DoTypePropagationAsync reads the field directly
        /// rather than going through the property.
        /// </summary>
        private bool _getAllAttributes;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram"></param>
        private GetVariantAttributePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
            // The field already defaults to false, so the Equals check in the setter finds no
            // change and no property-change notification is raised here.
            GetAllAttributes = false;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="copyInfo"></param>
        private GetVariantAttributePrimitive(Diagram newParentDiagram, GetVariantAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Copying the flag makes the copy propagate types in the same mode; a notification
            // fires only when the copied value is true.
            GetAllAttributes = nodeToCopy.GetAllAttributes;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates an instance of the node.
        /// </summary>
        public static GetVariantAttributePrimitive Create(Diagram diagram)
        {
            // The constructors are private, so this factory is the only public way to build a new
            // node.
            return new GetVariantAttributePrimitive(diagram);
        }
        #endregion

        #region Terminals

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Each accessor's index must match the entry's position in _terminalData;
                // reordering the table without updating these indices would return the wrong
                // terminals.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The value out terminal.
        /// </summary>
        public Terminal ValueOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The found terminal.
        /// </summary>
        public Terminal FoundTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// The variant out terminal.
        /// </summary>
        public Terminal VariantOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// The default value terminal.
        /// </summary>
        public Terminal DefaultValueTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// The attribute name terminal.
        /// </summary>
        public Terminal NameTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// The variant in terminal.
        /// </summary>
        public Terminal VariantInTerminal
        {
            get
            {
                // Index 7 is the last table entry and the only terminal marked Required.
                return Terminals[7];
            }
        }
        #endregion

        #region Node Members
        /// <summary>
        /// Returns new instance of Node based on nodeToCopy.
        /// </summary>
        /// <param name="newParentNode">Diagram to put new node into.</param>
        /// <param name="copyInfo">Metadata of current copy transaction</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type throws
            // InvalidCastException.
            return new GetVariantAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// Flag to get all attributes versus just the named attribute.
        /// </summary>
        public bool GetAllAttributes
        {
            get
            {
                return _getAllAttributes;
            }

            set
            {
                // Assigning the current value again changes nothing and sends no notification.
                if (!Equals(_getAllAttributes, value))
                {
                    _getAllAttributes = value;
                    NotifyPropertyChange(nameof(GetAllAttributes));
                }
            }
        }

        /// <inheritdoc/>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so the mode-specific assignments below are the last ones
            // made to these terminals.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            if (_getAllAttributes)
            {
                // Only Usage is touched for the name in this mode, and no connection test is made
                // on it, unlike the else branch.
                NameTerminal.Usage = TerminalUsage.Recommended;

                // Example: with the flag on, found goes from Boolean to StringArray1D and value
                // from Variant to VariantArray1D; turning the flag off sends the next pass through
                // the else branch, which sets found back to Boolean.
                FoundTerminal.DataType = SolvaNia.StringArray1D;
                ValueOutTerminal.DataType = SolvaNia.VariantArray1D;
            }
            else
            {
                // The types are written on every pass rather than relying on the table defaults,
                // so this branch sets them again after the node has been in the other mode.
                NameTerminal.DataType = SolvaNia.String;

                FoundTerminal.DataType = SolvaNia.Boolean;
                // ValueOutTerminal is then copied from DefaultValueTerminal, so the value output
                // follows whatever type this call leaves on the default-value input instead of
                // staying Variant.
                SemanticAnalysisTools.PullInputType(DefaultValueTerminal);
                ValueOutTerminal.DataType = DefaultValueTerminal.DataType;
                // This connection test runs only when a single named attribute is requested.
                SemanticAnalysisTools.TestRequiredTerminalConnected(NameTerminal);
            }
        }
    }
}
