using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Compiler primitive node that unflattens a JSON string into the LabVIEW representation of data
    /// </summary>
    public sealed class UnflattenFromJsonPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminal order fixes the accessor indices 0 through 8: inputs first, then value at 7 and
        /// error out at 8.
        /// </summary>
        static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // The empty cluster types on the type input and value output are placeholders
                // replaced during type propagation.
                Name = "JSON string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "type and defaults",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = PFTypes.EmptyCluster
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.StringArray1D
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "default null elements",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "enable LabVIEW extensions",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "strict validation",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.EmptyCluster
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
        };

        private UnflattenFromJsonPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private UnflattenFromJsonPrimitive(Diagram newParentDiagram, UnflattenFromJsonPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new UnflattenFromJsonPrimitive
        /// </summary>
        public static UnflattenFromJsonPrimitive Create(Diagram diagram)
        {
            return new UnflattenFromJsonPrimitive(diagram);
        }

        /// <summary>
        /// Getter to access the JSON string input terminal.
        /// </summary>
        public Terminal StringInTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        /// <summary>
        /// Getter to access the type and default values terminal.
        /// </summary>
        public Terminal TypeAndDefaultValueTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Getter to access the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Getter to access the path terminal.
        /// </summary>
        public Terminal ItemPathTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Getter to access the default null elements terminal.
        /// </summary>
        public Terminal UseDefaultForNullValuesTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Getter to access the enable LabVIEW extensions terminal.
        /// </summary>
        public Terminal EnableLabVIEWExtensionsTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// Getter to access the strict validation terminal.
        /// </summary>
        public Terminal UseStrictValidationTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// Getter to access the value out terminal.
        /// </summary>
        public Terminal ValueOutTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// Getter to access the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[8];
            }
        }

        #region Node Copy

        /// <summary>
        /// Creates a new UnflattenFromJsonPrimitive node as a child of <paramref name="newParentNode"/> that is a copy of this UnflattenFromJsonPrimitive
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UnflattenFromJsonPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion Node Copy

        #region Semantic Analysis

        /// <summary>
        /// Propagates types for the UnflattenFromJsonPrimitive.
        /// </summary>
        /// <param name="typePropagationAccessor">
        /// A service that a plugin can use to test if types can be resolved.
        /// "Use" in this sense means logically separate on a given wire and any polymorphisms on that wire at the same 
        /// time.
        /// </param>
        /// <param name="cancellationToken">A token to help cancel the long running operation.</param>
        /// <returns>A task that represents the propagation progress.</returns>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs before the checks so the connected terminal carries its
            // resolved type.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // When unwired, the template keeps its empty cluster placeholder and the output
            // mirrors it.
            if (TypeAndDefaultValueTerminal.IsConnected)
            {
                ValriTor badType;
                // Only a fully supported type is adopted; on failure the template keeps its
                // previous type, leaving the node in an error state rather than propagating a bad
                // type downstream.
                if (IsJsonSupportedType(TypeAndDefaultValueTerminal.ConnectedTerminal.DataType, out badType))
                {
                    // Set the data type to what was connected
                    // If the user passes in an unsupported type, we don't want to attempt to propagate type out so the unflatten primitive stays in an error state
                    TypeAndDefaultValueTerminal.DataType = TypeAndDefaultValueTerminal.ConnectedTerminal.DataType;
                }
                else if (TargetCommonTypes.IsUserDefinedClassOrGObject(badType))
                {
                    // Class types get a dedicated message; other unsupported types get no message
                    // from this method.
                    TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(TypeAndDefaultValueTerminal, badType);
                }
            }

            // Always set the output to the default type so we don't break diagram caller type propagation
            ValueOutTerminal.DataType = TypeAndDefaultValueTerminal.DataType;
        }

        /// <summary>
        /// Determines whether a given data type is valid for a value type input to flatten to json
        /// </summary>
        /// <param name="dataType">Type to check</param>
        /// <param name="badType">Bad type if the template type is not valid for flatten to json</param>
        /// <returns>true if data type can be used for flatten to json</returns>
        private static bool IsJsonPrimitiveType(ValriTor dataType, out ValriTor badType)
        {
            // Cleared first so callers never see a stale bad type when this returns true.
            badType = default(ValriTor);
            // Every integer width is accepted before the kind switch, so integers need no case
            // below.
            if (dataType.IsInteger())
            {
                return true;
            }

            switch (dataType.GetKind())
            {
                case ValriTorKind.Boolean:
                case ValriTorKind.Double:
                case ValriTorKind.String:
                case ValriTorKind.Enum:
                case ValriTorKind.Timestamp:
                    return true;
            }

            // The rejected type itself is reported, letting callers name the exact offending
            // member.
            badType = dataType;
            return false;
        }

        /// <summary>
        /// Determines whether a given data type is valid for a value type input to flatten to json
        /// </summary>
        /// <param name="dataType">Type to check</param>
        /// <param name="badType">Bad type if the template type is not valid for flatten to json</param>
        /// <returns>true if data type can be used for flatten to json</returns>
        internal static bool IsJsonSupportedType(ValriTor dataType, out ValriTor badType)
        {
            // Cleared up front so a true result, including an empty cluster with no members,
            // leaves badType at its default.
            badType = default(ValriTor);
            if (dataType.IsArray())
            {
                // Arrays are judged by element type alone, so a 2D array of clusters of doubles
                // passes when the cluster does.
                return IsJsonSupportedType(dataType.GetElementType(), out badType);
            }
            else if (dataType.IsCluster())
            {
                // Stops at the first unsupported member, and badType then holds the innermost
                // failing type, e.g. the class inside an array inside a cluster.
                foreach (ValriTor member in dataType.GetMembers().Select(member => member.GetDataType()))
                {
                    if (!IsJsonSupportedType(member, out badType))
                    {
                        return false;
                    }
                }

                return true;
            }

            // Anything not an array or cluster must be one of the primitive kinds.
            return IsJsonPrimitiveType(dataType, out badType);
        }
        #endregion Semantic Analysis
    }
}
