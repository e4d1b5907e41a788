/*
 * Sets up animation and event wrappers on front-panel model elements, and offers static helpers
 * for storyboards kept in an element's "Resources" dictionary. The class is exported through MEF
 * as an IXamlElementInitializer for FrontPanelModelElement, so Initialize runs on elements as they
 * are set up. The rename helpers climb to the enclosing FrontPanel and then walk its whole tree.
 * There they rewrite storyboard TargetName values and event ControlName values that equal the old
 * name. The label helpers create a TextBlock buddy 20 units above its owner and copy the owner's
 * storyboards onto it. SetLabelAnimations shifts rotate and scale centers by the buddy offset, and
 * ClearLabelAnimations undoes those shifts, so the two must stay paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Provides functionality for animating ControlState properties.
    /// </summary>
    [Export(typeof(IXamlElementInitializer))]
    [ExportMetadata("InitializedType", typeof(FrontPanelModelElement))]
    public class FrontPanelModelElementHelper : IXamlElementInitializer
    {

        /// <summary>
        /// Helper for animation handling.
        /// </summary>
        /// <param name="fp">FP to initialize.</param>
        /// <returns>The animation wrapper.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "TODO - I don't know why this can't be the base type")]
        public static XamlElement CreateAnimationPropertiesProperty(FrontPanelModelElement fp)
        {
            // The returned wrapper is handed back unchanged; Initialize and MakeLabel call this
            // only for its effect on the element and ignore the result.
            var animationProperties = fp.GetReferenceProperty(AnimationPropertiesWrapper.AnimationsIdentifier, true);
            return animationProperties;
        }

        /// <summary>
        /// Adds an animation to an FP.
        /// </summary>
        /// <param name="fp">FP to add the animation to.</param>
        /// <param name="animation">The animation to add.</param>
        public static void AddAnimation(XamlElement fp, GenericAnimation animation)
        {
            // The element must already have a Resources dictionary, since the cast result is used
            // directly. SetLabelAnimations meets this by calling ClearLabelAnimations first, which
            // requests the dictionary with the true flag.
            var res = (DictionaryModelElement)fp.GetReferenceProperty(new PropertyIdentifier("Resources"));
            // The live Storyboard is turned into a model element in the dictionary's own host,
            // then stored under the animation's name as its key.
            var animationModel = AnimationHelpers.CreateModelForStoryboard(animation.Storyboard, res.Host);
            res.Add(animation.Name, animationModel);
        }

        /// <summary>
        /// Gets all of the animation objects on an FP.
        /// </summary>
        /// <param name="fp">The FP to get them from.</param>
        /// <returns>An IEnumerable of the GenericAnimation objects.</returns>
        public static IEnumerable<GenericAnimation> GetAnimations(FrontPanelModelElement fp)
        {
            // This is an iterator, so the lookup and everything below runs only when the caller
            // enumerates the result, not when GetAnimations is called.
            var resources = (DictionaryModelElement)fp.GetReferenceProperty(new PropertyIdentifier("Resources"));
            // if no dictionary return empty list
            if (resources == null)
            {
                // An element with no Resources dictionary yields an empty sequence rather than
                // failing.
                yield break;
            }

            foreach (var key in resources.Keys)
            {
                object obj;
                // The Boolean result is ignored; if no object comes back, obj is null, the
                // is-check fails, and the entry is skipped.
                resources.TryGetObjectValue(key, out obj);
                if (!(obj is Storyboard))
                {
                    continue;
                }

                // Keys of storyboard entries are cast to string, so a storyboard stored under a
                // non-string key throws here. For example, a dictionary holding a brush under "b"
                // and a Storyboard under "Blink" yields exactly one animation named "Blink".
                var anim = new GenericAnimation {Storyboard = obj as Storyboard, Name = (string) key};
                yield return anim;
            }
        }

        /// <summary>
        /// Updates any animation references.
        /// </summary>
        /// <param name="fp">FP to start at.</param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        public static void UpdateAllAnimationRefs(FrontPanelModelElement fp, string oldName, string newName)
        {
            // Climbs from fp through its parents to the nearest FrontPanel, fp included. The
            // rename therefore reaches every element on the panel, not just fp's own subtree. If
            // no FrontPanel ancestor exists, nothing is changed.
            Element top = fp;
            while (!(top is FrontPanel) && top != null)
            {
                top = top.Parent;
            }
            if (top != null)
            {
                UpdateAnimationRefs(top, oldName, newName);
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Collections.Generic.List`1<System.Collections.Generic.KeyValuePair`2<System.String,System.Windows.Media.Animation.Storyboard>>",
            Justification = "TODO")]
        private static void UpdateAnimationRefs(Element el, string oldName, string newName)
        {
            // Only XamlElements that are not pure model have their Resources examined. The
            // recursion at the end still visits the children of every element, including
            // pure-model ones.
            var xamlElement = el as XamlElement;
            if (xamlElement != null && (!xamlElement.IsPureModel))
            {
                var resources = (DictionaryModelElement)xamlElement.GetReferenceProperty(new PropertyIdentifier("Resources"));
                if (resources != null)
                {
                    // TargetName is the attached property owned by Storyboard, which is read and
                    // written on each timeline child of a storyboard model.
                    var targetNamePid = new PropertyIdentifier("TargetName", typeof(Storyboard));
                    foreach (var obj in resources.Keys)
                    {
                        var model = resources[obj];
                        // Uses IsAssignableFrom, so Storyboard subclasses are updated too; every
                        // other resource is skipped.
                        if (!typeof(Storyboard).IsAssignableFrom(model.ReflectedType))
                        {
                            continue;
                        }

                        // Each child of a storyboard model is cast to XamlElement by the foreach,
                        // so every timeline model must be one.
                        foreach (XamlElement child in model.Children)
                        {
                            // Exact string equality. With oldName "Boolean" and newName "Boolean
                            // 2", a timeline targeting "Boolean" is retargeted, while one
                            // targeting "Boolean 3", or with no TargetName (null), is left alone.
                            var val = (string)child.GetValueProperty(targetNamePid);
                            if (val == oldName)
                            {
                                child.SetValueProperty(targetNamePid, newName);
                            }
                        }
                    }
                }
            }
            // Depth-first recursion into every child, so nested containers on the panel are
            // reached as well.
            foreach (var child in el.Children)
            {
                UpdateAnimationRefs(child, oldName, newName);
            }
        }
        /// <summary>
        /// Helper for event handling.
        /// </summary>
        /// <param name="fp">FP to initialize.</param>
        /// <returns>The event wrapper.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "TODO - I don't know why this can't be the base type")]
        public static XamlElement CreateEventPropertiesProperty(FrontPanelModelElement fp)
        {
            // Same pattern as CreateAnimationPropertiesProperty, but for the events wrapper stored
            // under EventsIdentifier.
            XamlElement eventProperties = null;
            eventProperties = fp.GetReferenceProperty(EventPropertiesWrapper.EventsIdentifier, true);
            return eventProperties;
        }

        /// <summary>
        /// Updates any event references.
        /// </summary>
        /// <param name="fp">FP to start at.</param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        public static void UpdateAllEventRefs(FrontPanelModelElement fp, string oldName, string newName)
        {
            // Same upward search as UpdateAllAnimationRefs: the rename covers the whole enclosing
            // FrontPanel, or does nothing if there is none.
            Element top = fp;
            while (!(top is FrontPanel) && top != null)
            {
                top = top.Parent;
            }
            if (top != null)
            {
                UpdateEventRefs(top, oldName, newName);
            }
        }

        private static void UpdateEventRefs(Element el, string oldName, string newName)
        {
            var xamlElement = el as XamlElement;
            if (xamlElement != null && (!xamlElement.IsPureModel))
            {
                // This lookup omits the true flag. An element without an events wrapper yields
                // null and is skipped, though its children are still visited.
                var eventProperties = xamlElement.GetReferenceProperty(EventPropertiesWrapper.EventsIdentifier);
                if (eventProperties != null && (!eventProperties.IsPureModel))
                {
                    var foundOldName = false;
                    // The Events value is cast straight to List<EventInfo>.
                    var events = (List<EventInfo>)eventProperties.GetValueProperty(new PropertyIdentifier("Events"));
                    // check to see if the old name is there at all, if not, it's ok
                    foreach (var ei in events)
                    {
                        if (ei.ControlName == oldName)
                        {
                            foundOldName = true;
                        }
                    }
                    // When no event names the old control, the element's events are left as they
                    // are. No new container is built for it.
                    if (foundOldName)
                    {
                        // create a new list and copy everything into it
                        var newEvents = (ListModelElement)
                            xamlElement.Host.CompositionContainer.GetExportedValue<XamlElementFactory>().FromType(typeof(List<EventInfo>));
                        foreach (var ei in events)
                        {
                            // Each event is copied, and the copy is given a freshly created
                            // PanelEventHelpers in place of whatever the copy constructor carried
                            // over. Only a matching ControlName is changed.
                            var newEi = new EventInfo(ei);
                            newEi.PanelEventHelpers = new PanelEventHelpers();
                            if (newEi.ControlName == oldName)
                            {
                                newEi.ControlName = newName;
                            }
                            newEvents.AddObject(newEi);
                        }

                        // A new EventContainer model receives the rebuilt list and replaces the
                        // element's events wrapper as a whole. The final true argument is passed
                        // to SetValueProperty as given.
                        eventProperties = (XamlElement)
                            xamlElement.Host.CompositionContainer.GetExportedValue<XamlElementFactory>().FromType(typeof(EventContainer));
                        eventProperties.SetValueProperty(new PropertyIdentifier("Events"), newEvents);
                        xamlElement.SetValueProperty(EventPropertiesWrapper.EventsIdentifier, eventProperties, true);
                    }
                }
            }
            foreach (var child in el.Children)
            {
                UpdateEventRefs(child, oldName, newName);
            }
        }

        /// <summary>
        /// Creates the label for a control.
        /// </summary>
        /// <param name="owner">Control to create label for.</param>
        /// <param name="item">The label to create.</param>
        /// <param name="name">Name of buddy.</param>
        /// <param name="isVisible">Value to make the buddy's visiblity.</param>
        public static void CreateLabelProxy(FrontPanelModelElement owner, FrontPanelModelElement item, string name, bool isVisible)
        {
            // Without a parent the method does nothing: the label is inserted into the owner's
            // parent, and its unique name comes from the owner's ParentScope.
            if (owner.Parent != null)
            {
                item.SetValueProperty(new PropertyIdentifier("Text", null), name, false);
                item.SetValueProperty(new PropertyIdentifier("SnapTo", typeof(DesignerNodeProperties)),
                    false);
                // The name is made unique within the owner's parent scope from the base "Label",
                // so several labels in one scope get distinct names.
                item.Name = new QualifiedName(owner.ParentScope.GetUniqueName("Label"));
                item.SetOwnerElement(owner);
                // Registers the item as the owner's "Label" buddy; MakeLabel's HasBuddy("Label")
                // check depends on this role string.
                owner.AddBuddyElement(item, "Label");
                // The (0, -20) buddy offset matches the canvas placement below, which puts the
                // label 20 units above the owner.
                item.SetBuddyElementOffset(new Point(0, -20));
                item.SetBuddyElementVisible(isVisible);
                item.SetBuddyElementLocked(false);
                // add to parent
                owner.Parent.Children.Add(item);
                // set the canvas coordinates
                double left = owner.IsValuePropertySet(PropertyIdentifier.CanvasLeft) ? (double)owner.GetValueProperty(PropertyIdentifier.CanvasLeft) : 0;
                // Coordinates that are not set count as 0. An owner at Left 100 and Top 50 gets
                // its label at (100, 30); an owner with no coordinates gets (0, -20).
                double top = owner.IsValuePropertySet(PropertyIdentifier.CanvasTop) ? (double)owner.GetValueProperty(PropertyIdentifier.CanvasTop) : 0;
                item.SetValueProperty(PropertyIdentifier.CanvasLeft, left);
                item.SetValueProperty(PropertyIdentifier.CanvasTop, top - 20);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public static void SetLabelAnimations(FrontPanelModelElement labelOwner, FrontPanelModelElement label)
        {
            // Clearing first undoes earlier center shifts and drops earlier label storyboards, so
            // repeated calls do not stack. It also makes sure the label's Resources dictionary
            // exists before AddAnimation uses it.
            ClearLabelAnimations(label);
            var animations = GetAnimations(labelOwner);
            foreach (var animation in animations)
            {
                //clone so as not to break across instances
                var newAnimation = new GenericAnimation(animation);

                // Each timeline of the cloned storyboard is handled separately, because each may
                // animate a different transform property.
                foreach (System.Windows.Media.Animation.Timeline t in newAnimation.Storyboard.Children)
                {
                    // The animated property is turned from its target path into a name, which
                    // picks which transform center, if any, is adjusted below.
                    var propName = AnimationSpecialProperties.PropertyPathToName(Storyboard.GetTargetProperty(t).Path);
                    // This runs before the RenderTransform lookups below, which read the label's
                    // RenderTransform as a TransformGroup.
                    AnimationSpecialProperties.MaybeAddTransform(label, propName);
                    // Retargets the copied timeline at the label, so the owner's own storyboard
                    // still drives the owner.
                    Storyboard.SetTargetName(t, label.Name.ToString());
                    var offset = label.GetBuddyElementOffset();
                    // The rotation center is shifted by minus the buddy offset, so the label turns
                    // about the same panel point as its owner. With offset (0, -20), a center of
                    // (10, 10) becomes (10, 30). Only the first RotateTransform in the group is
                    // changed.
                    if (AnimationSpecialProperties.IsRotationAngle(propName))
                    {
                        var renderTransformObj = label.GetValueProperty(new PropertyIdentifier("RenderTransform"));
                        var renderTransform =  renderTransformObj as TransformGroup;
                        foreach (Transform xForm in renderTransform.Children)
                        {
                            if (xForm is RotateTransform)
                            {
                                (xForm as RotateTransform).CenterX -= offset.X;
                                (xForm as RotateTransform).CenterY -= offset.Y;
                                break;
                            }
                        }
                        // The changed group is written back so the model records the new centers.
                        label.SetValueProperty(new PropertyIdentifier("RenderTransform"), renderTransform, false);
                    }
                    else if (AnimationSpecialProperties.IsScaleX(propName))
                    {
                        // A ScaleX animation moves only CenterX, and a ScaleY animation only
                        // CenterY, each by the matching offset component on the first
                        // ScaleTransform.
                        var renderTransformObj = label.GetValueProperty(new PropertyIdentifier("RenderTransform"));
                        var renderTransform = renderTransformObj as TransformGroup;
                        foreach (Transform xForm in renderTransform.Children)
                        {
                            if (xForm is ScaleTransform)
                            {
                                (xForm as ScaleTransform).CenterX -= offset.X;
                                break;
                            }
                        }
                        label.SetValueProperty(new PropertyIdentifier("RenderTransform"), renderTransform, false);
                    }
                    else if (AnimationSpecialProperties.IsScaleY(propName))
                    {
                        var renderTransformObj = label.GetValueProperty(new PropertyIdentifier("RenderTransform"));
                        var renderTransform = renderTransformObj as TransformGroup;
                        foreach (Transform xForm in renderTransform.Children)
                        {
                            if (xForm is ScaleTransform)
                            {
                                (xForm as ScaleTransform).CenterY -= offset.Y;
                                break;
                            }
                        }
                        label.SetValueProperty(new PropertyIdentifier("RenderTransform"), renderTransform, false);
                    }
                 }
                // Stores the retargeted clone in the label's Resources under the original
                // animation's name.
                AddAnimation(label, newAnimation);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "TODO-Idon'tknowwhythiscan'tbethebasetype")]
        public static void ClearLabelAnimations(FrontPanelModelElement label)
        {
            // Requested with the true flag, and then enumerated directly.
            var resources = (DictionaryModelElement)label.GetReferenceProperty(new PropertyIdentifier("Resources"), true);
            // Keys are gathered and removed only after the loop, so the dictionary is not changed
            // while it is being enumerated.
            var removeKeys = new List<object>();

            foreach (var item in resources)
            {
                // Exact type comparison, unlike the IsAssignableFrom test in UpdateAnimationRefs,
                // so only entries reflected as Storyboard itself are cleared.
                if (item.Value.ReflectedType == typeof(Storyboard))
                {
                    object objResource;
                    resources.TryGetObjectValue(item.Key, out objResource);
                    var model = (Storyboard)objResource;

                    foreach (Timeline t in model.Children)
                    {
                        var propName = AnimationSpecialProperties.PropertyPathToName(Storyboard.GetTargetProperty(t).Path);
                        // The current buddy offset is added back. This returns the centers to
                        // their earlier values only if the offset has not changed since
                        // SetLabelAnimations: with offset (0, -20), a rotation center of (10, 30)
                        // becomes (10, 10).
                        var offset = label.GetBuddyElementOffset();
                        if (AnimationSpecialProperties.IsRotationAngle(propName))
                        {
                            var renderTransformObj = label.GetValueProperty(
                                new PropertyIdentifier("RenderTransform"));
                            var renderTransform = renderTransformObj as TransformGroup;
                            foreach (Transform xForm in renderTransform.Children)
                            {
                                if (xForm is RotateTransform)
                                {
                                    (xForm as RotateTransform).CenterX += offset.X;
                                    (xForm as RotateTransform).CenterY += offset.Y;
                                    break;
                                }
                            }
                            label.SetValueProperty(new PropertyIdentifier("RenderTransform"), renderTransform, false);
                        }
                        else if (AnimationSpecialProperties.IsScaleX(propName))
                        {
                            var renderTransformObj = label.GetValueProperty(new PropertyIdentifier("RenderTransform"));
                            var renderTransform = renderTransformObj as TransformGroup;
                            foreach (Transform xForm in renderTransform.Children)
                            {
                                if (xForm is ScaleTransform)
                                {
                                    (xForm as ScaleTransform).CenterX += offset.X;
                                    break;
                                }
                            }
                            label.SetValueProperty(new PropertyIdentifier("RenderTransform"), renderTransform, false);
                        }
                        else if (AnimationSpecialProperties.IsScaleY(propName))
                        {
                            var renderTransformObj = label.GetValueProperty(new PropertyIdentifier("RenderTransform"));
                            var renderTransform = renderTransformObj as TransformGroup;
                            foreach (Transform xForm in renderTransform.Children)
                            {
                                if (xForm is ScaleTransform)
                                {
                                    (xForm as ScaleTransform).CenterY += offset.Y;
                                    break;
                                }
                            }
                            label.SetValueProperty(new PropertyIdentifier("RenderTransform"), renderTransform, false);
                        }
                    }
                    // Every Storyboard entry is removed, whatever element it targets; other
                    // resources stay.
                    removeKeys.Add(item.Key);
                }
            }
            // remove the animations
            foreach (var key in removeKeys)
            {
                resources.Remove(key);
            }
        }

        /// <summary>
        /// Gives a control a TextBlock label unless it already has a "Label" buddy.
        /// </summary>
        public static void MakeLabel(FrontPanelModelElement fp, bool isVisible)
        {
            if (!fp.HasBuddy("Label"))
            {
                var label = (FrontPanelModelElement)fp.Host.CompositionContainer.GetExportedValue<
                                XamlElementFactory>().FromType(typeof(TextBlock));
                // With no control name, the label is still created and given its wrappers, but
                // CreateLabelProxy is skipped, so it is never named, attached or added to the
                // tree.
                if (fp.Name != null)
                {
                    CreateLabelProxy(fp, label, fp.Name.ToString(), isVisible);
                }
                CreateAnimationPropertiesProperty(label);
                CreateEventPropertiesProperty(label);
            }
        }

        /// <summary>
        /// Called for FrontPanelModelElement instances through the MEF export metadata. Anything
        /// else passed in is ignored, and subclasses may override this.
        /// </summary>
        public virtual void Initialize(XamlElement xamlElement)
        {
            var fp = xamlElement as FrontPanelModelElement;
            if (fp != null)
            {
                CreateAnimationPropertiesProperty(fp);
                CreateEventPropertiesProperty(fp);
            }
        }

        /// <summary>
        /// Identifiers that pair transform property names with ControlStateProperties as their
        /// owner type. None of the methods shown here read them.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _rotationAngleIdentifier = new PropertyIdentifier("RotationAngle", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _scaleXIdentifier = new PropertyIdentifier("ScaleX", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _scaleYIdentifier = new PropertyIdentifier("ScaleY", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _skewXIdentifier = new PropertyIdentifier("SkewX", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _skewYIdentifier = new PropertyIdentifier("SkewY", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _translateXIdentifier = new PropertyIdentifier("TranslateX", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _translateYIdentifier = new PropertyIdentifier("TranslateY", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _centerXIdentifier = new PropertyIdentifier("CenterX", typeof(ControlStateProperties));
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _centerYIdentifier = new PropertyIdentifier("CenterY", typeof(ControlStateProperties));
    }
}
