/*
 * Models a data tunnel on a loop's border. It has one outer terminal (o0) and one inner terminal
 * (i0), plus an extra Boolean inner "condition" terminal while it is conditional. Its indexing
 * behaviour is held in a single TunnelModeType; AutoIndex, Concatenating and LastValue are boolean
 * views of that value. Each real change to the mode or the conditional flag is enlisted with the
 * transaction recruiter, using a callback that writes the field directly. Turning the conditional
 * flag on or off adds or deletes the condition terminal, then re-docks and refreshes the view.
 * ConvertToShiftRegister replaces the tunnel with a shift register, and static property symbols
 * expose the settings for serialization.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.VI.SourceModel
{
public class LoopTunnel : SimpleTunnel
{
    const string ElementName = "LoopTunnel"; // NOT LocalizationHelpers.NotLocalized since this is Xml only stuff

    public override XName XmlElementName
    {
        get
        {
            return XName.Get(ElementName, XmlNamespaces.WiringDiagramNamespaceString);
        }
    }
    
    [XmlParserFactoryMethod(ElementName, XmlNamespaces.WiringDiagramNamespaceString)]
    public static LoopTunnel Create(IElementCreateInfo elementCreateInfo)
    {
        LoopTunnel loopTunnel = new LoopTunnel();
        loopTunnel.Init(elementCreateInfo);
        return loopTunnel;
    }
    
    public enum TunnelModeType
    {
        Auto = 0,
        Concatenate = 1,
        LastValue = 2
    }
 
    /// <summary>
    /// LastValue is the starting mode, matching the default declared by TunnelModePropertySymbol
    /// and the false default of AutoIndexPropertySymbol.
    /// </summary>
    private TunnelModeType _tunnelMode = TunnelModeType.LastValue;
    /// <summary>
    /// The flag starts false, matching the false default of both IsConditional property symbols. At
    /// that point no condition terminal exists.
    /// </summary>
    private bool _isConditional = false;

    public LoopTunnel()
    {
        // The identifiers are fixed, non-localized strings, because persisted references rely on
        // them.
        OuterTerminal.TerminalIdentifier = LocalizationHelpers.NotLocalized("o0");
        InnerTerminal.TerminalIdentifier = LocalizationHelpers.NotLocalized("i0");
    }

    public Loop Loop
    {
        // The cast throws InvalidCastException if the structure is not a Loop. A null structure
        // gives null.
        get { return (Loop)Structure; }
    }
        
    public TunnelModeType TunnelMode
    {
        get { return _tunnelMode; }
        set
        {
            // Setting the current value is a no-op and adds no transaction item.
            if (_tunnelMode != value)
            {
                TunnelModeType oldValue = _tunnelMode;

                _tunnelMode = value;
                
                TransactionRecruiter.EnlistPropertyItem<TunnelModeType>(
                    this,
                    "TunnelMode",
                    oldValue,
                    _tunnelMode,
                    (TunnelModeType y, TransactionItemCallbackReason _) =>
                    {
                        // The callback writes the field directly rather than calling the setter,
                        // so reapplying a value enlists nothing new.
                        _tunnelMode = y;
                    },
                    TransactionHints.Semantic);
            }
        }
    }

    public bool AutoIndex
    {
        get 
        {    
            return _tunnelMode == TunnelModeType.Auto;
        }
        set
        {
            // Clearing AutoIndex always selects LastValue, even when the tunnel was concatenating,
            // because false is mapped to LastValue.
            if (value)
                TunnelMode = TunnelModeType.Auto;
            else
                TunnelMode = TunnelModeType.LastValue;
        }
    }

    public bool Concatenating
    {
        get 
        {
            return _tunnelMode == TunnelModeType.Concatenate;
        }
        set
        {
            // Assigning false does nothing, so the mode can only be left by selecting another
            // mode.
            if (value)
                TunnelMode = TunnelModeType.Concatenate;
        }
    }

    public bool LastValue
    {
        get 
        {
            return _tunnelMode == TunnelModeType.LastValue;
        }
        set
        {
            if (value)
                TunnelMode = TunnelModeType.LastValue;
        }
    }
        
    public bool IsConditional
    {
        get
        {
            return _isConditional;
        }
        set
        {
            // The terminal is added or removed only when the flag actually flips, so repeated sets
            // cannot add a second condition terminal or delete a data terminal.
            if (UpdateIsConditional(value))
            {
                if (value)
                {
                    ConvertNonConditionaltoConditionalTunnel();
                }
                else
                {
                    ConvertConditionaltoNonConditionalTunnel();
                }
                // Re-docks and refreshes the view with ChangeWidth, because the inner terminal
                // count has just changed.
                EnsureDocking();
                EnsureView(EnsureViewHints.ChangeWidth);
            }
        }
    }

    /// <summary>
    /// Flips the flag and enlists the old and new values, returning true only on a change. It never
    /// touches terminals; that is why the linked-context property symbol uses it directly.
    /// </summary>
    private bool UpdateIsConditional(bool value)
    {
        if (_isConditional != value)
        {
            _isConditional = !_isConditional;
            TransactionRecruiter.EnlistPropertyItem<bool>(
                this,
                "IsConditional",
                !_isConditional,
                _isConditional,
                (bool y, TransactionItemCallbackReason _) =>
                {
                    _isConditional = y;
                },
                TransactionHints.Semantic);
            return true;
        }
        return false;
    }

    /// <summary>
    /// A terminal with the AssociatedAlias role is registered with the nested diagram, and one with
    /// the ParentAlias role with the loop itself. Nothing is registered while the tunnel has no
    /// Loop.
    /// </summary>
    protected override void OnComponentInserted(Element component)
    {
        base.OnComponentInserted(component);
        BorderNodeTerminal terminal = component as BorderNodeTerminal;
        if (terminal != null && Loop != null)
        {
            if (terminal.Role == BorderNodeTerminalRole.AssociatedAlias)
            {
                Loop.NestedDiagram.AddTerminalAlias(terminal);
            }
            else if (terminal.Role == BorderNodeTerminalRole.ParentAlias)
            {
                Loop.AddTerminalAlias(terminal);
            }
        }
    }

    public virtual bool CanSetAutoIndex
    {   
        get
        {
            // Auto-indexing is allowed for an array on the outer side, or for any output tunnel.
            return this.PrimaryOuterTerminal.DataType.IsArray() || PrimaryOuterTerminal.Direction == Direction.Output;
        }
    }

    public virtual bool CanSetConcatenating
    {   
        get
        {
            return this.PrimaryOuterTerminal.Direction == Direction.Output;
        }
    }

    public virtual bool CanSetLastValue
    {   
        get
        {
            return this.PrimaryOuterTerminal.Direction == Direction.Output;
        }
    }

    public virtual bool CanChangeToShiftRegister
    {
        get
        {
            // Always true here, so ConvertToShiftRegister never returns early unless a subclass
            // overrides this.
            return true;
        }
    }

    public virtual bool CanToggleConditionalTunnel
    {
        get
        {
            return this.PrimaryOuterTerminal.Direction == Direction.Output;
        }
    }

    public override bool CheckModel(ValidationContext context)
    {
        context.Assert(Multiplicity == BorderNodeMultiplicity.One, "invalid multiplicity");
        // Because && binds tighter than ||, this passes with one outer terminal and one or two
        // inner terminals (the second being the condition), or with exactly two sibling terminals.
        context.Assert((Enumerable.Count<NationalInstruments.SourceModel.BorderNodeTerminal>(base.OuterTerminals) == 1) && 
                    ((Enumerable.Count<NationalInstruments.SourceModel.BorderNodeTerminal>(base.InnerTerminals) == 1) || 
                     (Enumerable.Count<NationalInstruments.SourceModel.BorderNodeTerminal>(base.InnerTerminals) == 2)) || 
                     (Enumerable.Count<NationalInstruments.SourceModel.BorderNodeTerminal>(base.SiblingTerminals) == 2), 
                     "invalid terminal count");

        return base.CheckModel(context);
    }
    
    public override void AcceptVisitor(IElementVisitor visitor)
    {
        IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
        if (virtualInstrumentVisitor != null)
        {
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.ThisMethodCallsBase)
            {
                base.AcceptVisitor(visitor);
            }
            virtualInstrumentVisitor.VisitLoopTunnel(this);
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BaseCallsThisMethod)
            {
                base.AcceptVisitor(visitor);
            }
        }
        else
        {
            base.AcceptVisitor(visitor);
        }
    }

    public override void TransferProperties(BorderNode replacementNode)
    {
        LoopTunnel lt = replacementNode as LoopTunnel;
        if (lt != null)
        {
            // The mode and conditional flag are copied before the base transfer. Setting
            // IsConditional on the replacement creates its own condition terminal through that
            // setter.
            lt.TunnelMode = TunnelMode;
            lt.IsConditional = IsConditional;
        }
        base.TransferProperties(replacementNode);
    }

    public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        EnsureViewWork(hints, oldBoundsMinusNewBounds);
    }

    public override void EnsureView(EnsureViewHints hints)
    {
        EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
    }

    private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        // Terminals are arranged before the base directional layout runs, so that layout sees the
        // final terminal positions.
        ArrangeTerminals();
        base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
    }

    public Tunnel ConvertToShiftRegister(bool createMatching)
    {
        if (!CanChangeToShiftRegister)
        {
            return this;
        }
        // Creates a shift register pair, aligns both halves to this tunnel's Top, docks them and
        // ensures their terminals. The half that replaces this tunnel is then chosen by direction.
        RightShiftRegister shift = Loop.MakeShiftRegisters();
        Tunnel leftShiftRegister = shift.LeftShiftRegister;
        Tunnel rightShiftRegister = shift;
        leftShiftRegister.Top = Top;
        shift.Top = Top;
        shift.EnsureDocking();
        (leftShiftRegister as LeftShiftRegister).EnsureTerminals();
        (rightShiftRegister as RightShiftRegister).EnsureTerminals();
        // For an output tunnel the roles swap: the right register replaces the tunnel and the left
        // one becomes the partner. From here on, leftShiftRegister means "the replacement".
        if (PrimaryOuterTerminal.Direction == Direction.Output)
        {
            leftShiftRegister = shift;
            rightShiftRegister = shift.LeftShiftRegister;
        }
        if (!createMatching)
        {
            // Without a matching partner, the other half is removed from the loop, leaving only
            // the replacement.
            Loop.RemoveChild(rightShiftRegister);
        }
        this.Replace(leftShiftRegister);
        return leftShiftRegister;
    }

    public override bool TerminalIdentifiersMatchAliasParent
    {
        get { return false; }
    }

    private void ConvertConditionaltoNonConditionalTunnel()
    {
        // This relies on the condition terminal being the last inner terminal, which is where
        // ConvertNonConditionaltoConditionalTunnel appends it.
        InnerTerminals.Last().Delete();
    }

    private void ConvertNonConditionaltoConditionalTunnel()
    {
        // Adds the inner terminal on the structure's first nested diagram, passing an empty string
        // and the non-localized "condition", then types it Boolean.
        MakeInnerTerminal(string.Empty, LocalizationHelpers.NotLocalized("condition"), this.Structure.NestedDiagrams.First()).DataType = PFTypes.Boolean;
    }

    public override SMSize DefaultSize
    {
        get
        {
            // Width is always 13. Height is 10, or 10 plus 10 rounded to the closest multiple of 5
            // when conditional, giving 20.
            float defaultLength = 10;
            float conditionalOverlap = defaultLength.ToNearestMultiple(5, NearestMultiple.Closest);
            float totalHeight = defaultLength;
            if (IsConditional)
            {
                totalHeight = conditionalOverlap + defaultLength;
            }

            return new SMSize(13, totalHeight);
        }
    }

    // Context free location for the file format
    public override string SpecificKind
    {
        get
        {
            if (Structure != null)
            {
                // For example, a structure of kind K gives "K.LoopTunnel". Without a structure,
                // the base kind is used.
                return ((Element)Structure).SpecificKind + "." + XmlElementName.LocalName;
            }
            return base.SpecificKind;
        }
    }
    /// <summary>
    /// Reads and writes through AutoIndex, so a persisted false becomes LastValue rather than
    /// leaving a Concatenate mode intact.
    /// </summary>
    public static readonly PropertySymbol AutoIndexPropertySymbol = Element.ExposeStaticProperty<LoopTunnel>("AutoIndex", 
                                                                                                                element => element.AutoIndex, 
                                                                                                                (element, value) => element.AutoIndex = (bool)value, 
                                                                                                                VIPropertySerializers.AutoIndexSerializer, false);

    /// <summary>
    /// The mode is persisted as an integer, using the enum values 0 to 2, with LastValue as the
    /// default.
    /// </summary>
    public static readonly PropertySymbol TunnelModePropertySymbol = Element.ExposeStaticProperty<LoopTunnel>("TunnelMode", 
                                                                                                                element => element.TunnelMode, 
                                                                                                                (element, value) => element.TunnelMode = (TunnelModeType)value, 
                                                                                                                PropertySerializers.IntegerSerializer, TunnelModeType.LastValue);


    /// <summary>
    /// Marked to create a dynamic value and persisted with the conditional-tunnel serializer. The
    /// setter lambda has an empty body.
    /// </summary>
    public static readonly PropertySymbol IsConditionalPropertySymbol = Element.ExposeStaticProperty<LoopTunnel>("IsConditional",
                                                                                                                    element => element.IsConditional, 
                                                                                                                    (element, value) => { }, 
                                                                                                                    VIPropertySerializers.IsConditionalSerializer, false, PropertySymbolAttributes.CreateDynamicValue);

    /// <summary>
    /// Propagates the flag across linked contexts through UpdateIsConditional. It changes only the
    /// flag and its transaction item, without adding or deleting the condition terminal.
    /// </summary>
    private static readonly PropertySymbol IsConditionalWithoutCreatingTerminalPropertySymbol = Element.ExposeStaticPropertyForLinkedContextPropagation<LoopTunnel>("IsConditionalWithoutCreatingTerminal", 
                                                                                                                            element => element.IsConditional, 
                                                                                                                            (element, value) => element.UpdateIsConditional((bool)value), 
                                                                                                                            new IsConditionalSerializer(true), false);
}
}
