using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This Constant class represents a constant node on a Dfir Diagram. This node outputs the constant to the outgoing
    /// dataflow.
    /// </summary>
    public sealed class Constant : Node
    {
        /// <summary>
        /// Backing storage for the DataType property.
        /// </summary>
        private ValriTor _dataType;

        /// <summary>
        /// Backing storage for the Value Property
        /// </summary>
        private object _value;

        /// <summary>
        /// Backing storage for the dependencies.
        /// </summary>
        private IReadOnlyList<DfirDependency> _dependencies;

        /// <summary>
        /// Private constructor for a constant node. Called by static creators.
        /// </summary>
        /// <param name="parentDiagram">The Diagram that this constant will reside in.</param>
        /// <param name="value">A value to assign to this constant initially.</param>
        /// <param name="dataType">The datatype of this constant</param>
        /// <param name="dependencies">Dependencies for this constant.</param>
        private Constant(Diagram parentDiagram, object value, ValriTor dataType, IEnumerable<DfirDependency> dependencies)
            : base(parentDiagram, AddErrorDependencyIfNullOrEmpty(parentDiagram, dataType, dependencies))
        {
            // An ValriTor passed as the value is rejected, which catches arguments swapped between
            // value and dataType.
            Verifier.VerifyArgument(value, !(value is ValriTor), nameof(value), "ValriTor passed as value instead of dataType.");
            // The same helper runs in the base call and here, so an error type without
            // dependencies gets its generated error dependencies in both places.
            _dependencies = AddErrorDependencyIfNullOrEmpty(parentDiagram, dataType, dependencies);
            // The terminal must exist before SetValue, because setting the type writes to
            // OutputTerminal.DataType.
            OutputTerminal = CreateTerminal(Direction.Output);

            // Set the type and the value together without converting any previous value.
            SetValue(value, dataType);
        }

        /// <summary>
        /// Return dependencies if they are non-null and nonempty; otherwise an error-dependency seq.
        /// </summary>
        private static IReadOnlyList<DfirDependency> AddErrorDependencyIfNullOrEmpty(Diagram parentDiagram, ValriTor dataType, IEnumerable<DfirDependency> dependencies)
        {
            // Only error types get generated dependencies; for any other type, null stays null and
            // an empty list stays empty.
            if (dataType.IsError() && (dependencies == null || !dependencies.Any()))
            {
                // An error type needs the dependencies for the error type when none were given.
                return DfirDependencyForTypeHelper.CreateDfirDependenciesForErrorType(parentDiagram.DfirRoot).ToList();
            }

            // The list is copied so that later changes to the caller's sequence do not affect this
            // node.
            return dependencies?.ToList();
        }

        /// <summary>
        /// This is a copy constructor for the node
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram of the constant being pasted</param>
        /// <param name="nodeToCopy">This is the source constant node</param>
        /// <param name="copyInfo">Copy Info structure passed to all nodes and terminals to be copied</param>
        private Constant(Diagram newParentDiagram, Constant nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            OutputTerminal = Terminals[nodeToCopy.OutputTerminal.Index];
            // The value is set directly with the copied terminal's type, without any conversion.
            SetValue(nodeToCopy.Value, OutputTerminal.DataType);

            // The dependency list is shared with the source node rather than copied.
            _dependencies = nodeToCopy._dependencies;
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new Constant((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal of the cosntant node.
        /// </summary>
        public Terminal OutputTerminal { get; private set; }

        /// <summary>
        /// Gets and sets the datatype of the constant node.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return _dataType;
            }

            set
            {
                // The value is converted from the old type while _dataType still holds it, so this
                // line must come before the type changes.
                _value = SemanticAnalysisTools.ConvertDataForDfirGraph(_dataType, this.Value, value);
                SetDataTypeLeavingValueUnchecked(value);

                var dfirRoot = this.DfirRoot;
                // Dependencies are rebuilt only when the constant sits under a root that has a
                // build spec; otherwise the old list remains.
                if (dfirRoot != null && dfirRoot.BuildSpec != null)
                {
                    _dependencies = DfirDependencyForTypeHelper.CreateDfirDependenciesFromType(DataType, this)?.ToList();
                    dfirRoot.AddDependencies(this, _dependencies);
                }
            }
        }

        /// <summary> Sets <see cref="DataType"/> ASSUMING that the value is already valid and requiring
        /// the caller to update the value if it is not. </summary>
        private void SetDataTypeLeavingValueUnchecked(ValriTor value)
        {
            _dataType = value;
            OutputTerminal.DataType = value;
        }

        /// <summary>
        /// Gets and sets the value of the constant node.
        /// Setting the value verifies it against <see cref="DataType"/>.
        /// </summary>
        public object Value
        {
           get
            {
                return _value;
            }

            set
            {
                // Verification uses the current DataType, so when the type changes, the type must
                // be set first, as SetValue does.
                SemanticAnalysisTools.VerifyValueForValriTorForDfirGraph(DataType, value);
                _value = value;
            }
        }

        /// <summary>
        /// Convenince method to set the type and value together. The type is set without converting
        /// the existing value, then the new value is set and verified.
        /// </summary>
        public void SetValue(object newValue, ValriTor newType)
        {
            // The type is set without converting the old value, so the new value alone is checked
            // against the new type.
            SetDataTypeLeavingValueUnchecked(newType);
            this.Value = newValue;
        }

        /// <summary>
        /// Gets the direct dependencies that this DFIR element has on code analysis references.
        /// </summary>
        public override IEnumerable<DfirDependency> Dependencies => _dependencies ?? System.Linq.Enumerable.Empty<DfirDependency>();

        #region Public Static Methods

        /// <summary>
        /// This method creates a constant and infers the type given an object.  This method is NOT recommended since refnums
        /// must be tagged with thier type (this method does not know how to do that).
        /// </summary>
        /// <param name="parentDiagram">The diagram for the constant to be added to</param>
        /// <param name="value">A value to assign the constant.</param>
        /// <param name="dependencies">Dependencies this constant has.</param>
        /// <returns>A newly created constant on parentDiagram with the input value.</returns>
        public static Constant Create(Diagram parentDiagram, object value, IEnumerable<DfirDependency> dependencies)
        {
            Verifier.VerifyArgumentIsNotNull(value, nameof(value));
            // A refnum's type cannot be inferred from the value alone, so refnum values require
            // the overload that takes a type.
            if ((value is Refnum) || (value is TagRefnum))
            {
                throw new System.ArgumentException("Must specify the type of refnum/tagrefnum for the constant.");
            }

            return new Constant(parentDiagram, value, value.GetValriTor(), dependencies);
        }

        /// <summary>
        /// This method creates a constant and infers the type given an object.  This method is NOT recommended since refnums
        /// must be tagged with thier type (this method does not know how to do that).
        /// </summary>
        /// <param name="parentDiagram">The diagram for the constant to be added to</param>
        /// <param name="value">A value to assign the constant.</param>
        /// <returns>A newly created constant on parentDiagram with the input value.</returns>
        public static Constant Create(Diagram parentDiagram, object value)
        {
            return Create(parentDiagram, value, null);
        }

        /// <summary>
        /// The general constant node creator
        /// </summary>
        /// <param name="parentDiagram">The Diagram for the constant to be added to</param>
        /// <param name="value">The value for the constant node</param>
        /// <param name="dataType">The ValriTor the constant node should be</param>
        /// <param name="dependencies">This constant's dependencies.</param>
        /// <returns>A newly created constant on parentDiagram with the input name.</returns>
        public static Constant Create(Diagram parentDiagram, object value, ValriTor dataType, IEnumerable<DfirDependency> dependencies)
        {
            return new Constant(parentDiagram, value, dataType, dependencies);
        }

        /// <summary>
        /// The general constant node creator
        /// </summary>
        /// <param name="parentDiagram">The Diagram for the constant to be added to</param>
        /// <param name="value">The value for the constant node</param>
        /// <param name="dataType">The ValriTor the constant node should be</param>
        /// <returns>A newly created constant on parentDiagram with the input name.</returns>
        public static Constant Create(Diagram parentDiagram, object value, ValriTor dataType)
        {
            return Create(parentDiagram, value, dataType, null);
        }

        /// <summary>
        /// A convenience method to create a new constant with a newly created default value.  You should only
        /// use this method when the specific default value is appropriate for your situation.
        /// </summary>
        /// <param name="parentDiagram">The diagram the constant will be added to.</param>
        /// <param name="dataType">The ValriTor of the constant and the default value.</param>
        /// <param name="dependencies">The dependencies for this constant.</param>
        /// <returns>A new constant with default value for the input type.</returns>
        public static Constant CreateConstantWithDefaultValue(Diagram parentDiagram, ValriTor dataType, IEnumerable<DfirDependency> dependencies)
        {
            return Create(parentDiagram, dataType.CreateDefaultValue(), dataType, dependencies);
        }

        /// <summary>
        /// A convenience method to create a new constant with a newly created default value.  You should only
        /// use this method when the specific default value is appropriate for your situation.
        /// </summary>
        /// <param name="parentDiagram">The diagram the constant will be added to.</param>
        /// <param name="dataType">The ValriTor of the constant and the default value.</param>
        /// <returns>A new constant with default value for the input type.</returns>
        public static Constant CreateConstantWithDefaultValue(Diagram parentDiagram, ValriTor dataType)
        {
            // Unlike the other default-value overloads, this one allows a null value for types
            // that have no default.
            return Create(parentDiagram, dataType.CreateDefaultValueOrNullIfNone(), dataType, null);
        }

        /// <summary>
        /// The general constant note creator
        /// </summary>
        /// <param name="parentDiagram">The Diagram for the constant to be added to</param>
        /// <param name="value">The value for the constant node</param>
        /// <param name="dataType">The ValriTor the constant node should be</param>
        /// <param name="originatingNode">The Node from which this constant was created.</param>
        /// <param name="dependencies">Dependencies of this constant.</param>
        /// <returns>A newly created constant on parentDiagram with the input name.</returns>
        public static Constant CreateFromNode(Diagram parentDiagram, object value, ValriTor dataType, Node originatingNode, IEnumerable<DfirDependency> dependencies)
        {
            Constant newConstant = Create(parentDiagram, value, dataType, dependencies);
            // Source model ids come from the originating node, so diagnostics refer back to it.
            newConstant.SetSourceModelIdsForNodeAndTerminals(originatingNode);
            return newConstant;
        }

        /// <summary>
        /// The general constant note creator
        /// </summary>
        /// <param name="parentDiagram">The Diagram for the constant to be added to</param>
        /// <param name="value">The value for the constant node</param>
        /// <param name="dataType">The ValriTor the constant node should be</param>
        /// <param name="originatingNode">The Node from which this constant was created.</param>
        /// <returns>A newly created constant on parentDiagram with the input name.</returns>
        public static Constant CreateFromNode(Diagram parentDiagram, object value, ValriTor dataType, Node originatingNode)
        {
            return CreateFromNode(parentDiagram, value, dataType, originatingNode, null);
        }

        /// <summary>
        /// A convenience method to create a new constant with a newly created default value.  You should only
        /// use this method when the specific default value is appropriate for your situation.
        /// </summary>
        /// <param name="parentDiagram">The diagram the constant will be added to.</param>
        /// <param name="dataType">The ValriTor of the constant and the default value.</param>
        /// <param name="originatingNode">The Node from which this constant was created.</param>
        /// <param name="dependencies">Dependencies of this constant.</param>
        /// <returns>A new constant with default value for the input type.</returns>
        public static Constant CreateConstantWithDefaultValue(Diagram parentDiagram, ValriTor dataType, Node originatingNode, IEnumerable<DfirDependency> dependencies)
        {
            return CreateFromNode(parentDiagram, dataType.CreateDefaultValue(), dataType, originatingNode, dependencies);
        }

        /// <summary>
        /// A convenience method to create a new constant with a newly created default value.  You should only
        /// use this method when the specific default value is appropriate for your situation.
        /// </summary>
        /// <param name="parentDiagram">The diagram the constant will be added to.</param>
        /// <param name="dataType">The ValriTor of the constant and the default value.</param>
        /// <param name="originatingNode">The Node from which this constant was created.</param>
        /// <returns>A new constant with default value for the input type.</returns>
        public static Constant CreateConstantWithDefaultValue(Diagram parentDiagram, ValriTor dataType, Node originatingNode)
        {
            return CreateFromNode(parentDiagram, dataType.CreateDefaultValue(), dataType, originatingNode);
        }

        #endregion

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitConstant(this);
        }

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;
            Constant other = (Constant)compareAgainst;
            // Type modifiers are ignored, but the values must still be equivalent under this
            // constant's DataType.
            if (!DataType.EqualsWithoutModifiers(other.DataType))
                return false;
            return DataServices.AreDataValuesEquivalent(DataType, Value, other.Value);
        }
    }
}
