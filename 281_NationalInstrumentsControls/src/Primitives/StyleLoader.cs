/*
 * An attached StylePath property that, when set on a Control, loads a XAML ResourceDictionary from
 * the application's resources by that path and assigns the Style found in it under StyleKey, or
 * under the control's own type when StyleKey is unset. Dictionaries are fetched through a cache
 * keyed by path that uses LoadResourceDictionary as its loader. Before parsing, each xmlns:ni
 * declaration without an assembly part gets this assembly's name appended, so ni-prefixed types
 * resolve to this library when XamlReader parses the text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    public static class StyleLoader
    {
        private const string XmlNamespacePrefix = "xmlns:ni";
        private const string XmlNamespaceAssembly = ";assembly=";

        /// <summary>
        /// StyleKey must be set before StylePath, because only a change of StylePath triggers the
        /// lookup that reads StyleKey.
        /// </summary>
        public static readonly DependencyProperty StylePathProperty = DependencyProperty.RegisterAttached("StylePath", typeof(string), typeof(StyleLoader), new PropertyMetadata(OnStylePathChanged));
        public static readonly DependencyProperty StyleKeyProperty = DependencyProperty.RegisterAttached("StyleKey", typeof(Type), typeof(StyleLoader), new PropertyMetadata(null));
        
        /// <summary>
        /// The simple assembly name, without version or culture, appended to the ni namespace
        /// declarations.
        /// </summary>
        private static readonly string _assemblyName = new AssemblyName(typeof(StyleLoader).Assembly.FullName).Name;
        /// <summary>
        /// Parsed dictionaries keyed by style path, loaded through LoadResourceDictionary when a
        /// path is first requested.
        /// </summary>
        private static readonly LazyMap<string, ResourceDictionary> _styleCache = new LazyMap<string, ResourceDictionary>(LoadResourceDictionary);
        
        public static string GetStylePath(DependencyObject element)
        {
            return (string)element.GetValue(StylePathProperty);
        }

        public static void SetStylePath(DependencyObject element, string value)
        {
            element.SetValue(StylePathProperty, value);
        }

        public static Type GetStyleKey(DependencyObject element)
        {
            return (Type)element.GetValue(StyleKeyProperty);
        }

        public static void SetStyleKey(DependencyObject element, Type value)
        {
            element.SetValue(StyleKeyProperty, value);
        }

        private static ResourceDictionary LoadResourceDictionary(string path)
        {
            Uri relativeUri = new Uri(path, UriKind.Relative);
            // The relative URI is resolved against the application's resources by
            // Application.GetResourceStream.
            StreamResourceInfo info = Application.GetResourceStream(relativeUri);
            string xaml;
            using (StreamReader sr = new StreamReader(info.Stream))
            {
                xaml = sr.ReadToEnd();

                // Example: xmlns:ni="clr-namespace:X" is rewritten to
                // xmlns:ni="clr-namespace:X;assembly=" followed by the assembly name; declarations
                // that already name an assembly are kept as they are.
                int index = xaml.IndexOf(XmlNamespacePrefix, StringComparison.Ordinal);
                while (index > 0)
                {
                    // The namespace value lies between the first two double quotes after the
                    // prefix.
                    int quoteStart = xaml.IndexOf('"', index);
                    int quoteEnd = xaml.IndexOf('"', quoteStart + 1);
                    string xmlNamespace = xaml.Substring(quoteStart + 1, quoteEnd - quoteStart - 1);
                    if (!xmlNamespace.Contains(XmlNamespaceAssembly))
                    {
                        string beforeNamespace = xaml.Substring(0, quoteStart + 1);
                        string afterNamespace = xaml.Substring(quoteEnd);
                        xaml = beforeNamespace + xmlNamespace + XmlNamespaceAssembly + _assemblyName + afterNamespace;
                    }

                    // Searching from index + 1 moves past the declaration just handled; the
                    // rewrite changes only text after index, so positions before it stay valid.
                    index = xaml.IndexOf(XmlNamespacePrefix, index + 1, StringComparison.Ordinal);
                }

                object resourceDictionary = XamlReader.Parse(xaml);
                return resourceDictionary.AssertType<ResourceDictionary>();
            }
        }

        private static void OnStylePathChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            Control element = sender.AssertType<Control>();
            string stylePath = args.NewValue.AssertType<string>();
            // Without an explicit StyleKey, the control's runtime type is the resource key.
            Type styleKey = GetStyleKey(element) ?? element.GetType();
            ResourceDictionary resourceDictionary = _styleCache[stylePath];
            Style style = resourceDictionary[styleKey].AssertType<Style>();
            element.Style = style;
        }
    }
}
