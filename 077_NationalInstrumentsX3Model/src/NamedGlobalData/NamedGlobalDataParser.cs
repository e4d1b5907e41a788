/*
 * Parses an XML NamedGlobalData element into a NamedGlobalDataModel, and is registered through MEF
 * for the NamedGlobalData schema namespace. Because it is non-shared, each parse gets a new
 * instance. OnParse sets the result root only when the reader is on the NamedGlobalData element
 * and ParseNamedGlobalData returns a model. Each Datum child element becomes one NamedGlobalDatum
 * added to the model. Any other child element or node type makes the whole parse yield null.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("ParserNamespace", "http://www.ni.com/X3NamedGlobalData.xsd")]
    [Export(typeof(IModelParser))]
    public class NamedGlobalDataParser : XmlModelParser
    {
        [Import] public ICompositionHost Host { get; set; }
        protected override bool OnParse()
        {
            // The parser only succeeds when the reader is already on the root NamedGlobalData
            // element.
            if (XmlReader.NodeType == XmlNodeType.Element && XmlReader.LocalName == "NamedGlobalData")
            {
                Result.RootElement = ParseNamedGlobalData();
                if (Result.RootElement != null)
                {
                    return true;
                }
            }
            return false;
        }

        private NamedGlobalDataModel ParseNamedGlobalData()
        {
            NamedGlobalDataModel model = Host.CreateInstance<NamedGlobalDataModel>();
            // An empty root element gives a model with no data.
            if (!XmlReader.IsEmptyElement)
            {
                // If the input ends before the closing root tag, the loop exits and the data read
                // so far is returned.
                while (XmlReader.Read())
                {
                    switch (XmlReader.NodeType)
                    {
                        case XmlNodeType.Whitespace:
                            break;
                        case XmlNodeType.EndElement:
                            // Any other closing tag throws, so each Datum must be an empty
                            // element: a closing Datum tag lands here.
                            if (XmlReader.LocalName == "NamedGlobalData")
                            {
                                return model;
                            }
                            else
                            {
                                throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + "NamedGlobalData");
                            }
                        case XmlNodeType.Element:
                            switch (XmlReader.LocalName)
                            {
                                case "Datum":
                                    string name = XmlReader.GetAttribute("Name");
                                    string kindString = XmlReader.GetAttribute("Kind");
                                    NamedGlobalDatumKind kind;
                                    // Kind and Type must be enum member names or numbers; a
                                    // missing attribute fails TryParse and throws
                                    // ModelParserException.
                                    if (!Enum.TryParse(kindString, out kind))
                                    {
                                        throw new ModelParserException("Can't parse datum kind");
                                    }
                                    string typeString = XmlReader.GetAttribute("Type");
                                    X3Type type;
                                    if (!Enum.TryParse(typeString, out type))
                                    {
                                        throw new ModelParserException("Can't parse X3Type");
                                    }

                                    string value = XmlReader.GetAttribute("Value");
                                    string undeletableString = XmlReader.GetAttribute("Undeletable");
                                    bool undeletable;
                                    // The helper's success flag is not checked, so a missing or
                                    // unreadable Undeletable attribute does not stop the parse.
                                    X3Serialization.TryParseBoolean(undeletableString, out undeletable);
                                    model.AddDatum(new NamedGlobalDatum(name, kind, type, undeletable, value));
                                    break;

                                default:
                                    // An unknown child element makes the method return null, so
                                    // OnParse reports failure.
                                    return null;
                            }
                            break;
                        default:
                            // Text, comments and other non-whitespace nodes also end the parse
                            // with null.
                            return null;
                    }
                }
            }
            return model;
        }
    }
}
