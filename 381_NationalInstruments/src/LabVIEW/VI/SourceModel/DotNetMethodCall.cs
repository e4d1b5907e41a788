/*
 * Models a diagram node that calls a .NET method, storing the declaring class name, the method
 * signature and the class type through three exposed properties. Setting CallTarget first calls
 * OnSelectedMethodChanged, which lays out the terminals for the new signature, types the instance
 * terminals from DotNetClassType and stores the parameter-to-terminal map. The setter then assigns
 * the field and enlists the change in the current transaction. SetOwnedDataType and
 * GetOwnedDataType pick a property by its symbol name and reach the same state. The terminal
 * accessors find terminals by identifier or by position, so they rely on the order the layout
 * produces.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    [PartMetadata(nameof(CodeReadiness), CodeReadiness.Release)]
    public class DotNetMethodCall : Node, IDataTypeReferenceOwner
    {
        private const string ElementName = "DotNetMethodCall";
        public static readonly PropertySymbol AssemblyClassNamePropertySymbol =
              Element.ExposeStaticProperty<DotNetMethodCall>(nameof(AssemblyClassName),
                n => n.AssemblyClassName,
                (n, value) => n.AssemblyClassName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// The getter reports Unknown when there is no call target. The setter ignores an Unknown
        /// value, so CallTarget stays as it is. Any other value builds a new target, and assigning
        /// it relays out the terminals.
        /// </summary>
        public static readonly PropertySymbol MethodTypePropertySymbol =
          Element.ExposeStaticProperty<DotNetMethodCall>(nameof(DotNetMethodType),
            n => (object)n.CallTarget?.Signature ?? PFTypes.Unknown,
            (n, value) => { if (!((ValriTor)value).IsUnknown()) n.CallTarget = new DotNetMethodCallTarget((ValriTor)value); },
            PropertySerializers.DataTypeSerializer,
            PFTypes.Unknown);

        public static readonly PropertySymbol DotNetClassTypePropertySymbol =
        Element.ExposeStaticProperty<DotNetMethodCall>(nameof(DotNetClassType),
        n => (object)n.DotNetClassType,
        (n, value) => n.DotNetClassType = (ValriTor)value,
        PropertySerializers.DataTypeSerializer,
        PFTypes.Unknown);

        #region Properties and Members

        DotNetMethodCallTarget _callTarget;
        NationalInstruments.SourceModel.OwnerComponentCollection _component;
        string _assemblyClassName;
        ValriTor _dotNetClassType;

        public string AssemblyClassName
        {
            get { return _assemblyClassName; }
            set
            {
                // An equal value returns early, so assigning the same value enlists no transaction
                // item. The enlisted setter writes the field directly and skips this check.
                if (value != _assemblyClassName)
                {
                    var oldValue = _assemblyClassName;
                    _assemblyClassName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AssemblyClassName), oldValue, value,
                        (v, r) => _assemblyClassName = v, TransactionHints.Semantic);
                }
            }
        }

        public ValriTor DotNetClassType
        {
            get { return _dotNetClassType; }
            set
            {
                if (value != _dotNetClassType)
                {
                    var oldValue = _dotNetClassType;
                    // The enlist call comes before the assignment here but after it in
                    // AssemblyClassName. Both calls pass the old and new values explicitly, so the
                    // values they record are the same either way.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DotNetClassType), oldValue, value,
                        (v, r) => _dotNetClassType = v, TransactionHints.Semantic);
                    _dotNetClassType = value;
                }
            }
        }

        #endregion

        #region Constructor / CreateInstance

        /// <summary>
        /// This is the constructor used by the Create factory method
        /// </summary>
        DotNetMethodCall()
        {
            Width = 40;
            Height = 40;
        }

        [XmlParserFactoryMethod(ElementName, "http://lvvi.example/LabVIEW.VI")]
        public static DotNetMethodCall Create(IElementCreateInfo elementCreateInfo)
        {
            DotNetMethodCall element = new DotNetMethodCall();
            element.Init(elementCreateInfo);
            return element;
        }

        #endregion

        #region Init

        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // A new node starts with Void rather than null. OnSelectedMethodChanged then gives the
            // instance terminals the Void type until a real class type is set.
            DotNetClassType = PFTypes.Void;
        }

        public override IEnumerable<Element> Components
        {
            // The collection is created on first access and reused after that.
            get { return _component ?? (_component = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// These accessors return null when no terminal carries the identifier.
        /// </summary>
        public NodeTerminal InstanceInTerminal => NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "reference in");

        public NodeTerminal InstanceOutTerminal => NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "reference out");

        public NodeTerminal ErrorInTerminal => NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "#ei");

        public NodeTerminal ErrorOutTerminal => NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "#e0");
        #endregion

        public ValriTor DotNetMethodType
        {
            get
            {
                return CallTarget == null ? PFTypes.Unknown : CallTarget.Signature;
            }
        }

        public DotNetMethodCallTarget CallTarget
        {
            get
            {
                return _callTarget;
            }
            set
            {
                // OnSelectedMethodChanged runs before the field is assigned, so during layout
                // CallTarget and DotNetMethodType still reflect the old target. The layout works
                // only from the target passed in.
                if (_callTarget != value)
                {
                    var oldValue = _callTarget;
                    OnSelectedMethodChanged(value);
                    _callTarget = value;
                    // The enlisted setter restores only the field. It does not rerun
                    // OnSelectedMethodChanged, so the terminals are not laid out again.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(CallTarget), oldValue, _callTarget, (NationalInstruments.SourceModel.PropertySetter<DotNetMethodCallTarget>)((x, _) => _callTarget = x), TransactionHints.Semantic);
                }
            }
        }

        public bool HasReturnValueTerminal => !DotNetMethodType.GetReturnType().IsVoid();
        /// <summary>
        /// The return terminal is taken to be the last node terminal. When the signature's return
        /// type is void, this yields null.
        /// </summary>
        public NodeTerminal ReturnValueTerminal => HasReturnValueTerminal ? NodeTerminals.Last<NodeTerminal>() : default(NodeTerminal);

        /// <summary>
        /// This skips the leading terminals: two for a static method and four for an instance
        /// method. That count assumes the layout places the error terminals and, for instance
        /// methods, the two reference terminals first. The sequence also includes the return
        /// terminal when there is one.
        /// </summary>
        public IEnumerable<NodeTerminal> ParameterTerminals => NodeTerminals.Skip(DotNetMethodType.GetIsStatic() ? 2 : 4);
        public Dictionary<ValriTor, IEnumerable<NodeTerminal>> ParameterToTerminalMap { get; private set; }

        public override XName XmlElementName => XName.Get(ElementName, "http://lvvi.example/LabVIEW.VI");

        /// <summary>
        /// The width grows to the rightmost hotspot X and never shrinks here. The height becomes 10
        /// below the lowest hotspot whenever any hotspot lies below 0. For example, hotspots at Y
        /// 10 and 35 give a Height of 45.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            float lowestY = 0;
            foreach (var terminal in Terminals)
            {
                Width = Math.Max(Width, terminal.Hotspot.X);
                lowestY = Math.Max(lowestY, terminal.Hotspot.Y);
            }
            if (lowestY > 0)
            {
                Height = lowestY + 10;
            }
        }

        protected override IDocumentation CreateDocumentation()
        {
            return new DotNetMethodCallDocumentation(this);
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation { Name = terminal.TerminalIdentifier, Description = GetTerminalDescription(terminal) };
        }


        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A virtual-instrument visitor gets the base visit before or after
            // VisitDotNetMethodCall, depending on its BaseCalling setting. Any other visitor gets
            // only the base visit.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.CallBeforeSubclassVisit)
                    base.AcceptVisitor(visitor);
                viVisitor.VisitDotNetMethodCall(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.CallAfterSubclassVisit)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// newTarget must not be null, because its Signature is read both by the layout and by the
        /// static check below.
        /// </summary>
        public void OnSelectedMethodChanged(DotNetMethodCallTarget newTarget)
        {
            var layout = new MethodCallTerminalLayout(this, newTarget);
            layout.HasErrorTerminals = true;

            // The layout builds the terminals for the new signature, including error terminals
            // because HasErrorTerminals is set. The instance terminals are looked up only after
            // this call.
            layout.LayoutMethodCall(MethodCallSignatureChangeReason.Initializing);

            if (!newTarget.Signature.GetIsStatic())
            {
                NodeTerminal instanceInTerminal = InstanceInTerminal;
                NodeTerminal instanceOutTerminal = InstanceOutTerminal;
                Log.AssertIsNotNull(4199350120, instanceInTerminal, "Instance In terminal should have been created by layout method call for instance .NET methods");
                Log.AssertIsNotNull(1127920064, instanceOutTerminal, "Instance Out terminal should have been created by layout method call for instance .NET methods");
                // An unset or Unknown class type falls back to Void, so the instance terminals
                // always end up with a concrete type.
                if (!_dotNetClassType.IsUnset() && !_dotNetClassType.IsUnknown())
                {
                    instanceInTerminal.DataType = _dotNetClassType;
                    instanceOutTerminal.DataType = _dotNetClassType;
                }
                else
                {
                    instanceInTerminal.DataType = PFTypes.Void;
                    instanceOutTerminal.DataType = PFTypes.Void;
                }
            }

            // The map is replaced on every call. It stays null until the first target is set.
            ParameterToTerminalMap = layout.ParameterTerminalMapping;
        }


        /// <summary>
        /// When a target already exists, its Signature is changed in place, bypassing the
        /// CallTarget setter, so no relayout or transaction item comes from that path. Only when
        /// CallTarget is null does a new target get created, which triggers the layout.
        /// </summary>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // When the method call's target is chosen, we need to update the .NET method type
            if (symbol.Name.Equals("DotNetMethodType"))
            {
                if (CallTarget != null)
                {
                    CallTarget.Signature = dataType;
                }
                else
                {
                    CallTarget = new DotNetMethodCallTarget(dataType);
                }
            }

            if (symbol.Name.Equals("DotNetClassType"))
                DotNetClassType = dataType;
        }
        /// <summary>
        /// Any symbol name other than the two handled here gets Unknown.
        /// </summary>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            if (symbol.Name.Equals("DotNetMethodType"))
            {
                return CallTarget == null ? PFTypes.Unknown : CallTarget.Signature;
            }

            if (symbol.Name.Equals("DotNetClassType"))
                return DotNetClassType;
            return PFTypes.Unknown;
        }
    }
}
