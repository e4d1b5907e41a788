using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Wpf License Provider base class.
    /// </summary>
    internal abstract class WpfLicenseProviderBase : LicenseProviderBase, IDisposable
    {
        /// <summary>
        /// The same one-element ring is shared by all providers. It holds the BetaRelease license
        /// type name as text.
        /// </summary>
        private static readonly string[] _betaLicenseRing = { LicenseType.BetaRelease.ToString() };

        private const bool DebugAllowed = true;

        private LicenseBase _license;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfLicenseProviderBase"/> class.
        /// </summary>
        /// <param name="featureName">The name of feature license.</param>
        protected WpfLicenseProviderBase(string featureName)
        {
            FeatureName = featureName;
            // All tiers build the same beta license and differ only in feature name. The version
            // number and date window are fixed here.
            _license = new WpfBetaLicense(_betaLicenseRing, featureName, 19, 0, 0, NationalInstruments.Internal.MStudioAssemblyInfo.StartDate, NationalInstruments.Internal.MStudioAssemblyInfo.ExpireDate, DebugAllowed);
        }

        /// <summary>
        /// Gets the name of the license feature associated with the license provider.
        /// </summary>
        protected string FeatureName { get; }

        /// <inheritdoc />
        public override LicenseBase License
        {
            get { return _license; }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // The null check and the reset make a repeated Dispose a no-op. After Dispose, the
            // License property returns null.
            if (_license != null)
            {
                _license.Dispose();
                _license = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // A runtime check made while a design surface is on the call stack is treated as a
            // design-time check. The original context is wrapped, not replaced, so saved keys and
            // services still come from it.
            if (context != null && context.UsageMode == LicenseUsageMode.Runtime && IsWpfDesignTime())
            {
                context = new DesignTimeLicenseContext(context);
            }

            return base.GetLicense(context, type, instance, allowExceptions);
        }

        /// <summary>
        /// Uses a stack walk to determine if the caller came from the Expression Web Designer.
        /// </summary>
        /// <returns><see langword="true" /> if a caller from the Expression library appears in the stack, <see langword="false" /> otherwise.</returns>
        private static bool IsWpfDesignTime()
        {
            // GetFrames may return null, so an empty array is used in its place and the loop then
            // finds no designer frame.
            var frames = new StackTrace().GetFrames() ?? Default<StackFrame>.EmptyArray;
            foreach (var frame in frames)
            {
                var methodInfo = frame.GetMethod();
                // DeclaringType is null for methods that have no declaring type, such as dynamic
                // methods. Those frames are skipped.
                var type = methodInfo.DeclaringType;
                if (type != null)
                {
#pragma warning disable 618
                    // Standard unsanitized call. It should be safe to use string comparison of known full type name strings.
                    if (string.Equals(type.FullName, "Microsoft.Expression.DesignSurface.View.WPFSceneView", StringComparison.Ordinal))
#pragma warning restore 618
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Extends the beta license logic to more robustly handle licensing checking in the face of WPF.
        /// </summary>
        private class WpfBetaLicense : BetaLicense
        {
            public WpfBetaLicense(string[] betaLicenseRing, string featureName, int majorVersion, int minorVersion, int maintenanceVersion, DateTime startDate, DateTime expireDate, bool debugAllowed)
                : base(betaLicenseRing, featureName, majorVersion, minorVersion, maintenanceVersion, startDate, expireDate, debugAllowed)
            {
            }

            /// <summary>
            /// Calls the base license checking logic, but using the variant that can work around the limits of parsing the call stack within WPF.
            /// </summary>
            /// <param name="type">Runtime type to test.</param>
            /// <returns>The type of the licensing provider if it is determined to be the type whose license is being checked; <see langword="null" /> otherwise.</returns>
            /// <remarks>
            /// This method looks for the first type in the call stack matching the licensed type and returns it's assembly.
            /// The implementation uses a simple heuristic to determine if there is an overloaded constructor called directly after a match with the licensed type.
            /// </remarks>
            protected override Assembly ParseCallStack(System.Type type)
            {
                // This overrides the base stack parsing with the variant that searches by
                // attribute.
                return ParseCallStackViaAttributeSearch(type);
            }

            /// <summary>Determines if the current call stack matches the licensed type.</summary>
            /// <param name="currentType">Current TypeStack type.</param>
            /// <param name="nextType">Next TypeStack type.</param>
            /// <param name="licensedType">Specific licensable type.</param>
            /// <returns>
            ///     <see langword="true" /> if match licensable type, <see langword="false" /> otherwise.
            /// </returns>
            protected override bool IsCallingAssembly(Type currentType, Type nextType, Type licensedType)
            {
                // This compares by assembly instead of by the base rule when deciding whether a
                // frame belongs to the licensed type.
                return IsCallingAssemblyUsingAssemblyCompare(currentType, nextType, licensedType);
            }
        }

        /// <summary>
        /// Forwarding wrapper context which returns <see cref="LicenseUsageMode.Designtime"/> for <see cref="UsageMode"/>.
        /// </summary>
        private sealed class DesignTimeLicenseContext : LicenseContext
        {
            /// <summary>
            /// Every member except UsageMode forwards to this parent context.
            /// </summary>
            private readonly LicenseContext _parent;

            public DesignTimeLicenseContext(LicenseContext parent)
            {
                _parent = parent;
            }

            public override LicenseUsageMode UsageMode
            {
                get { return LicenseUsageMode.Designtime; }
            }

            public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
            {
                return _parent.GetSavedLicenseKey(type, resourceAssembly);
            }

            public override object GetService(Type type)
            {
                return _parent.GetService(type);
            }

            public override void SetSavedLicenseKey(Type type, string key)
            {
                _parent.SetSavedLicenseKey(type, key);
            }
        }
    }

    /// <summary>
    /// A license provider class for Wpf StandardLicensed Controls.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "False positive.")]
    internal class WpfStandardLicenseProvider : WpfLicenseProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WpfStandardLicenseProvider"/> class.
        /// </summary>
        public WpfStandardLicenseProvider()
            : base(LicenseManagerFeature.Standard.ToString())
        {
        }
    }

    /// <summary>
    /// A license provider class for Wpf Professional Licensed controls.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "False positive.")]
    internal class WpfProfessionalLicenseProvider : WpfLicenseProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WpfProfessionalLicenseProvider"/> class.
        /// </summary>
        public WpfProfessionalLicenseProvider()
            : base(LicenseManagerFeature.Professional.ToString())
        {
        }
    }

    /// <summary>
    /// A license provider class for Wpf Enterprise Licensed controls.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "False positive.")]
    internal class WpfEnterpriseLicenseProvider : WpfLicenseProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WpfEnterpriseLicenseProvider"/> class.
        /// </summary>
        public WpfEnterpriseLicenseProvider()
            : base(LicenseManagerFeature.Enterprise.ToString())
        {
        }
    }

    /// <summary>
    /// Wpf Professional class for verifying if a license has been granted for a control.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "False positive.")]
    [LicenseProvider(typeof(WpfProfessionalLicenseProvider))]
    [PerformsLicenseCheck]
    [SuppressMessage("Microsoft.Design", "CA1017:MarkAssembliesWithComVisible", Justification = "Compatibility with Wpf license scheme.")]
    internal class WpfProfessionalLicenser : IProxyLicenser
    {
        private readonly Type _licensedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfProfessionalLicenser"/> class.
        /// </summary>
        [SuppressMessage("NationalInstruments.Analyzers.Interop", "NA0004:ClrTypesMustBeExplicitlyMarkedComVisible", Justification = "Internal class.")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Approved solution by .Net team.")]
        public WpfProfessionalLicenser()
        {
            // By calling ValidateLicense in the Empty ctor, there will always be a license cached.  We want to always update on creating, hence the call to Dispose.
            LicenseManager.Validate(typeof(WpfProfessionalLicenser), this).Dispose();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfProfessionalLicenser"/> class.
        /// </summary>
        /// <param name="licensedType">The controls's type.</param>
        [SuppressMessage("NationalInstruments.Analyzers.Interop", "NA0004:ClrTypesMustBeExplicitlyMarkedComVisible", Justification = "Internal class.")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Approved solution by .Net team.")]
        public WpfProfessionalLicenser(Type licensedType)
        {
            // The licensed type must be stored before Validate runs, because Validate receives
            // this instance and can read LicenseType.
            _licensedType = licensedType;

            // By calling ValidateLicense in the Empty ctor, there will always be a license cached.  We want to always update on creating, hence the call to Dispose.
            LicenseManager.Validate(typeof(WpfProfessionalLicenser), this).Dispose();
        }

        /// <inheritdoc />
        public Type LicenseType
        {
            get { return _licensedType; }
        }
    }

    /// <summary>
    /// Wpf Enterprise class for verifying if a license has been granted for a control.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "False positive.")]
    [LicenseProvider(typeof(WpfEnterpriseLicenseProvider))]
    [PerformsLicenseCheck]
    [SuppressMessage("Microsoft.Design", "CA1017:MarkAssembliesWithComVisible", Justification = "Compatibility with Wpf license scheme.")]
    internal class WpfEnterpriseLicenser : IProxyLicenser
    {
        private readonly Type _licensedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfEnterpriseLicenser"/> class.
        /// </summary>
        [SuppressMessage("NationalInstruments.Analyzers.Interop", "NA0004:ClrTypesMustBeExplicitlyMarkedComVisible", Justification = "Internal class.")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Approved solution by .Net team.")]
        public WpfEnterpriseLicenser()
        {
            // By calling ValidateLicense in the Empty ctor, there will always be a license cached.  We want to always update on creating, hence the call to Dispose.
            LicenseManager.Validate(typeof(WpfEnterpriseLicenser), this).Dispose();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfEnterpriseLicenser"/> class.
        /// </summary>
        /// <param name="licensedType">The controls's type.</param>
        [SuppressMessage("NationalInstruments.Analyzers.Interop", "NA0004:ClrTypesMustBeExplicitlyMarkedComVisible", Justification = "Internal class.")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Approved solution by .Net team.")]
        public WpfEnterpriseLicenser(Type licensedType)
        {
            // The licensed type must be stored before Validate runs, because Validate receives
            // this instance and can read LicenseType.
            _licensedType = licensedType;

            // By calling ValidateLicense in the Empty ctor, there will always be a license cached.  We want to always update on creating, hence the call to Dispose.
            LicenseManager.Validate(typeof(WpfEnterpriseLicenser), this).Dispose();
        }

        /// <inheritdoc />
        public Type LicenseType
        {
            get { return _licensedType; }
        }
    }
}
