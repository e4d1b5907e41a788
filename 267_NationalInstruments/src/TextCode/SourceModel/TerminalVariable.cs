using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Resources;
using System.Xml.Linq;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// SourceModel element that shows variables in TextCodeNode. These variables come from
    /// SourceModel parameters and they appear at the top of the node.
    /// </summary>
    public class TerminalVariable : Variable, IEnsureOwnView
    {
        /// <summary>
        /// The variable name category
        /// </summary>
        public const string VariableNameErrorCategory = "VariableNameError";

        /// <summary>
        /// The element name and its namespace literal also appear in the factory attribute and in
        /// ParsableNamespaceVersionCompatibility. All three must match for saved files to parse
        /// back into this type.
        /// </summary>
        private const string VariableName = "Variable";

        /// <summary>
        /// Also serves as the default value for BoundsPropertySymbol, so Init bounds and the
        /// property default stay identical.
        /// </summary>
        private static readonly SMRect _defaultBounds = new SMRect(0, 0, VariableWidth, VariableHeight);

        private bool _isTypeFixed = false;

        /// <summary>Factory method for creating instances during parsing.</summary>
        /// <param name="createInfo">Element create information.</param>
        /// <returns>A new TerminalVariable</returns>
        [XmlParserFactoryMethodAttribute(VariableName, "http://www.ni.com/TextCode.Editor")]
        public static TerminalVariable CreateTerminalVariable(IElementCreateInfo createInfo)
        {
            var newVariable = new TerminalVariable();
            newVariable.Init(createInfo);
            return newVariable;
        }

        /// <summary>
        /// Gets the name of the XML element used to persist this variable.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(VariableName, "http://www.ni.com/TextCode.Editor");
            }
        }

        /// <summary>
        /// Gets the namespaces and versions that can be parsed for this variable.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }

                // Adds version zero of the editor namespace on top of whatever the base class can
                // already parse.
                yield return new ParsableNamespaceVersionCompatibility(
                    "http://www.ni.com/TextCode.Editor",
                    NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalVariable"/> class.
        /// </summary>
        protected TerminalVariable()
        {
        }

        /// <summary>
        /// Initializes the newly created element. This is often called from a factory
        /// method.
        /// </summary>
        /// <param name="info">Initialize information for this element.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            Bounds = _defaultBounds;
            // A new terminal is Void and has no direction until it is configured.
            DataType = PFTypes.Void;
            Direction = Direction.Unknown;
        }

        /// <summary>
        /// Ensures the bounds of this element are recomputed.
        /// </summary>
        /// <param name="hints"> Hints for computing the bounds 
        /// of this element</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // An empty difference gives no old-versus-new constraint area, so only the guide's own
            // bounds apply.
            EnsureViewDirectional(hints, new RectDifference());
        }

        /// <summary>
        /// Called when the <see cref="Element.Owner"/> has been changed within a transaction.
        /// </summary>
        /// <param name="oldOwner">The old owner.</param>
        /// <remarks>
        /// Honestly we should not be editing text in this method or taking indirect dependencies
        /// on the model, because we already have the transaction manager lock taken out and we
        /// expect to be able to come back and query it immediately in the same read-
        /// uncommitted transaction to see the results of this change
        /// </remarks>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            if (TextCodeNode != null)
            {
                //We have to at least SET the terminal identifier to something when we are being created,
                //but we don't want every transaction to go after the identifier again.
                if ((oldOwner == null && String.IsNullOrEmpty(TerminalIdentifier)) ||
                    oldOwner != null)
                {
                    TerminalIdentifier = TextCodeNode.NextTerminalIdentifier;
                }
            }
        }

        /// <summary>
        /// Indicates whether the decoration can be cleared from the element.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        public override bool MustStayVisible()
        {
            return true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the type is fixed, which means that this terminal will never automatically update its type
        /// to match the connection.
        /// </summary>
        /// <value>
        /// <c>true</c> if the type is fixed; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsTypeFixed
        {
            get
            {
                return _isTypeFixed;
            }

            set
            {
                // Enlisting only on an actual change keeps undo free of no-op entries. The undo
                // lambda writes the field directly, so restoring a value does not enlist again.
                if (_isTypeFixed != value)
                {
                    var oldValue = _isTypeFixed;
                    _isTypeFixed = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "IsTypeFixed",
                        oldValue,
                        _isTypeFixed,
                        (f, _) => { _isTypeFixed = f; },
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets a flag indicating whether this terminal should handle all its bound adjustments itself,
        /// or whether we should do a standard bring-it-back-in-bounds operation.
        /// </summary>
        /// <value>
        /// <c>False</c> if we should do our own thing; <c>true</c> if we can do the canned thing.
        /// </value>
        public virtual bool HandlesOwnBoundsChanges => true;

        /// <summary>
        /// Ensures the bounds of this element are recomputed in given direction. Any part of the new
        /// bounds that exceeds the <paramref name="oldMinusNew"/> difference will be clipped to the
        /// inside of the outer rect.
        /// </summary>
        /// <param name="hints">Hints for computing the bounds of this element</param>
        /// <param name="oldMinusNew">Optional argument representing the old rect minus the new rect to use
        /// as a constraint area for calculating the new bounds.</param>
        public virtual void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldMinusNew)
        {
            // Requires TextCodeNode to be non-null. Unlike OnOwnerChangedFromNewTransaction, there
            // is no check here.
            RectangleBorderNodeGuide guide = TextCodeNode.GetGuide(this);
            // Only Input docks left; Output and Unspecified both dock right.
            BorderNodeDocking docking = (Direction == Direction.Input)
                ? BorderNodeDocking.Left
                : BorderNodeDocking.Right;
            BorderNodeGeometry geometry =
                guide.ConstrainBounds(
                    new BorderNodeGeometry(Bounds, docking),
                    oldMinusNew);

            Bounds = geometry.Bounds;
        }

        /// <summary>Property symbol for the Bounds element property.</summary>
        /// <value>The Bounds property symbol.</value>
        public static readonly PropertySymbol BoundsPropertySymbol =
            ExposeStaticProperty<TerminalVariable>(
                "Bounds",
                v => v.Bounds,
                (v, b) => v.Bounds = (SMRect)b,
                PropertySerializers.SMRectSerializer,
                _defaultBounds);

        /// <summary>Property symbol for the Name element property.</summary>
        /// <value>The Name property symbol.</value>
        public static readonly PropertySymbol NamePropertySymbol =
            ExposeStaticProperty<TerminalVariable>(
                "Name",
                v => v.Name,
                (v, n) => v.Name = (string)n,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// A property symbol for the value of the <see cref="IsTypeFixed"/> property.
        /// </summary>
        /// <value> The property symbol for the value of the <see cref="IsTypeFixed"/> property. </value>
        public static readonly PropertySymbol IsTypeFixedPropertySymbol =
            ExposeStaticProperty<TerminalVariable>(
                "IsTypeFixed",
                v => v.IsTypeFixed,
                (v, f) => v.IsTypeFixed = (bool)f,
                PropertySerializers.BooleanSerializer,
                false);
    }
}
