/*
 * Upgrades saved literals whose constant facades used older names. Each Literal in or under the
 * root is handled in two passes. The first pass turns a recognized generic ModelFacade into a
 * FixedConstantFacade that keeps only the facade name. The second pass renames every
 * FixedConstantFacade to its current name. For Double or Single literals, it then replaces the
 * stored constant data with a ConstantType attribute on the numeric behavior. The rename map
 * accepts both old and current names, and the constant-type switch covers only the numeric
 * constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using static NationalInstruments.Restricted.CommonExtensions;
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An <see cref="IXmlMutation"/> that rewrites the facades of older constant literals to their
    /// corresponding renamed fixed constant facades.
    /// </summary>
    internal sealed class LiteralFacadeAndDataRenameAndRemapMutation : IXmlMutation
    {
        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public DateTime DateAdded => new DateTime(2016, 12, 1);

        /// <inheritdoc />
        public Version Version => VersionExtensions.Parse("4.9.0d1");

        /// <summary>
        /// Attributes declares only Forward, so this direction is never offered.
        /// </summary>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts constant facades of literals to fixed constant facades with their current names, and moves the
        /// data of double and single constants into the constant type of their numeric behavior.
        /// </summary>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespaces are added, so the out value is null.
            addedNamespaces = null;
            bool didMutate = false;

            // Each current name also maps to itself. ContainsKey can therefore recognize facades
            // that already use the current name, and the rename step can skip them. For example,
            // "PiOver2" maps to "Pi/2" and "Pi/2" maps to "Pi/2".
            var constantRenameMap = new Dictionary<string, string>
            {
                {"MachineEsp", "Machine Epsilon"},
                {"MachineEpsilon", "Machine Epsilon"},
                {"Machine Epsilon", "Machine Epsilon"},

                {"CarriageRet", "Carriage Return Constant"},
                {"CarriageReturn", "Carriage Return Constant"},
                {"Carriage Return Constant", "Carriage Return Constant"},

                {"LineFeedConstant", "Line Feed Constant"},
                {"LineFeed", "Line Feed Constant"},
                {"Line Feed Constant", "Line Feed Constant"},

                {"Grav", "Gravitational Constant"},
                {"Gravitational", "Gravitational Constant"},
                {"Gravitational Constant", "Gravitational Constant"},

                {"SpeedOfLightConstant", "Speed Of Light Constant"},
                {"SpeedOfLight", "Speed Of Light Constant"},
                {"Speed Of Light Constant", "Speed Of Light Constant"},

                {"NotARefnumConstant", "Not A Refnum Constant"},
                {"NotARefnum", "Not A Refnum Constant"},

                {"+Inf", "Positive Infinity"},
                {"Positive Infinity", "Positive Infinity"},

                {"-Inf", "Negative Infinity"},
                {"Negative Infinity", "Negative Infinity"},
                {"Pi", "Pi"},

                {"PiOver2", "Pi/2"},
                {"Pi/2", "Pi/2"},

                {"PiTimes2", "Pi*2"},
                {"Pi*2", "Pi*2"},

                {"1OverPi", "1/Pi"},
                {"1/Pi", "1/Pi"},
                {"e", "e"},

                {"1Overe", "1/e"},
                {"1/e", "1/e"},

                {"ln10", "ln10"},
                {"ln2", "ln2"},
                {"lnPi", "lnPi"},
                {"Log10e", "Log10e"},

                {"MolarGas", "Molar Gas Constant"},
                {"Molar Gas Constant", "Molar Gas Constant"},
                {"ElementaryCharge", "Elementary Charge Constant"},
                {"Elementary Charge Constant", "Elementary Charge Constant"},
                {"Avogadro", "Avogadro Constant"},
                {"Avogadro Constant", "Avogadro Constant"},
                {"Rydberg", "Rydberg Constant"},
                {"Rydberg Constant", "Rydberg Constant"},
                {"Planck", "Planck Constant"},
                {"Planck Constant", "Planck Constant"},

                {"EmptyString", "Empty String Constant"},
                {"Empty String Constant", "Empty String Constant"},
                {"EndOfLine", "End of Line Constant"},
                {"End of Line Constant", "End of Line Constant"},
                {"Tab", "Tab Constant"},
                {"Tab Constant", "Tab Constant"},
                {"Space", "Space Constant"},
                {"Space Constant", "Space Constant"}
            };

            // ToList takes a snapshot so the tree can be edited while iterating.
            // DescendantsAndSelf includes the root when the root is itself a Literal.
            foreach (var modelElement in rootElement.DescendantsAndSelf(XName.Get("Literal", "http://www.ni.com/MocCommon")).ToList())
            {
                // Make literals with constant facades use a fixed constant facade
                foreach (var facade in modelElement.DescendantsAndSelf(XName.Get("ModelFacade", "http://www.ni.com/PlatformFramework")).ToList())
                {
                    // The code expects every ModelFacade in a literal to carry a Facade attribute.
                    var facadeAttribute = facade.Attribute("Facade")!;
                    if (constantRenameMap.ContainsKey(facadeAttribute.Value))
                    {
                        didMutate = true;
                        // The replacement element copies only the Facade attribute, so any other
                        // attributes or children of the old ModelFacade are dropped.
                        var modelFacade = new XElement(_fixedConstantFacadeName);
                        modelFacade.SetAttributeValue(XName.Get("Facade"), facadeAttribute.Value);
                        // The new element has the same name that the next loop searches for, and
                        // that loop's query runs after this replacement. A converted facade is
                        // therefore renamed in the same call; for example, "+Inf" first becomes a
                        // FixedConstantFacade with "+Inf" and then becomes "Positive Infinity".
                        facade.ReplaceWith(modelFacade);
                    }
                }

                // Old facade names in fixed constant facades are changed to the current names using the rename map.
                foreach (var constantFacade in modelElement.DescendantsAndSelf(XName.Get("FixedConstantFacade", "http://www.ni.com/MocCommon")).ToList())
                {
                    // This loop also picks up fixed constant facades that were already stored that
                    // way, not only those converted above.
                    var facade = constantFacade.Attribute(XName.Get("Facade"));

                    // Change all facades that changed name to the new naming scheme using the map to lookup the new name or leave it alone if its already up to date
                    if (constantRenameMap.TryGetValue(facade!.Value, out var renamed) && renamed != facade.Value)
                    {
                        didMutate = true;
                        // Later steps, including the constant-type lookup, read the renamed value.
                        facade.Value = renamed;
                    }

                    // Fix double/single constants since data isn't in typed facade anymore (remove data, add type)
                    var type = modelElement.Attribute(XName.Get("DataType"))?.Value;
                    // The DataType attribute is read from the enclosing Literal, not from the
                    // facade.
                    if (type.OrdinalEqual("Double") ||
                        type.OrdinalEqual("Single"))
                    {
                        // Only the first match of each data element is considered.
                        var data = modelElement.DescendantsAndSelf(XName.Get("p.Data", "http://www.ni.com/MocCommon")).FirstOrDefault();
                        var singleData = modelElement.DescendantsAndSelf(XName.Get("p.ConstantSingleData", "http://www.ni.com/MocCommon")).FirstOrDefault();
                        var doubleData = modelElement.DescendantsAndSelf(XName.Get("p.ConstantDoubleData", "http://www.ni.com/MocCommon")).FirstOrDefault();
                        // Stored data is removed only when single or double constant data exists and a
                        // numeric behavior can hold the constant type.
                        if (doubleData is not null || singleData is not null)
                        {
                            // Without a NumericBehavior there is nowhere to record the constant
                            // type, so the stored data is left untouched.
                            var numericBehavior = modelElement.DescendantsAndSelf(XName.Get("NumericBehavior", "http://www.ni.com/MocCommon")).FirstOrDefault();
                            if (numericBehavior is not null)
                            {
                                // This uses the name after renaming. For example, a Double literal
                                // whose facade was "PiTimes2" is now "Pi*2" and yields
                                // "TwoTimesPi".
                                var constantType = GetConstantData(facade.Value);
                                // Non-numeric constants such as "Tab Constant" return null here,
                                // so their data is kept and no ConstantType is written.
                                if (!string.IsNullOrEmpty(constantType))
                                {
                                    numericBehavior.SetAttributeValue(XName.Get("ConstantType"), constantType);
                                    // All three data forms are removed together once the constant
                                    // type is recorded, because the behavior now derives the value
                                    // from ConstantType.
                                    singleData?.Remove();
                                    doubleData?.Remove();
                                    data?.Remove();
                                    didMutate = true;
                                }
                            }
                        }
                    }
                }
            }

            // True if any facade was converted or renamed, or if any constant data was remapped.
            return didMutate;
        }

        /// <summary>
        /// Gets the constant type name for the given constant facade.
        /// </summary>
        /// <param name="facadeValue">The facade name to find the constant data.</param>
        /// <returns>The constant data, or null if the facade is not a numeric constant facade.</returns>
        private string GetConstantData(string? facadeValue)
        {
            // The result stays null for names that have no case below, including a null argument.
            string constType = null;
            // The cases match the current names produced by the rename map, not the older aliases.
            switch (facadeValue)
            {
                case "Positive Infinity":
                    constType = "PositiveInfinity";
                    break;
                case "Negative Infinity":
                    constType = "NegativeInfinity";
                    break;
                case "Pi":
                    constType = "Pi";
                    break;
                case "Pi/2":
                    constType = "PiDividedByTwo";
                    break;
                case "Pi*2":
                    constType = "TwoTimesPi";
                    break;
                case "1/Pi":
                    constType = "ReciprocalOfPi";
                    break;
                case "e":
                    constType = "e";
                    break;
                case "1/e":
                    constType = "ReciprocalOfE";
                    break;
                case "Machine Epsilon":
                    constType = "MachineEpsilon";
                    break;
                case "ln10":
                    constType = "NaturalLogOfTen";
                    break;
                case "ln2":
                    constType = "NaturalLogOfTwo";
                    break;
                case "lnPi":
                    constType = "NaturalLogOfPi";
                    break;
                case "Log10e":
                    constType = "BaseTenLogOfE";
                    break;
                case "Molar Gas Constant":
                    constType = "MolarGas";
                    break;
                case "Elementary Charge Constant":
                    constType = "ElementaryCharge";
                    break;
                case "Avogadro Constant":
                    constType = "Avogadro";
                    break;
                case "Rydberg Constant":
                    constType = "Rydberg";
                    break;
                case "Gravitational Constant":
                    constType = "Gravitational";
                    break;
                case "Planck Constant":
                    constType = "Planck";
                    break;
                case "Speed Of Light Constant":
                    constType = "SpeedOfLight";
                    break;
            }
            // Returns null for string constants, refnum constants and unknown names.
            return constType;
        }

        /// <summary>
        /// This is the same qualified name that the second loop in MutateForward queries.
        /// </summary>
        private static readonly XName _fixedConstantFacadeName = XName.Get("FixedConstantFacade", "http://www.ni.com/MocCommon");
    }
}
