using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This type represents a BooleanBehavior.
    /// </summary>
    public class BooleanBehavior : LiteralBehavior, IBooleanBehavior
    {
        private const String ElementName = "BooleanBehavior";

        /// <summary>
        /// Gets the Xml name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Create element from a serialized format.
        /// </summary>
        /// <param name="elementCreateInfo">Element data.</param>
        /// <returns>element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by MOC.")]
        public static BooleanBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var behavior = new BooleanBehavior();
            behavior.Initialize(elementCreateInfo);
            return behavior;
        }

        /// <summary>
        /// Initializes a new instance of the BooleanBehavior class.
        /// </summary>
        protected BooleanBehavior()
        {
        }

        /// <inheritdoc />
        public override string Facade => @"Boolean";

        /// <summary>
        /// Returns the size of the LiteralSize SMSize
        /// </summary>
        internal SMSize LiteralSize
        {
            // Fixed display size of a Boolean literal, 25 wide and 15 high.
            get { return new SMSize(25, 15); }
        }

        /// <summary>
        /// Boolean literal should update the datatype every time the facade is set so that the facades default to the right datatype when
        /// saving between sessions.
        /// </summary>
        public override bool ShouldSetDataFromDataType { get { return true; } }
    }
}
