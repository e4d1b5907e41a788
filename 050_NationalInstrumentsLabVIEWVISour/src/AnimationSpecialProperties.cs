/*
 * Maps five pseudo-property names (scale X/Y, translate X/Y, rotation angle) onto the transforms
 * inside an element's RenderTransform TransformGroup in the source model. Values are read from the
 * model behind a visual and written into a XamlElement's RenderTransform. Each read or write works
 * on the first child transform of the required type and falls back to identity values or new
 * transforms when none exists. NameToPropertyPath and PropertyPathToName convert between these
 * names and animation property-path strings. For transform names, the path index comes from
 * FindTransformIndex, which points at an existing transform only after one has been created, for
 * example by MaybeAddTransform; otherwise it gives the index a newly appended transform would
 * take.
 */
using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Handle our special properties
    /// </summary>
    public sealed class AnimationSpecialProperties
    {
        /// <summary>
        /// Scale X
        /// </summary>
        private const string ScaleX = "ScaleX";

        /// <summary>
        /// Scale Y
        /// </summary>
        private const string ScaleY = "ScaleY";

        /// <summary>
        /// Translate X
        /// </summary>
        private const string TranslateX = "TranslateX";

        /// <summary>
        /// Translate Y
        /// </summary>
        private const string TranslateY = "TranslateY";

        /// <summary>
        /// Rotation Angle
        /// </summary>
        private const string RotationAngle = "RotationAngle";
        
        /// <summary>
        /// Private ctor
        /// </summary>
        private AnimationSpecialProperties()
        {           
        }

        /// <summary>
        /// Gets the special property names
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Only used in one other place")]
        public static string[] SpecialPropertyNames
        {
            // Returns the five names in the order ScaleX, ScaleY, TranslateX, TranslateY,
            // RotationAngle. It is the same array that IsSpecialProperty searches.
            get
            {
                return _specialPropertyNames;
            }
        }

        /// <summary>
        /// Compares a property name to our special list
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>true if a special property</returns>
        public static bool IsSpecialProperty(string propertyName)
        {
            // The == predicate makes this match exact and case-sensitive, unlike the Is* checks
            // below, which ignore case. For example, "scalex" is false here but true from
            // IsScaleX.
            return ListHelper.FindIndex<string>(_specialPropertyNames, p => p == propertyName) >= 0;
        }

        /// <summary>
        /// Whether the property is for rotation angle
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>true if it is</returns>
        public static bool IsRotationAngle(string propertyName)
        {
            // The ordinal ignore-case compare treats null as less than any string, so a null name
            // yields false instead of throwing. The Is* checks below follow the same rule.
            return string.Compare(RotationAngle, propertyName, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Whether property is scale X
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>true if scale x</returns>
        public static bool IsScaleX(string propertyName)
        {
            return string.Compare(ScaleX, propertyName, StringComparison.OrdinalIgnoreCase) == 0;
        }
        
        /// <summary>
        /// Whether property is scale Y
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>true if scale y</returns>
        public static bool IsScaleY(string propertyName)
        {
            return string.Compare(ScaleY, propertyName, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Whether property is translate X
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>true if translate x</returns>
        public static bool IsTranslateX(string propertyName)
        {
            return string.Compare(TranslateX, propertyName, StringComparison.OrdinalIgnoreCase) == 0;
        }
        
        /// <summary>
        /// Whether property is translate Y
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <returns>true if translate y</returns>
        public static bool IsTranslateY(string propertyName)
        {
            return string.Compare(TranslateY, propertyName, StringComparison.OrdinalIgnoreCase) == 0;
        }
        
        /// <summary>
        /// Get the value of a special property
        /// </summary>
        /// <param name="selectedElement">the selected element</param>
        /// <param name="propertyName">The name of the property</param>
        /// <returns>The value</returns>
        public static object GetSpecialPropertyValue(FrameworkElement selectedElement, string propertyName)
        {
            // retVal stays null until a matching transform is found. That null is what triggers
            // each branch's default below.
            object retVal = null;

            FrameworkElement element = selectedElement;
            // The value comes from the design model behind the visual, and the explicit cast
            // requires that model to be a XamlElement.
            XamlElement model = (XamlElement)element.GetModelForVisual();

            object o = model.GetValueProperty(new PropertyIdentifier("RenderTransform"));
            TransformGroup tg = o as TransformGroup;
            // No TransformGroup (none at all, or a single non-group transform) counts as identity:
            // 1.0 for either scale name and 0.0 for every other name.
            if (tg == null)
            {
                if (propertyName == AnimationSpecialProperties.ScaleX || propertyName == AnimationSpecialProperties.ScaleY)
                {
                    return 1.0;
                }
                
                return 0.0;
            }

            // Names are compared exactly and case-sensitively here. Any name other than the four
            // scale and translate names, including an unrecognized one, falls into the rotation
            // branch.
            if (propertyName == AnimationSpecialProperties.ScaleX || propertyName == AnimationSpecialProperties.ScaleY)
            {
                // Only the first ScaleTransform in the group counts. Any later one is ignored.
                foreach (var child in tg.Children)
                {
                    ScaleTransform trans = child as ScaleTransform;
                    if (trans != null)
                    {
                        if (propertyName == AnimationSpecialProperties.ScaleX)
                        {
                            retVal = trans.ScaleX;
                            break;
                        }
                        else
                        {
                            retVal = trans.ScaleY;
                            break;
                        }
                    }
                }

                // With no ScaleTransform in the group, the result is the identity scale 1.0.
                if (retVal == null)
                {
                    retVal = 1.0;
                }
            }
            else if (propertyName == AnimationSpecialProperties.TranslateX || propertyName == AnimationSpecialProperties.TranslateY)
            {
                foreach (var child in tg.Children)
                {
                    TranslateTransform trans = child as TranslateTransform;
                    if (trans != null)
                    {
                        if (propertyName == AnimationSpecialProperties.TranslateX)
                        {
                            retVal = trans.X;
                            break;
                        }
                        else
                        {
                            retVal = trans.Y;
                            break;
                        }
                    }
                }

                // With no TranslateTransform, the result is a zero offset.
                if (retVal == null)
                {
                    retVal = 0.0;
                }
            }
            else
            {
                // The result is the first RotateTransform's Angle, or 0.0 when there is none.
                foreach (var child in tg.Children)
                {
                    RotateTransform trans = child as RotateTransform;
                    if (trans != null)
                    {
                        retVal = trans.Angle;
                        break;
                    }
                }

                if (retVal == null)
                {
                    retVal = 0.0;
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// Adds a transform group
        /// </summary>
        /// <param name="tg">the transform group</param>
        /// <param name="name">name of the property</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        private static void AddTransform(TransformGroup tg, string name)
        {
            // Appends four fresh transforms at their defaults in the order scale, skew, rotate,
            // translate. Appended to an empty group, they put scale at index 0, rotate at 2 and
            // translate at 3.
            ScaleTransform st = new ScaleTransform();
            tg.Children.Add(st);
            SkewTransform skew = new SkewTransform();
            tg.Children.Add(skew);
            RotateTransform rt = new RotateTransform();
            tg.Children.Add(rt);
            TranslateTransform trans = new TranslateTransform();
            tg.Children.Add(trans);
        }

        /// <summary>
        /// Adds a transform if needed
        /// </summary>
        /// <param name="xamlElement">XamlElement to modify</param>
        /// <param name="name">name of the desired property</param>
        public static void MaybeAddTransform(XamlElement xamlElement, string name)
        {
            // needed becomes true once a transform of the type the name requires already exists in
            // the group. Only in that case is nothing appended.
            bool needed = false;

            object o = xamlElement.GetValueProperty(new PropertyIdentifier("RenderTransform"));
            TransformGroup tg = o as TransformGroup;
            if (tg != null && tg.Children != null)
            {
                foreach (Transform child in tg.Children)
                {
                    // A name matching none of the three branches never sets needed, so the whole
                    // default set gets appended.
                    if (name == AnimationSpecialProperties.ScaleX || name == AnimationSpecialProperties.ScaleY)
                    {
                        ScaleTransform trans = child as ScaleTransform;
                        if (trans == null)
                        {
                            continue;
                        }

                        needed = true;
                        break;
                    }
                    else if (name == AnimationSpecialProperties.TranslateX || name == AnimationSpecialProperties.TranslateY)
                    {
                        TranslateTransform trans = child as TranslateTransform;
                        if (trans == null)
                        {
                            continue;
                        }

                        needed = true;
                        break;
                    }
                    else if (name == AnimationSpecialProperties.RotationAngle)
                    {
                        RotateTransform trans = child as RotateTransform;
                        if (trans != null)
                        {
                            needed = true;
                            break;
                        }
                    }
                }

                // When the required type is missing, all four transforms are appended, not only
                // the missing one. For example, a group holding only a ScaleTransform, asked for
                // RotationAngle, gains scale, skew, rotate and translate. Its original
                // ScaleTransform stays the first one, which the other methods keep using.
                if (!needed)
                {
                    AddTransform(tg, name);
                }
            }
            else
            {
                // With no group or no children collection, a new group holding the default set
                // replaces whatever RenderTransform held, such as a single non-group transform.
                tg = new TransformGroup();
                AddTransform(tg, name);
            }

            // The group is written back in every case, even when no transform was added.
            xamlElement.SetValueProperty(new PropertyIdentifier("RenderTransform"), tg, false);            
        }

        /// <summary>
        /// Finds the transform index
        /// </summary>
        /// <param name="selectedElement">the selected element</param>
        /// <param name="name">name of property</param>
        /// <returns>index of transform</returns>
        private static int FindTransformIndex(FrameworkElement selectedElement, string name)
        {       
            int i = 0;

            FrameworkElement element = selectedElement;
            XamlElement model = (XamlElement)element.GetModelForVisual();

            object o = model.GetValueProperty(new PropertyIdentifier("RenderTransform"));
            TransformGroup tg = o as TransformGroup;
            // With no group, the index is 0.
            if (tg == null || tg.Children == null)
            {
                return 0;
            }
            
            foreach (var child in tg.Children)
            {
                if (name == AnimationSpecialProperties.ScaleX || name == AnimationSpecialProperties.ScaleY)
                {
                    ScaleTransform trans = child as ScaleTransform;
                    if (trans != null)
                    {
                        return i;
                    }
                }
                else if (name == AnimationSpecialProperties.TranslateX || name == AnimationSpecialProperties.TranslateY)
                {
                    TranslateTransform trans = child as TranslateTransform;
                    if (trans != null)
                    {
                        return i;
                    }
                }
                else if (name == AnimationSpecialProperties.RotationAngle)
                {
                    RotateTransform trans = child as RotateTransform;
                    if (trans != null)
                    {
                        return i;
                    }
                }

                // Each child that does not match moves the index on by one.
                ++i;
            }

            // With no match, the result is the child count, which is the index a newly appended
            // transform would take. For example, a group of skew and translate asked for ScaleX
            // returns 2. A name that is not special also returns the count.
            return i;
        }

        /// <summary>
        /// Convert a property name to it's private representation
        /// which could be a UIElement.RenderTransform property name.
        /// </summary>
        /// <param name="selectedElement">the selected element</param>
        /// <param name="name">The name of the property</param>
        /// <returns>The private property name</returns>
        public static string NameToPropertyPath(FrameworkElement selectedElement, string name)
        {
            // A name containing a dot is treated as an owner-qualified property and wrapped in
            // parentheses, so "Control.Foreground" becomes "(Control.Foreground)".
            // PropertyPathToName strips the parentheses again.
            if (name.Contains("."))
            {
                return "(" + name + ")";
            }

            // The switch is case-sensitive on the five constants. Any other name is returned
            // unchanged.
            switch (name)
            {
                case AnimationSpecialProperties.ScaleX:
                    {
                        // The index comes from the selected element's current RenderTransform
                        // group. After MaybeAddTransform has built the default set, ScaleX becomes
                        // "(UIElement.RenderTransform).Children[0].ScaleX" and RotationAngle uses
                        // Children[2].
                        return "(UIElement.RenderTransform).Children[" + AnimationSpecialProperties.FindTransformIndex(selectedElement, name) + "].ScaleX";
                    }
                
                case AnimationSpecialProperties.ScaleY:
                    {
                        return "(UIElement.RenderTransform).Children[" + AnimationSpecialProperties.FindTransformIndex(selectedElement, name) + "].ScaleY";
                    }
                
                case AnimationSpecialProperties.TranslateX:
                    {
                        return "(UIElement.RenderTransform).Children[" + AnimationSpecialProperties.FindTransformIndex(selectedElement, name) + "].X";
                    }
                
                case AnimationSpecialProperties.TranslateY:
                    {
                        return "(UIElement.RenderTransform).Children[" + AnimationSpecialProperties.FindTransformIndex(selectedElement, name) + "].Y";
                    }

                case AnimationSpecialProperties.RotationAngle:
                    {
                        return "(UIElement.RenderTransform).Children[" + AnimationSpecialProperties.FindTransformIndex(selectedElement, name) + "].Angle";
                    }
                
                default:
                    return name;
            }
        }
        
        /// <summary>
        /// Convert a private representation to a public property name
        /// </summary>
        /// <param name="path">the path</param>
        /// <returns>the property name</returns>
        public static string PropertyPathToName(string path)
        {
            // The split is computed up front but used only by the last-segment lookup.
            string[] parts = path.Split(new char[] { '.' });

            // Brush color paths must be checked before the parenthesis rule, because they also
            // start with "(" and end with ")". Otherwise
            // "(Control.Background).(SolidColorBrush.Color)" would only lose its outer parentheses
            // instead of mapping to "Background".
            if (path.EndsWith(".Color)", StringComparison.Ordinal))
            {
                return GetBrushPropertyName(path);
            }
            
            // This undoes the wrapping that NameToPropertyPath applies to dotted names. Transform
            // paths end in a member name rather than ")", so they pass on to the next step.
            if (path.StartsWith("(", StringComparison.Ordinal) && path.EndsWith(")", StringComparison.Ordinal))
            {
                return path.Substring(1, path.Length - 2);
            }
            
            // Only the last dotted segment decides. "(UIElement.RenderTransform).Children[3].X"
            // ends in "X" and maps to TranslateX. Any other path whose last segment is exactly X,
            // Y, Angle, ScaleX or ScaleY maps to the special name too.
            string lastPart = parts[parts.Length - 1];
            switch (lastPart)
            {
                case ScaleX:
                    {
                        return AnimationSpecialProperties.ScaleX;
                    }
                
                case ScaleY:
                    {
                        return AnimationSpecialProperties.ScaleY;
                    }
                
                case "X":
                    {
                        return AnimationSpecialProperties.TranslateX;
                    }
                
                case "Y":
                    {
                        return AnimationSpecialProperties.TranslateY;
                    }

                case "Angle":
                    {
                        return AnimationSpecialProperties.RotationAngle;
                    }
                
                // Any other path, including a plain name without dots, comes back unchanged.
                default:
                    return path;
            }
        }

        /// <summary>
        /// Gets the property from a color animation path
        /// </summary>
        /// <param name="path">The path</param>
        /// <returns>the Property name</returns>
        private static string GetBrushPropertyName(string path)
        {
            // Takes the second dotted segment and drops its last character, the ")" that closes
            // the first group. For example, "(Control.Background).(SolidColorBrush.Color)" splits
            // into "(Control", "Background)", "(SolidColorBrush", "Color)", which gives
            // "Background".
            string[] parts = path.Split(new char[] { '.' });
            string prop = parts[1];
            return prop.Substring(0, prop.Length - 1);
        }
        
        /// <summary>
        /// Set the value of a special property
        /// </summary>
        /// <param name="xamlElement">the selected element</param>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="value">The value</param>
        public static void SetSpecialPropertyValue(XamlElement xamlElement, string propertyName, object value)
        {
            // Starts from the model's current RenderTransform. When that is not a TransformGroup,
            // a new empty group is used, so a single existing non-group transform is replaced.
            object o = xamlElement.GetValueProperty(new PropertyIdentifier("RenderTransform"));
            TransformGroup tg = o as TransformGroup;
            if (tg == null)
            {
                tg = new TransformGroup();
            }
            
            // found marks that the first transform of the needed type was updated in place.
            // Otherwise a new transform is appended.
            bool found = false;
            // These comparisons are exact and case-sensitive. Any name outside the four scale and
            // translate names takes the rotation branch.
            if (propertyName == AnimationSpecialProperties.ScaleX || propertyName == AnimationSpecialProperties.ScaleY)
            {
                foreach (var child in tg.Children)
                {
                    ScaleTransform trans = child as ScaleTransform;
                    if (trans != null)
                    {
                        if (propertyName == AnimationSpecialProperties.ScaleX)
                        {
                            // value must be a boxed double. Unboxing a boxed int or any other type
                            // throws InvalidCastException.
                            trans.ScaleX = (double)value;
                            found = true;
                            break;
                        }
                        else
                        {
                            trans.ScaleY = (double)value;
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    // A new ScaleTransform sets only the requested axis; the other axis keeps its
                    // default of 1.
                    ScaleTransform trans = new ScaleTransform();
                    if (propertyName == AnimationSpecialProperties.ScaleX)
                    {
                        trans.ScaleX = (double)value;
                    }
                    else
                    {
                        trans.ScaleY = (double)value;
                    }

                    tg.Children.Add(trans);
                }
            }
            else if (propertyName == AnimationSpecialProperties.TranslateX || propertyName == AnimationSpecialProperties.TranslateY)
            {
                foreach (var child in tg.Children)
                {
                    TranslateTransform trans = child as TranslateTransform;
                    if (trans != null)
                    {
                        if (propertyName == AnimationSpecialProperties.TranslateX)
                        {
                            trans.X = (double)value;
                            found = true;
                            break;
                        }
                        else
                        {
                            trans.Y = (double)value;
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    // A new TranslateTransform sets only the requested offset; the other keeps its
                    // default of 0.
                    TranslateTransform trans = new TranslateTransform();
                    if (propertyName == AnimationSpecialProperties.TranslateX)
                    {
                        trans.X = (double)value;
                    }
                    else
                    {
                        trans.Y = (double)value;
                    }

                    tg.Children.Add(trans);
                }
            }
            else
            {
                foreach (var child in tg.Children)
                {
                    RotateTransform trans = child as RotateTransform;
                    if (trans != null)
                    {
                        trans.Angle = (double)value;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    RotateTransform trans = new RotateTransform();
                    trans.Angle = (double)value;
                    tg.Children.Add(trans);
                }
            }
            
            // The group is always written back, whether its transforms were updated in place, one
            // was appended, or the group itself is new.
            xamlElement.SetValueProperty(new PropertyIdentifier("RenderTransform"), tg, false);
        }

        /// <summary>
        /// List of special property names
        /// </summary>
        private static string[] _specialPropertyNames = new string[] { ScaleX, ScaleY, TranslateX, TranslateY, RotationAngle };
    }    
}
