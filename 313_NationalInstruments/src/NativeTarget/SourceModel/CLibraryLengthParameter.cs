using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// This class is a model to persist CLibraryLengthParameter.
    /// </summary>
    internal class CLibraryLengthParameter : CLibraryFunctionParameter
    {
        #region Member variables
        
        /// <summary>
        /// Stays null between parsing and the post-parse fixup; after construction by any other
        /// path it is an empty list.
        /// </summary>
        private List<CLibraryFunctionParameter> _parameterReferences;

        /// <summary>
        /// The xml element name for the CLibraryLengthParameter.
        /// </summary>
        private const string ElementName = "CLibraryLengthParameter";

        #endregion Member variables

        /// <summary>
        /// A soft cast, unlike OwningEntryPoint, so it yields null instead of throwing when the
        /// owner is not an entry point.
        /// </summary>
        private CLibraryEntryPoint EntryPoint => Owner as CLibraryEntryPoint;

        /// <summary>
        /// Gets the parameter references.
        /// </summary>
        public IReadOnlyList<CLibraryFunctionParameter> ParameterReferences => _parameterReferences;

        /// <summary>
        /// Return the xml element name back to the core. NativeBackEnd will use it to create xml for this node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ElementNamespace); }
        }

        /// <inheritdoc />
        public override bool ShouldCreateInputLengthParameterByDefault()
        {
            // A length parameter never gets a length parameter of its own, even though it derives
            // from CLibraryFunctionParameter.
            return false;
        }

        /// <inheritdoc />
        public override bool ShouldCreateOutputLengthParameterByDefault()
        {
            return false;
        }

        private CLibraryLengthParameter()
        {
            // Lengths are always created as 32-bit signed integers; the parser can overwrite this
            // with the saved data type afterwards.
            ParameterDatatype = NationalInstruments.DataTypes.SolvaNia.Int32;
        }

        /// <summary>
        /// The XML parser factory method for creating instances from an XElement.
        /// Used by the XmlParser when parsing an xml file containing this element.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        /// <returns>A new element instance.</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static CLibraryLengthParameter CreateLengthParameter(IElementCreateInfo elementCreateInfo)
        {
            var obj = new CLibraryLengthParameter();
            obj.Initialize(elementCreateInfo);
            return obj;
        }

        /// <summary>
        /// Adds a parameter to the list of parameters that are references to this.
        /// </summary>
        /// <param name="reference">The parameter to add.</param>
        /// <returns>Whether the parameter was added.</returns>
        public bool AddParameterReference(CLibraryFunctionParameter reference)
        {
            // A duplicate reference is rejected, so each parameter appears at most once and no
            // undo entry is recorded for it.
            if (_parameterReferences.Contains(reference))
            {
                return false;
            }
            // The index is taken before Add so that it names the position where the new item
            // lands, which undo needs.
            int index = _parameterReferences.Count;
            _parameterReferences.Add(reference);
            TransactionRecruiter.EnlistValueListItem(
                this,
                nameof(ParameterReferences),
                o => _parameterReferences,
                ListChangeType.Insert,
                null,
                reference,
                index,
                TransactionHints.Semantic);
            return true;
        }

        /// <summary>
        /// Deletes a parameter from the list of parameters that are references to this.
        /// </summary>
        /// <param name="reference">The parameter to delete.</param>
        /// <returns>Whether the parameter was deleted.</returns>
        public bool DeleteParameterReference(CLibraryFunctionParameter reference)
        {
            // The index is captured before Remove, because afterwards the item is gone and IndexOf
            // would return -1.
            int index = _parameterReferences.IndexOf(reference);
            if (!_parameterReferences.Remove(reference))
            {
                return false;
            }
            TransactionRecruiter.EnlistValueListItem(
                this,
                nameof(ParameterReferences),
                o => _parameterReferences,
                ListChangeType.Remove,
                reference,
                null,
                index,
                TransactionHints.Semantic);
            return true;
        }

        /// <summary>
        /// Clears the parameter references.
        /// </summary>
        public void ClearParameterReferences()
        {
            if (_parameterReferences.Any())
            {
                // The change is enlisted before Clear so that the transaction can still see the
                // items being removed.
                TransactionRecruiter.EnlistValueListItem(
                    this,
                    nameof(ParameterReferences),
                    o => _parameterReferences,
                    ListChangeType.Clear,
                    null,
                    null,
                    0,
                    TransactionHints.Semantic);
                _parameterReferences.Clear();
            }
        }

        /// <summary>
        /// The post parse fixup order name.
        /// </summary>
        private static readonly string _fixUpParameterReferencesPostParseFixupName = "FixUpPostParseCLibraryLengthParam";

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // When parsing, the list is left null and is rebuilt in a fixup; the references are
            // not persisted themselves.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this,
                                                           (element, services) =>
                                                           {
                                                               FixUpParameterReferences(this);
                                                           },
                                                           _fixUpParameterReferencesPostParseFixupName);
                // The rebuild must run after id references are resolved, otherwise LengthInput and
                // LengthOutput on the siblings would still be unset and no reference would match.
                info.FixupRegistrar.AddPostParseFixupOrder("IdReferenceFixup",
                                                           _fixUpParameterReferencesPostParseFixupName);
            }
            else
            {
                _parameterReferences = new List<CLibraryFunctionParameter>();
            }
        }

        /// <summary>
        /// Refreshes the parameter references.
        /// </summary>
        /// <param name="lengthParameter">The data object to refresh.</param>
        private static void FixUpParameterReferences(CLibraryLengthParameter lengthParameter)
        {
            // The rebuild only runs while the list is still null and the owner is an entry point;
            // otherwise the list stays null.
            if (lengthParameter._parameterReferences == null &&
                lengthParameter.EntryPoint != null)
            {
                List<CLibraryFunctionParameter> parameterReferences = new List<CLibraryFunctionParameter>();
                foreach (var parameter in lengthParameter.EntryPoint.Parameters)
                {
                    // Length parameters are skipped because they never point at another length
                    // parameter.
                    if (!(parameter is CLibraryLengthParameter))
                    {
                        var length = lengthParameter;
                        if (parameter.LengthInput == length ||
                            parameter.LengthOutput == length)
                        {
                            parameterReferences.Add(parameter);
                        }
                    }
                }

                lengthParameter._parameterReferences = parameterReferences;
            }
        }
    }
}
