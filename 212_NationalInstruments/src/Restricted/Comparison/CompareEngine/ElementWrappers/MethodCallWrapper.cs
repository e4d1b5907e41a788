namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Comparison;
    using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// MethodCallWrapper
    /// </summary>
    public class MethodCallWrapper : NodeWrapper
    {
        /// <summary>
        /// MethodDeclaration property. Used when comparing MethodCalls.
        /// </summary>
        public static readonly string MethodDeclarationProperty = LocalizationHelpers.
                                NotLocalized("MethodCall_MethodDeclaration");

        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException when Content is not a
        /// MethodCall.
        /// </summary>
        public MethodCall SpecificMethodCall
        {
            get
            {
                return (MethodCall)Content;
            }
        }

        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <param name="methodCall"></param>
        /// <param name="ownerWrapper"></param>
        public MethodCallWrapper(
            MethodCall methodCall,
            ContentWrapper ownerWrapper)
            : base(methodCall, ownerWrapper)
        {
            // Method calls are keyed by SpecificKind instead of a fixed type name, so only calls
            // with the same kind share a key.
            MatchKey = SpecificKind;
        }

        /// <summary>
        /// ComparableDynamicPropertiesFromSelf
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                var nonUserVisibleProperties = new[]
                {
                    // These are not marked UserVisible, but because we don't have the engine 
                    // behind the UIComponentModel wrapper we don't have access to its list
                    // of user-visible properties. Additionally, these properties have values 
                    // that will often be different BY DESIGN between two different source files, 
                    // which may lead to "unexpected" differences from a user standpoint.
                    NationalInstruments.SourceModel.MethodCall.SignaturePropertySymbol,
                    NationalInstruments.SourceModel.MethodCall.MethodDeclarationProperty,
                    MethodCall.ResolveFailedHintPropertySymbol,
                };

                // Any property whose key is one of the three symbols above is removed, and all
                // others pass through.
                return base.ComparableDynamicPropertiesFromSelf.Where(prop => !nonUserVisibleProperties.Contains(prop.Key));
            }
        }

        public override bool IsSameType(ElementWrapper target)
        {
            // The runtime types must be exactly equal. Two method calls of different concrete
            // classes are not the same type.
            return target.Element.GetType() == Element.GetType();
        }
    }
}
