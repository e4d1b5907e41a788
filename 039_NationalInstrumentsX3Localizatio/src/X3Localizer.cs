/*
 * Looks up localized strings from resource sets embedded in this assembly. It can be used as a
 * markup extension through the instance ProvideValue, or called through the static GetString
 * overloads, and both routes end in the private static ProvideValue. That method builds a resource
 * base name, takes one cached ResourceManager per name from a locked dictionary, and reads the key
 * for Culture. Culture must be set exactly once before any lookup. Setting it also pushes the
 * value into the static Culture property of every other class in the assembly.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using System.Reflection;
using System.Globalization;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Localization
{
    public class X3Localizer : NationalInstruments.Core.LocalizerExtension
    {
        public static bool EducationVersion { get; set; }
        /// <summary>
        /// Returned whenever a lookup yields null, so callers get this marker instead of null.
        /// </summary>
        private const string MissingString = "##MISSING##";
        private const string X3AssemblyName = "NationalInstruments.X3.Localization";
        private const string DefaultResourceName = "GeneralEditor";

        private static Assembly _myAssembly = Assembly.GetExecutingAssembly();
        /// <summary>
        /// Keyed by the full resource base name and locked on itself, so each manager is created
        /// once even when threads race.
        /// </summary>
        private static Dictionary<string, ResourceManager> _myResourceManagers = new Dictionary<string, ResourceManager>();

        private static bool _cultureHasBeenSet = false;
         private static CultureInfo _culture;
         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         public static CultureInfo Culture
         {
             get
             {
                 // Reading before the setter has run throws, so every lookup depends on Culture
                 // being set first.
                 if (!_cultureHasBeenSet)
                 {
                     throw new InvalidOperationException("Trying to get X3Localizer.Culture before it has been set");
                 }
                 return _culture;
             }
             set
             {
                 // Set-once rule: a second assignment throws even if it is the same value, and
                 // assigning null also counts as the one set.
                 if (_cultureHasBeenSet)
                 {
                     throw new InvalidOperationException("Trying to set X3Localizer.Culture more than once");
                 }
                 _cultureHasBeenSet = true;
                 _culture = value;
                 if (_culture != null)
                 {

                     //Set the Culture for all resources in the X3 Localization assembly
                     Type[] resourceTypes = typeof(X3Localizer).Assembly.GetTypes();
                     foreach (Type type in resourceTypes)
                     {
                         // For each class other than this one, reflection finds a public static
                         // Culture property, inherited ones included, and calls its setter even if
                         // the setter is not public.
                         if (type.IsClass && type != typeof(X3Localizer))
                         {
                             PropertyInfo property = type.GetProperty("Culture", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                             MethodInfo setMethod = property.GetSetMethod(true);
                             setMethod.Invoke(null, new object[] { _culture });
                         }
                     }
                     return;
                 }
                 // When null is assigned, the stored culture becomes en-US, but the other classes'
                 // Culture properties are left untouched.
                 _culture = new CultureInfo("en-US");
         }
        }

        public string Resource { get; set; }

        public bool HasRetailAndEdu { get; set; }

        public static bool HasDatalogging { get; set; }
        
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Key comes from the base extension class, and this path passes false for allowing
            // empty strings.
            return ProvideValue(Resource, Key, HasRetailAndEdu, false);
        }

        private static bool _cultureForNumericTypesHasBeenSet = false;
        private static CultureInfo _cultureForNumericTypes;
        public static CultureInfo CultureForNumericTypes
        {
            get
            {
                if(!_cultureForNumericTypesHasBeenSet)
                {
                    // The flag is set before Culture is read, and the first read copies Culture,
                    // so Culture must already be set.
                    _cultureForNumericTypesHasBeenSet = true;
                    _cultureForNumericTypes = Culture;
                    if (_cultureForNumericTypes != null && Helpers.IsMac && _cultureForNumericTypes.Name == "ar")
                    {
                        //Strict Mac harness mapping for Arabic causes culture to be set to ar rather than ar-eg as in Windows.
                        //This leads to arabic characters to appear in String.Format(cutlure => culture of resources) used to
                        //convert numeric values.
                        _cultureForNumericTypes = new CultureInfo("en-US");
                    }
                }
                return _cultureForNumericTypes;
            }
        }

        public static string GetString(string resource, string key)
        {
            return GetString(resource, key, false);
        }

        public static string GetString(string resource, string key, bool allowEmptyStrings)
        {
            return ProvideValue(resource, key, false, allowEmptyStrings) as string;
        }

        private static object ProvideValue(string resource, string key, bool hasRetailAndEdu, bool allowNulEmptyStrings)
        {
            string value = null;

            if(hasRetailAndEdu && X3Localizer.EducationVersion)
            {                
                // Because && binds tighter than ||, this reads as (not either tooltip key) or
                // HasDatalogging. For example, in the education version "Foo" becomes "FooEdu",
                // while "TooltipAddProgram" keeps its name unless HasDatalogging is true.
                if (key != nameof(GeneralEditor.TooltipAddProgram) && key != nameof(Toolbar.TooltipProgramList) || HasDatalogging)
                {                    
                    key += "Edu";
                }
            }

            // For example, resource "Toolbar" gives "NationalInstruments.X3.Localization.Toolbar",
            // and a null or empty resource gives
            // "NationalInstruments.X3.Localization.GeneralEditor".
            var resourceAssemblyName = X3AssemblyName + "." + (string.IsNullOrEmpty(resource) ? DefaultResourceName : resource);

            ResourceManager manager = null;
            if (value == null)
            {
                lock (_myResourceManagers)
                {
                    if (_myResourceManagers.ContainsKey(resourceAssemblyName))
                    {
                        manager = _myResourceManagers[resourceAssemblyName];
                    }
                    else
                    {
                        // Creating the manager does not check that the resource exists. A missing
                        // resource shows up later, at GetString, as
                        // MissingManifestResourceException.
                        var resourceManager = new ResourceManager(resourceAssemblyName, _myAssembly);
                        manager = resourceManager;
                        _myResourceManagers.Add(resourceAssemblyName, resourceManager);
                    }
                }

                if (manager != null)
                {
                    try
                    {
                        // A blank or whitespace key skips the lookup and ends up as the marker.
                        if (!String.IsNullOrWhiteSpace(key))
                        {
                            // Reading Culture here throws InvalidOperationException if it was
                            // never set, and that exception is not caught below.
                            value = manager.GetString(key, Culture);
                        }
                    }
                    catch (MissingManifestResourceException)
                    {
                        value = null;
                    }
                }
            }

            // ResourceManager.GetString returns null for an absent key, and the catch above also
            // leaves null, so both cases get the marker.
            if (value == null)
            {
                value = MissingString;
            }

            return value;
        }
    }
}
