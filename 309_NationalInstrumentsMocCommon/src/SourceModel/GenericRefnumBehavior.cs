/*
 * Provides a literal behavior that is persisted as a GenericRefnumBehavior element in the
 * MocCommon namespace. Instances are built through the XML parser factory, because the constructor
 * is protected. The behavior reports a fixed facade text and a minimum size of 40 by 15.
 */
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A generic behavior for a refnum.
    /// </summary>
    public class GenericRefnumBehavior : LiteralBehavior, ILiteralBehavior, IModelFacade
    { 
        /// <summary>
        /// The same name is shared by XmlElementName and the parser factory attribute, so saved and
        /// loaded elements match.
        /// </summary>
        private const string ElementName = "GenericRefnumBehavior";
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/MocCommon");
        /// <summary>
        /// Parser factory method
        /// </summary>
        /// <param name="elementCreateInfo">Parser creation info</param>
        /// <returns>new parsed object</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static GenericRefnumBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            // The object is constructed empty and only becomes usable after Initialize has applied
            // the parse information.
            var constant = new GenericRefnumBehavior();
            constant.Initialize(elementCreateInfo);
            // Returns the initialized instance to the parser.
            return constant;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        protected GenericRefnumBehavior()
        {
        }
        /// <inheritdoc/>
        public override string Facade => "Not A Refnum Constant";
        /// <inheritdoc/>
        public override SMSize MinimumSize => new(40, 15);
    }
}
