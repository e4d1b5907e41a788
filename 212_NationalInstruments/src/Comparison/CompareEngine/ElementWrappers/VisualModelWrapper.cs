/*
 * Compares two visual models by building on the UI model comparison. The generic dynamic property
 * comparison leaves out position, size, minimum size, cluster binding values and the control
 * design info. Follower pairs with a FontSetting on either side are also dropped.
 * CustomizeCompareResult runs the base comparison first, then adds a font difference and a visual
 * style difference. Both differences go through artificial property symbols whose factories
 * type-check any non-null value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Represents a wrapper around a <see cref="NationalInstruments.SourceModel.VisualModel">VisualModel</see>.
    /// </summary>
    public class VisualModelWrapper : UIModelWrapper
    {
        /// <summary>
        /// Font property string.
        /// </summary>
        public static readonly string FontProperty = LocalizationHelpers.NotLocalized("VisualModel_Font"); //$NON-NLS-1$

        /// <summary>
        /// Visual Style property string.
        /// </summary>
        public static readonly string VisualStyleProperty = LocalizationHelpers.NotLocalized("VisualModel_VisualStyle"); //$NON-NLS-1$

        /// <summary>
        /// The artificial property used for comparing two visual model's font.
        /// </summary>
        public static readonly ArtificialPropertySymbol FontPropertySymbol =
            new ArtificialPropertySymbol(FontProperty, LocalizedStrings.VisualModel_Font_PropertyName,
                (owner, source, target, types) =>
                {
                    // Null is allowed on either side because a font difference is also raised when
                    // only one model has a font, so only a present value is type-checked.
                    if (source != null)
                    {
                        Verifier.VerifyArgumentIsOfType<SMFont>(source,
                            "Argument must of type correct type"); //$NON-NLS-1$
                    }
                    if (target != null)
                    {
                        Verifier.VerifyArgumentIsOfType<SMFont>(target,
                            "Argument must of type correct type"); //$NON-NLS-1$
                    }
                    // The description is tied to FontPropertySymbol itself, so the difference is
                    // presented as a change of the font property rather than of any nested
                    // element.
                    return new ArtificialPropertyDifferenceDescription(owner, source, target, FontPropertySymbol, types);
                });

        /// <summary>
        /// The artificial property used for comparing two visual style's name.
        /// </summary>
        public static readonly ArtificialPropertySymbol VisualStylePropertySymbol =
            new ArtificialPropertySymbol(VisualStyleProperty, LocalizedStrings.VisualModel_VisualStyle_PropertyName,
                (owner, source, target, types) =>
                {
                    // The values here are the formatted style strings built in
                    // CustomizeCompareResult, so a string type check is enough; null is skipped as
                    // for fonts.
                    if (source != null)
                    {
                        Verifier.VerifyArgumentIsOfType<string>(source,
                            "Argument must of type correct type"); //$NON-NLS-1$
                    }
                    if (target != null)
                    {
                        Verifier.VerifyArgumentIsOfType<string>(target,
                            "Argument must of type correct type"); //$NON-NLS-1$
                    }
                    return new ArtificialPropertyDifferenceDescription(owner, source, target, VisualStylePropertySymbol, types);
                });

        /// <inheritdoc/>
        public override SMRect Bounds => ((NationalInstruments.SourceModel.VisualModel)Element).Bounds;

        /// <inheritdoc/>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
            => base.ComparableDynamicPropertiesFromSelf
                .Where(dynamicProperty => dynamicProperty.Key != NationalInstruments.SourceModel.VisualModel.LeftSymbol &&
                                          dynamicProperty.Key != NationalInstruments.SourceModel.VisualModel.TopSymbol &&
                                          dynamicProperty.Key != NationalInstruments.SourceModel.VisualModel.WidthSymbol &&
                                          dynamicProperty.Key != NationalInstruments.SourceModel.VisualModel.HeightSymbol &&
                                          dynamicProperty.Key != NationalInstruments.SourceModel.VisualModel.MinWidthSymbol &&
                                          dynamicProperty.Key != NationalInstruments.SourceModel.VisualModel.MinHeightSymbol &&
                                          !(dynamicProperty.Value is ClusterBindingExpression) &&
                                          dynamicProperty.Key != NationalInstruments.PanelCommon.SourceModel.PanelControlModel.ControlDesignInfoSymbol);

        /// <summary>
        /// Gets a value indicating whether this visual model is visible.
        /// </summary>
        public bool Visible => ((NationalInstruments.SourceModel.VisualModel)Element).Visible;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualModelWrapper"/> class.
        /// </summary>
        /// <param name="visualModel">The associated <see cref="NationalInstruments.SourceModel.VisualModel">visual model</see>.</param>
        /// <param name="owner">The owner model wrapper.</param>
        public VisualModelWrapper(NationalInstruments.SourceModel.VisualModel visualModel, ContentWrapper owner)
        : base(visualModel, owner)
        {
        }

        /// <inheritdoc/>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // Font setting followers are left out of the follower comparison; font changes are
            // reported instead by CustomizeCompareResult through FontPropertySymbol. The
            // null-conditional checks keep pairs where one side has no match, and ToList
            // materializes the filtered pairs into the IList the signature returns.
            return base.GetFollowerPairsToCompare(source, target, matchResultSet).Where(pair => !(pair.Key?.Element is FontSetting) && !(pair.Value?.Element is FontSetting)).Select(pair => new KeyValuePair<ElementWrapper, ElementWrapper>(pair.Key, pair.Value)).ToList();
        }

        /// <inheritdoc/>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The cast relies on the constructor having been given a VisualModel, so Element is
            // always of that type here.
            var visualModel = (NationalInstruments.SourceModel.VisualModel)Element;
            // The base comparison runs first, so its differences, including the data item
            // comparison, are already in compareResult before the font and style differences are
            // appended.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // A target that is not a VisualModelWrapper, or whose element is not a VisualModel,
            // receives only the base differences.
            if (target is VisualModelWrapper wrapper)
            {
                if (wrapper.Element is NationalInstruments.SourceModel.VisualModel targetVisualModel)
                {
                    //Check Font
                    if ((visualModel.Font != null) ^ (targetVisualModel.Font != null))
                    {
                        // The XOR is true when exactly one side has a font, for example a null
                        // source font against a set target font; the null side is passed through,
                        // which the factory accepts.
                        var difference = FontPropertySymbol.CreateDifference(compareResult, visualModel.Font, targetVisualModel.Font, DifferenceTypes.VisualChanged);
                        compareResult.Add(difference);
                    }
                    else if (visualModel.Font != null && targetVisualModel.Font != null && !visualModel.Font.Equals(targetVisualModel.Font))
                    {
                        // When both fonts are present, a difference is added only if Equals
                        // reports them unequal; two null fonts produce no difference.
                        var difference = FontPropertySymbol.CreateDifference(compareResult, visualModel.Font, targetVisualModel.Font, DifferenceTypes.VisualChanged);
                        compareResult.Add(difference);
                    }

                    //Check Visual Style
                    //If the visualmodel is a child, we would like to compare visualStyle in the parent level instead of child one
                    var leader = (Leader as VisualModelWrapper)?.Element as NationalInstruments.SourceModel.VisualModel;
                    // A model that is not a PanelControlModel yields a null style, which skips the
                    // style check below.
                    var visualStyle = (visualModel as PanelControlModel)?.ControlDesignInfo;
                    var targetVisualStyle = (targetVisualModel as PanelControlModel)?.ControlDesignInfo;
                    // A model whose Leader is a visual model leaves the style to that parent
                    // level. Both sides need a design info, so a style present on only one side is
                    // not reported here.
                    if (leader == null && visualStyle != null && targetVisualStyle != null && !visualStyle.Equals(targetVisualStyle))
                    {
                        // Culture-invariant formatting keeps the text stable across locales;
                        // design name X with theme variation Y gives "X : Y".
                        var styleString = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", visualStyle.ControlDesignName, visualStyle.ThemeVariationName); //$NON-NLS-1$
                        var targetStyleString = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", targetVisualStyle.ControlDesignName, targetVisualStyle.ThemeVariationName);//$NON-NLS-1$
                        // The formatted strings become the source and target values, which matches
                        // the string type check in the VisualStylePropertySymbol factory.
                        var difference = VisualStylePropertySymbol.CreateDifference(compareResult, styleString, targetStyleString, DifferenceTypes.VisualChanged);
                        compareResult.Add(difference);
                    }
                }
            }
        }
    }
}
