/*
 * Persists two text code element properties as strings: user-defined collapsible regions and the
 * outlining mode. It also supplies the set-check, deep-copy and equality logic the persistence
 * layer calls alongside Generate and TryParse. Regions are written as a comma-joined list of each
 * region's string form and read back by splitting on commas. The mode is written as its enum name
 * and mapped back through a switch, and deep copies of either property round-trip through that
 * same string form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// <see cref="Serializer{T}"/> implementations for text code custom type
    /// properties.
    /// </summary>
    internal static class TextCodeSerializers
    {
        /// <summary>
        /// Created on first read of the matching property below and reused on later reads.
        /// </summary>
        private static IElementPropertySerializer _userDefinedCollapsibleRegionSerializer;
        private static IElementPropertySerializer _outliningModeSerializer;

        /// <summary>
        /// Serializer for user defined collapsible regions
        /// </summary>
        public static IElementPropertySerializer UserDefinedCollapsibleRegionSerializer => _userDefinedCollapsibleRegionSerializer ?? (_userDefinedCollapsibleRegionSerializer = new UserDefinedRegionSerializer());

        /// <summary>
        /// Serializer for the current outlining mode
        /// </summary>
        public static IElementPropertySerializer CurrentOutliningModeSerializer => _outliningModeSerializer ?? (_outliningModeSerializer = new OutliningModeSerializer());

        /// <summary>
        /// Base serializer for types that need access to the custom namespace used for most text code content.
        /// </summary>
        private class BaseTextCodePropertySerializer : BasePropertySerializer
        {
            /// <inheritdoc/>
            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                // An iterator getter, so each read yields a fresh sequence holding one entry: the
                // text code editor namespace at version zero.
                get
                {
                    yield return new ParsableNamespaceVersionCompatibility("http://schemas.example/TextCode.Editor", NamespaceSchema.VersionZero);
                }
            }
        }

        /// <summary>
        /// <see cref="IElementPropertySerializer"/> for <see cref="UserDefinedCollapsibleRegion"/>
        /// </summary>
        private class UserDefinedRegionSerializer : BaseTextCodePropertySerializer
        {
            /// <inheritdoc/>
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                // The persisted value must be a region sequence; any other type makes this cast
                // throw InvalidCastException.
                var regionsToPersist = (IEnumerable<UserDefinedCollapsibleRegion>)value;

                generator.WriteValue(SerializedString(regionsToPersist));
            }

            private static string SerializedString(IEnumerable<UserDefinedCollapsibleRegion> valueToPersist)
            {
                var representations = new List<string>();

                // Each region contributes its ToString text unescaped, so that text must not
                // contain a comma or ParseRegions would split it into separate entries.
                valueToPersist.SafeForEach(r => representations.Add(r.ToString()));

                // For two regions whose strings are A and B this gives A,B; an empty sequence
                // gives an empty string.
                return string.Join(",", representations);
            }

            /// <inheritdoc/>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                var regionsProvider = parser.Owner as ITextCodeContentDocumentProvider;

                // The fixup runs InitUserDefinedRegions on the owner's content document once
                // parsing of the owner has finished; with no content document, only the parsed
                // list is returned.
                if (regionsProvider.TextCodeContentDocument != null)
                {
                    parser.FixupRegistrar.RegisterParseCompleteFixup(parser.Owner, regionsProvider.TextCodeContentDocument.InitUserDefinedRegions);
                }

                value = ParseRegions(parser.PropertyValue);

                // Always reports success: entries that fail to parse are dropped instead of
                // failing the property.
                return true;
            }

            private static List<UserDefinedCollapsibleRegion> ParseRegions(string serializedValue)
            {
                var regionsToReturn = new List<UserDefinedCollapsibleRegion>();
                // RemoveEmptyEntries skips blanks, so an empty string yields no regions and A,,B
                // yields two entries.
                var regions = serializedValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var region in regions)
                {
                    // An entry rejected by UserDefinedCollapsibleRegion.TryParse is skipped
                    // without notice.
                    if (UserDefinedCollapsibleRegion.TryParse(region, out var regionToAdd))
                    {
                        regionsToReturn.Add(regionToAdd);
                    }
                }

                return regionsToReturn;
            }

            /// <inheritdoc/>
            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                // Regions are written only when at least one exists; an empty sequence counts as
                // unset whatever defaultValue is.
                return ((IEnumerable<UserDefinedCollapsibleRegion>)currentValue).Any();
            }

            /// <inheritdoc/>
            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                copiedValue = null;

                if (owner.GetPropertyValue(symbol) is IEnumerable<UserDefinedCollapsibleRegion> regions)
                {
                    // The copy is rebuilt from the serialized text, so it holds new region
                    // objects, and any region whose string form does not parse back is left out.
                    copiedValue = ParseRegions(SerializedString(regions));
                    return true;
                }

                // Reached when the property value is not a region sequence, null included.
                return false;
            }

            /// <inheritdoc/>
            public override bool AreEqual(object sourceValue, object targetValue)
            {
                // Runtime types must match exactly, so a list and an array holding equal regions
                // compare unequal.
                if (sourceValue.GetType() != targetValue.GetType())
                {
                    return false;
                }

                var sourceRegions = sourceValue as IEnumerable<UserDefinedCollapsibleRegion>;
                var targetRegions = targetValue as IEnumerable<UserDefinedCollapsibleRegion>;

                Log.Assert(1025418392u, sourceRegions != null && targetRegions != null, "Can only compare IEnumerable<UserDefinedCollapsibleRegion>");

                // Comparing counts first lets the lockstep loop compare only pairs; both sequences
                // are enumerated again below.
                if (sourceRegions.Count() != targetRegions.Count())
                {
                    return false;
                }

                var sourceEnum = sourceRegions.GetEnumerator();
                var targetEnum = targetRegions.GetEnumerator();
                // Regions are compared by position with Equals, so [A, B] and [B, A] are unequal.
                while (sourceEnum.MoveNext() && targetEnum.MoveNext())
                {
                    if (!sourceEnum.Current.Equals(targetEnum.Current))
                    {
                        return false;
                    }
                }

                // Reached when counts match and every pair is equal, which includes two empty
                // sequences.
                return true;
            }
        }

        /// <summary>
        /// <see cref="IElementPropertySerializer"/> for <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode"/>
        /// </summary>
        private class OutliningModeSerializer : BaseTextCodePropertySerializer
        {
            /// <inheritdoc/>
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                var outliningModeToPersist = (QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode)value;

                generator.WriteValue(SerializedString(outliningModeToPersist));
            }

            private static string SerializedString(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode valueToPersist)
            {
                // ToString yields the member name, such as Automatic, which ParseMode maps back to
                // the same value.
                return valueToPersist.ToString();
            }

            /// <inheritdoc/>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = ParseMode(parser.PropertyValue);
                // Always succeeds, since unrecognized text falls back to Default.
                return true;
            }

            private static QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode ParseMode(string serializedValue)
            {
                // Matching is exact and case-sensitive: manual, an empty string or any other text
                // takes the default branch and becomes Default.
                switch (serializedValue)
                {
                    case "Manual":
                        return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode.Manual;
                    case "Automatic":
                        return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode.Automatic;
                    case "None":
                        return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode.None;
                    case "Default":
                        return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode.Default;
                    default:
                        return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode.Default;
                }
            }

            /// <inheritdoc/>
            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                // Only None counts as unset, so Default, Manual and Automatic are all written out;
                // defaultValue is not consulted.
                return (QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode)currentValue != QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode.None;
            }

            /// <inheritdoc/>
            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                var currentMode = (QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode)owner.GetPropertyValue(symbol);
                // Round-trips through the name string: the four named modes copy unchanged, while
                // a value with no name formats as a number and comes back as Default.
                copiedValue = ParseMode(SerializedString(currentMode));

                return true;
            }

            /// <inheritdoc/>
            public override bool AreEqual(object sourceValue, object targetValue)
            {
                // Checking types before unboxing makes a comparison against a non-mode value
                // return false instead of throwing.
                if (sourceValue.GetType() != targetValue.GetType())
                {
                    return false;
                }

                var sourceMode = (QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode)sourceValue;
                var targetMode = (QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode)targetValue;

                if (sourceMode != targetMode)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
