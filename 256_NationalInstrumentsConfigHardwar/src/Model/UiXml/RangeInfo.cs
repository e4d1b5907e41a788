using System;
using System.Linq;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// RangeInfo describes the range of a <see cref="PropertyDefinition"/> or <see cref="ArgDefinition"/>, namely the known valid
    /// values. If a property has no RangeInfo, then no range restrictions are known.
    /// </summary>
    public abstract class RangeInfo
    {
        /// <summary>
        /// Gets a boolean indicating if this range info is discrete. If it's not discrete, it's continuous.
        /// </summary>
        public abstract bool IsDiscrete { get; }

        /// <summary>
        /// Accept a supplied visitor.
        /// </summary>
        /// <typeparam name="RetType">The visitor's return type.</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>The value returned by the visit call.</returns>
        public abstract RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor);
    }
    
    /// <summary>
    /// A RangeInfo specification for information stored as a just-a-bunch-of-attributes attribute list; e.g., numReservedChannels,
    /// reservedChannel_0, reservedChannel_1...)
    /// </summary>
    public class AttributeListRangeInfo : RangeInfo
    {
        /// <summary>
        /// Gets a boolean indicating if this range info is discrete. If it's not discrete, it's continuous.
        /// </summary>
        public override bool IsDiscrete
        {
            // An attribute list is always discrete. Its valid values are the listed attributes,
            // counted by the Count tag.
            get { return true; }
        }

        /// <summary>
        /// Gets and sets the type of the attribute-list element.
        /// </summary>
        public AttributeTag SysAttr { get; set; }
        
        /// <summary>
        /// Gets and sets the tag that identifies the number of attributes in the list
        /// </summary>
        public AttributeTag Count { get; set; }

        /// <summary>
        /// Accept a supplied visitor.
        /// </summary>
        /// <typeparam name="RetType">The visitor's return type.</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>The value returned by the visit call.</returns>
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // Each subclass routes to its own visitor case, so the visitor handles every concrete
            // range kind.
            return visitor.OnAttributeListRangeInfoCase(this);
        }
    }

    /// <summary>
    /// A Binding is a glorified property that knows how how to map data from an object in one tree into a property in our tree.
    /// </summary>
    internal class Binding
    {
        /// <summary>
        /// Gets and sets the name of the item type to bind to. This is used to identify which item should be bound to in the case
        /// that there are two property bound at once.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Gets and sets the source of the data for this binding
        /// </summary>
        public string SysExpert { get; set; }

        /// <summary>
        /// Gets and sets the filter for this binding
        /// </summary>
        public LogicElement Filter { get; set; }
    }

    /// <summary>
    /// A RangeInfo specification for a bitset with known bit labels.
    /// </summary>
    public class BitsetRangeInfo : RangeInfo
    {
        /// <summary>
        /// Gets a boolean indicating if this range info is discrete. If it's not discrete, it's continuous.
        /// </summary>
        public override bool IsDiscrete
        {
            // A bitset is always discrete. Each property stands for one bit, at Index, of the
            // SysAttr value.
            get { return true; }
        }

        /// <summary>
        /// Gets and sets the type of the attribute-list element.
        /// </summary>
        public AttributeTag SysAttr { get; set; }

        /// <summary>
        /// Gets and sets the index of the bit represented by this property
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Accept a supplied visitor.
        /// </summary>
        /// <typeparam name="RetType">The visitor's return type.</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>The value returned by the visit call.</returns>
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // This routes to the bitset case of the visitor.
            return visitor.OnBitsetRangeInfoCase(this);
        }
    }

    /// <summary>
    /// Base class for a command's action.
    /// </summary>
    public abstract class CommandAction
    {
    }
}
