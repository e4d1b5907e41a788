/*
 * Exported as a non-shared loader definition under its own model definition type string, and
 * lazily resolves a reflection Assembly for the loader from its Location or its Name. Once a load
 * succeeds, the result is cached in _assembly and returned on every later call.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// NonShared gives each import its own instance, and the three exports let imports of any of
    /// the three contracts find this type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(AssemblyLoaderDefinition))]
    [Export(typeof(LoaderDefinition))]
    [Export(typeof(Definition))]
    [ModelDefinitionType(AssemblyModelDefinitionTypeString)]
    public class AssemblyLoaderDefinition : LoaderDefinition
    {
        /// <summary>
        /// Used to locate the resources needed for metadata loading.
        /// </summary>
        public string DesignerResourcesName { get; set; }

        /// <summary>
        /// Equals the type's full name; DefinitionReference picks a default definition by comparing
        /// this metadata value with its DocumentTypeIdentifier.
        /// </summary>
        public const string AssemblyModelDefinitionTypeString = "NationalInstruments.SourceModel.Envoys.AssemblyLoaderDefinition";

        /// <summary>
        /// Stays null until a load succeeds.
        /// </summary>
        private Assembly _assembly;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile", Justification = "This probably will not stay this way")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch any assembly load failure")]
        public Assembly Assembly
        {
            get
            {
                // Loaded from the location when one is set, else by name; a failure returns null and the next
                // call tries again.
                if (_assembly == null && (!string.IsNullOrEmpty(Location) || !string.IsNullOrEmpty(Name.ToString())))
                {
                    try
                    {
                        // LoadFile takes a file path, which must be absolute; Load takes an
                        // assembly display name.
                        _assembly = !string.IsNullOrEmpty(Location) ? Assembly.LoadFile(Location) : Assembly.Load(Name.ToString());
                    }
                    catch (Exception)
                    {
                        // The exception is swallowed and _assembly stays null.
                        return null;
                    }
                }
                return _assembly;
            }
        }
    }
}
