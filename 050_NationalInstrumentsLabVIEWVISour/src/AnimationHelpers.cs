/*
 * Builds a source-model XamlElement for a WPF Storyboard, for use as an extension method on the
 * storyboard. All elements are created through the XamlElementFactory taken from the composition
 * host. The storyboard's RepeatBehavior and AutoReverse are copied first. Each child timeline of a
 * supported kind then becomes its own element, carrying its timing, its target settings and any
 * key frames. That element is appended to the storyboard element's Children list, and the
 * storyboard element is returned.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media.Animation;
    using NationalInstruments.Composition;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// animation helpers
    /// </summary>
    public static class AnimationHelpers
    {      
        /// <summary>
        /// Create a storyboard model
        /// </summary>
        /// <param name="storyboard">storyboard</param>
        /// <param name="host">composition host</param>
        /// <returns>the storyboard</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public static XamlElement CreateModelForStoryboard(this Storyboard storyboard, ICompositionHost host)
        {
            // The factory is looked up on each call. The storyboard element and every child
            // element and key frame below are created through it.
            XamlElementFactory factory = host.GetExportedValue<XamlElementFactory>();
            XamlElement xamlElement = factory.FromType(typeof(Storyboard));
            // Only RepeatBehavior and AutoReverse are copied at storyboard level. No other
            // storyboard setting is carried into the model.
            xamlElement.SetValueProperty(new PropertyIdentifier("RepeatBehavior"), storyboard.RepeatBehavior);
            xamlElement.SetValueProperty(new PropertyIdentifier("AutoReverse"), storyboard.AutoReverse);      
            // The Children list is fetched once, before the loop. Each converted timeline is
            // appended to it only after its own properties and key frames are filled in.
            ListModelElement model = xamlElement.GetReferenceProperty(new PropertyIdentifier("Children"), true) as ListModelElement;
            foreach (Timeline timeline in storyboard.Children)
            {
                // Only the four timeline kinds below assign this. A child of any other kind is
                // skipped.
                XamlElement xamlElementForModel = null;
                if (timeline is DoubleAnimation)
                {
                    // From and To are nullable doubles, so an unset value is written as null.
                    DoubleAnimation animation = (DoubleAnimation)timeline;
                    xamlElementForModel = factory.FromType(typeof(DoubleAnimation));
                    xamlElementForModel.SetValueProperty(new PropertyIdentifier("From"), animation.From);
                    xamlElementForModel.SetValueProperty(new PropertyIdentifier("To"), animation.To);
                }
                else if (timeline is DoubleAnimationUsingKeyFrames)
                {
                    // Key-frame animations get no From or To. Their values come from the key
                    // frames added further down.
                    xamlElementForModel = factory.FromType(typeof(DoubleAnimationUsingKeyFrames));    
                } 
                else if (timeline is ColorAnimation)
                {
                    ColorAnimation animation = (ColorAnimation)timeline;
                    xamlElementForModel = factory.FromType(typeof(ColorAnimation));
                    xamlElementForModel.SetValueProperty(new PropertyIdentifier("From"), animation.From);
                    xamlElementForModel.SetValueProperty(new PropertyIdentifier("To"), animation.To);
                } 
                else if (timeline is ColorAnimationUsingKeyFrames)
                {
                    xamlElementForModel = factory.FromType(typeof(ColorAnimationUsingKeyFrames));                  
                }
                
                if (xamlElementForModel == null)
                {
                    continue;
                }

                // Timing is set the same way for all four supported kinds.
                xamlElementForModel.SetValueProperty(new PropertyIdentifier("BeginTime"), timeline.BeginTime);
                xamlElementForModel.SetValueProperty(new PropertyIdentifier("Duration"), timeline.Duration);                
                // TargetProperty and TargetName are attached Storyboard properties, so their
                // identifiers name Storyboard as owner. Each is written only when it is set on the
                // timeline; otherwise the model has no such property.
                PropertyPath p = Storyboard.GetTargetProperty(timeline);
                if (p != null)
                {
                    xamlElementForModel.SetValueProperty(new PropertyIdentifier("TargetProperty", typeof(Storyboard)), p);
                }

                string targetName = Storyboard.GetTargetName(timeline);
                if (targetName != null)
                {
                    xamlElementForModel.SetValueProperty(new PropertyIdentifier("TargetName", typeof(Storyboard)), targetName);
                }

                // A second type test is needed because key frames are added only after the element
                // exists and carries its common properties.
                if (timeline is DoubleAnimationUsingKeyFrames)
                {
                    ListModelElement children = xamlElementForModel.GetReferenceProperty(new PropertyIdentifier("KeyFrames"), true) as ListModelElement;
                    DoubleAnimationUsingKeyFrames anim = (DoubleAnimationUsingKeyFrames)timeline;
                    foreach (DoubleKeyFrame keyframe in anim.KeyFrames)
                    {
                        // Every frame becomes a LinearDoubleKeyFrame whatever its source kind, and
                        // only KeyTime and Value are kept. A discrete or spline frame is therefore
                        // modeled as linear.
                        XamlElement child = factory.FromType(typeof(LinearDoubleKeyFrame));
                        child.SetValueProperty(new PropertyIdentifier("KeyTime"), keyframe.KeyTime);
                        child.SetValueProperty(new PropertyIdentifier("Value"), keyframe.Value);
                        children.Add(child);
                    }
                }
                else if (timeline is ColorAnimationUsingKeyFrames)
                {
                    ListModelElement children = xamlElementForModel.GetReferenceProperty(new PropertyIdentifier("KeyFrames"), true) as ListModelElement;
                    ColorAnimationUsingKeyFrames anim = (ColorAnimationUsingKeyFrames)timeline;
                    foreach (ColorKeyFrame keyframe in anim.KeyFrames)
                    {                        
                        // Color frames follow the same rule: each one is modeled as a
                        // LinearColorKeyFrame holding only KeyTime and Value.
                        XamlElement child = factory.FromType(typeof(LinearColorKeyFrame));
                        child.SetValueProperty(new PropertyIdentifier("KeyTime"), keyframe.KeyTime);
                        child.SetValueProperty(new PropertyIdentifier("Value"), keyframe.Value);
                        children.Add(child);
                    }
                }
                
                model.Add(xamlElementForModel);
            }

            // The storyboard element is returned, not its children. An empty storyboard, or one
            // with only unsupported children, yields an element with nothing added to Children.
            return xamlElement;
        }
    }
}
