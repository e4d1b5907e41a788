/*
 * Represents a referenced .NET assembly, identified by a name, a file path, or both. The assembly
 * is loaded lazily on the first read of the Assembly property, which Initialize and first attach
 * both trigger. Once loaded, its qualified objects are registered with the root scope a single
 * time, its designer resource dictionary is loaded, and it is added to the composition host.
 * Registration is retried from OnRootScopeChanged, because the root scope may not exist yet when
 * the assembly loads. Definition is not supported and throws.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using System.ComponentModel.Composition;
using ContentState = NationalInstruments.SourceModel.Modeling.ContentState;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.SourceModel.Envoys
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(AssemblyReference))]
    public sealed class AssemblyReference : Envoy
    {
        private const string DesignerResourcesName = "Resources/LabviewDesignerResources.xaml";

        /// <summary>
        /// Set only after registration actually happens, so repeated loads, attaches and root-scope
        /// changes never register the assembly's objects twice.
        /// </summary>
        bool _addedToRootScope;
        string _assemblyPath;
        string _assemblyName;
        Assembly _assembly;
        ResourceDictionary _designerResources;

        // needed because envoys are discovered in the MEF catalog
        public AssemblyReference()
        {
        }

        private void AddToRootScope()
        {
            if (_addedToRootScope == false)
            {
                // If either the scope or the assembly is missing, the flag stays false so a later
                // root-scope change or attach can retry.
                if (RootScope != null && _assembly != null)
                {
                    _addedToRootScope = true;
                    RootScope.RegisterAssemblyQualifiedObjects(_assembly);
                }
            }
        }

        protected internal override void OnRootScopeChanged(RootScope oldRootScope)
        {
            base.OnRootScopeChanged(oldRootScope);
            AddToRootScope();
        }

        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);

            // attaching assembly reference will trigger addition of signals to the LabVIEW library (SourceModel)
            // therefore, load the assembly during first attach
            var assembly = Assembly;

            // Covers the case where the assembly was loaded earlier, before a root scope was
            // available, so the getter's own registration attempt did nothing.
            AddToRootScope();
        }

        public override Definition Definition
        {
            get
            {
                // An assembly reference has no definition, so reading the inherited
                // DefaultQualifiedName on this envoy throws as well.
                throw new InvalidOperationException();
            }
        }

        public string AssemblyName { get { return _assemblyName; } }
        public string AssemblyPath { get { return _assemblyPath; } }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile", Justification = "This probably will not stay this way")]
        public Assembly Assembly
        {
            get
            {
                // Loading happens at most once after success; if both name and path are empty
                // nothing loads, null is returned, and every later read tries again.
                if (_assembly == null)
                {
                    //Find the assembly
                    if (string.IsNullOrEmpty(_assemblyPath) && !string.IsNullOrEmpty(_assemblyName))
                    {
                        // A name alone goes through normal assembly binding; whenever a path is
                        // present it takes precedence and the file is loaded directly.
                        _assembly = Assembly.Load(_assemblyName);
                    }
                    else if (!string.IsNullOrEmpty(_assemblyPath))
                    {
                        _assembly = Assembly.LoadFile(_assemblyPath);
                    }

                    //Register the qualified objects if valid assembly
                    if (_assembly != null)
                    {
                        AddToRootScope();
                        InitializeDesignerSupport();
                    }
                }
                return _assembly;
            }
        }

        /// <summary>
        /// Match by name and location/path
        /// </summary>
        public bool Matches(string assemblyName, string assemblyPath)
        {
            // A stored empty value matches only an empty argument, and a stored value must equal
            // its argument exactly; e.g. stored name "A" with no path gives Matches("A", null)
            // true but Matches("A", "x.dll") false.
            if (string.IsNullOrEmpty(_assemblyName) && !string.IsNullOrEmpty(assemblyName))
            {
                return false;
            }

            if (string.IsNullOrEmpty(_assemblyPath) && !string.IsNullOrEmpty(assemblyPath))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(_assemblyPath) && _assemblyPath != assemblyPath)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(_assemblyName) && _assemblyName != assemblyName)
            {
                return false;
            }

            return true;
        }

        public void Initialize(string assemblyName, string assemblyPath)
        {
            _assemblyName = assemblyName;
            _assemblyPath = assemblyPath;

            // At least one of the two arguments must be non-empty, because the loaded assembly is
            // dereferenced below without a null check.
            var assembly = Assembly;
            if (_assemblyName == null)
            {
                // A path-only reference records the loaded assembly's full name, so later name
                // comparisons have a value to use.
                _assemblyName = assembly.FullName;
            }

            //Set default naming - worry about language and PM specifics later
            Name = new QualifiedName(new AssemblyName(assembly.FullName).Name);
        }

        public ImageSource Icon
        {
            // Every assembly reference shows the same placeholder image.
            get { return ResourceHelpers.LoadBitmapImage(this, "Shell/Images/placeholder_16x16.png"); }
        }

        public ResourceDictionary DesignerResources
        {
            // Null until the assembly loads, and it stays null when the assembly lacks the
            // designer resource file.
            get { return _designerResources; } 
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile", Justification = "Stupid rule")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch any assembly load failure")]
        private void InitializeDesignerSupport()
        {
            //Try loading hte designer support resources
            try
            {
                // Called from the Assembly getter after the field is set, so this read returns the
                // cached assembly instead of loading again.
                _designerResources = ResourceHelpers.LoadDictionary(Assembly, DesignerResourcesName);
            }
            catch (UriFormatException)
            {
                // UriFormatExceptions can occur if the designer resources file does not exist in the assembly.
            }

            //Now the assemblies

            try
            {
                // Composition failures are swallowed so that loading still hands back the
                // assembly.
                Host.AddToComposition(Assembly);
            }
            catch (ChangeRejectedException)
            {
                // ChangeRejectedExceptions can occur from delayed validation checks of MEF metadata,
                // for example when the assembly references another assembly added to the root scope
            }
        }
    }
}
