using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// UIComponentModelWrapper
    /// </summary>
    public class UIComponentModelWrapper : UIModelWrapper
    {
        /// <summary>
        /// Content font property on any UIComponentModel
        /// </summary>
        public static readonly string FontProperty = LocalizationHelpers.NotLocalized("UIComponentModel_Font");

        /// <summary>
        /// LabelFont property on any UIComponentModel
        /// </summary>
        public static readonly string LabelFontProperty = LocalizationHelpers.NotLocalized("UIComponentModel_LabelFont");

        /// <summary>
        /// PropertySymbol representing any UIComponentModel's content font
        /// </summary>
        public static readonly ArtificialPropertySymbol FontPropertySymbol = new ArtificialPropertySymbol(
            FontProperty,
            Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.UIComponentModel_ContentFont_PropertyName,
            (owner, source, target, types) =>
            {
                // Either side may be null because a font can be set or cleared between versions.
                // Only a non-null value is checked to be an SMFont.
                if (source != null)
                {
                    Verifier.VerifyArgumentIsOfType<SMFont>(source, "Argument must of type correct type");
                }

                if (target != null)
                {
                    Verifier.VerifyArgumentIsOfType<SMFont>(target, "Argument must of type correct type");
                }

                return new ArtificialPropertyDifferenceDescription(owner, source, target, FontPropertySymbol, types);
            });

        /// <summary>
        /// PropertySymbol representing a UIComponentModel's label font
        /// </summary>
        public static readonly ArtificialPropertySymbol LabelFontPropertySymbol = new ArtificialPropertySymbol(
            LabelFontProperty,
            Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.UIComponentModel_LabelFont_PropertyName,
            (owner, source, target, types) =>
            {
                // Same rule as the content font symbol: null passes, and anything else must be an
                // SMFont.
                if (source != null)
                {
                    Verifier.VerifyArgumentIsOfType<SMFont>(source, "Argument must of type correct type");
                }

                if (target != null)
                {
                    Verifier.VerifyArgumentIsOfType<SMFont>(target, "Argument must of type correct type");
                }

                return new ArtificialPropertyDifferenceDescription(owner, source, target, LabelFontPropertySymbol, types);
            });

        /// <summary>
        /// Wraps a UIComponentModel
        /// </summary>
        /// <param name="uiComponentModel">The UIComponentModel to wrap</param>
        /// <param name="owner">The wrapper which owns this wrapper</param>
        public UIComponentModelWrapper(UIComponentModel uiComponentModel, ContentWrapper owner)
            : base(uiComponentModel, owner)
        {
        }

        /// <summary>
        /// Filter out UIComponentModel font properties
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // The raw font symbols are removed here so fonts are not compared twice.
                // CustomizeCompareResult reports font differences itself.
                return base.ComparableDynamicPropertiesFromSelf.Where(property =>
                    property.Key != UIComponentModel.ContentFontSymbol && // the compare uses font symbol rather than raw name to compare
                    property.Key != UIComponentModel.LabelFontSymbol); // the compare uses font symbol rather than raw name to compare
            }
        }

        /// <inheritdoc />
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The base result is built first, and the font differences below are added to it.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // A target that is not a UIComponentModelWrapper gets no font comparison at all.
            var uiWrapper = target as UIComponentModelWrapper;
            if (uiWrapper != null)
            {
                // do special handling to handle comparing an SMFont with null
                var targetUicm = uiWrapper.Element as UIComponentModel;

                if (targetUicm != null)
                {
                    // At most one difference is added per font. The XOR branch fires when exactly
                    // one side has a font, meaning it was set or cleared. The else branch fires
                    // when both have fonts that are not Equal. If both are null, nothing is added.
                    // Example: source null and target non-null gives one VisualChanged difference.
                    if ((Element as UIComponentModel).ContentFont != null ^ targetUicm.ContentFont != null)
                    {
                        // the font property is special. This needs to be doing a reference compare because we can edit level of decoration
                        // of the string yet maintain the same reference (i.e., make it all bold)
                        var artificial = UIComponentModelWrapper.FontPropertySymbol.CreateDifference(compareResult, (Element as UIComponentModel).ContentFont, targetUicm.ContentFont, DifferenceTypes.VisualChanged);
                        compareResult.Add(artificial);
                    }
                    else if ((Element as UIComponentModel).ContentFont != null && targetUicm.ContentFont != null && !(Element as UIComponentModel).ContentFont.Equals(targetUicm.ContentFont))
                    {
                        // the font property is special. This needs to be doing a reference compare because we can edit level of decoration
                        // of the string yet maintain the same reference (i.e., make it all bold)
                        var artificial = UIComponentModelWrapper.FontPropertySymbol.CreateDifference(compareResult, (Element as UIComponentModel).ContentFont, targetUicm.ContentFont, DifferenceTypes.VisualChanged);
                        compareResult.Add(artificial);
                    }

                    // The label font follows the same rules as the content font above, so one call
                    // adds at most two font differences in total.
                    if ((Element as UIComponentModel).LabelFont != null ^ targetUicm.LabelFont != null)
                    {
                        // the font property is special. This needs to be doing a reference compare because we can edit level of decoration
                        // of the string yet maintain the same reference (i.e., make it all bold)
                        var artificial = UIComponentModelWrapper.LabelFontPropertySymbol.CreateDifference(compareResult, (Element as UIComponentModel).LabelFont, targetUicm.LabelFont, DifferenceTypes.VisualChanged);
                        compareResult.Add(artificial);
                    }
                    else if ((Element as UIComponentModel).LabelFont != null && targetUicm.LabelFont != null && !(Element as UIComponentModel).LabelFont.Equals(targetUicm.LabelFont))
                    {
                        // the font property is special. This needs to be doing a reference compare because we can edit level of decoration
                        // of the string yet maintain the same reference (i.e., make it all bold)
                        var artificial = UIComponentModelWrapper.LabelFontPropertySymbol.CreateDifference(compareResult, (Element as UIComponentModel).LabelFont, targetUicm.LabelFont, DifferenceTypes.VisualChanged);
                        compareResult.Add(artificial);
                    }
                }
            }
        }
    }
}
