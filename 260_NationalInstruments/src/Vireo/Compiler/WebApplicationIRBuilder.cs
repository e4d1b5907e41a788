/*
 * Builds the intermediate representation for a web application component and attaches per-member
 * data for later compile steps. For each member, UpdateComponentMember runs the base update first.
 * It then copies the HTML file name and the dependency-injection flag from the item's
 * configuration properties into two named sparse attributes on the member's DfirRoot. The public
 * static getters read back whatever UpdateComponentMember last stored for that member.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// An IR Builder for Web Application.
    /// </summary>
    internal sealed class WebApplicationIRBuilder : BuildableComponentIRBuilder
    {
        /// <summary>
        /// Names of the two sparse attributes. Tokens are looked up by these descriptors, so every
        /// get and set on one root reaches the same storage.
        /// </summary>
        private static readonly AttributeDescriptor _isInjectJSLibraryDependencyAttributeDescriptor = new AttributeDescriptor("WebApplicationIRBuilder_ComponentMemberIsInjectJSLibraryDependencyAttribute", true);
        private static readonly AttributeDescriptor _htmlNameAttributeDescriptor = new AttributeDescriptor("WebApplicationIRBuilder_ComponentMemberHtmlNameAttribute", true);

        /// <summary>
        /// Wraps the file name so it can be stored as a sparse attribute value; the injection flag
        /// below is wrapped the same way.
        /// </summary>
        private class WebApplicationHtmlNameAttribute
        {
            public string TopLevelHtmlFileName { get; set; }
        }

        private class WebApplicationIsInjectJSLibraryDependenciesAttribute
        {
            public bool IsInjectJSLibraryDependenciesEnabled { get; set; }
        }

        /// <inheritdoc/>
        public override DfirRootRuntimeType RuntimeType => WebApplicationComponentMocPluginPlugin.WebApplicationRuntimeType;

        /// <inheritdoc/>
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // Each build creates a web application root for the targeted platform from the given
            // DfirRoot.
            return WebApplicationRoot.Create(dfirRoot, targetedPlatform);
        }

        /// <inheritdoc/>
        protected override void UpdateComponentMember(ComponentMember componentMember, EnvoyInformation memberEnvoy)
        {
            // The base update runs first, and the two values below are added on top of it.
            base.UpdateComponentMember(componentMember, memberEnvoy);
            var properties = ActiveComponentConfiguration.GetComponentItemProperties(memberEnvoy);

            // Members not marked top-level get an empty name here, because GetHtmlFileName returns
            // empty for them. Top-level members get the stored or derived name, for example
            // Main.html for Main.vi.
            var htmlName = WebApplicationComponentSubtype.GetHtmlFileName(properties, memberEnvoy.Name.Last);
            SetTopLevelHtmlFileName(componentMember, htmlName);

            // Read from the same properties object as the name, so both attributes reflect one
            // configuration.
            var isInjectEnabled = InjectJSLibraryDependenciesProperty.IsInjectJSLibraryDependenciesEnabled(properties);
            SetIsInjectJSLibraryDependenciesEnabled(componentMember, isInjectEnabled);
        }

        /// <summary>
        /// Gets whether jsLibraryDependencies should be injected or not.
        /// </summary>
        public static bool IsInjectJSLibraryDependenciesEnabled(ComponentMember componentMember)
        {
            return GetWebApplicationIsInjectJSLibraryDependenciesSparseAttributeToken(componentMember.DfirRoot)[componentMember].IsInjectJSLibraryDependenciesEnabled;
        }

        /// <summary>
        /// Sets whether jsLibraryDependencies should be injected or not.
        /// </summary>
        /// <param name="componentMember">The component member.</param>
        private void SetIsInjectJSLibraryDependenciesEnabled(ComponentMember componentMember, bool isInjectJSLibraryDependenciesEnabled)
        {
            // Each call replaces the whole attribute object rather than changing the existing one.
            GetWebApplicationIsInjectJSLibraryDependenciesSparseAttributeToken(componentMember.DfirRoot)[componentMember] = new WebApplicationIsInjectJSLibraryDependenciesAttribute() { IsInjectJSLibraryDependenciesEnabled = isInjectJSLibraryDependenciesEnabled };
        }

        private static SparseAttributeToken<WebApplicationIsInjectJSLibraryDependenciesAttribute> GetWebApplicationIsInjectJSLibraryDependenciesSparseAttributeToken(DfirRoot root)
        {
            // The token is created on first use, so reading and writing need no separate setup
            // step.
            return root.GetOrCreateNamedSparseAttributeToken<WebApplicationIsInjectJSLibraryDependenciesAttribute>(_isInjectJSLibraryDependencyAttributeDescriptor);
        }

        /// <summary>
        /// Gets the top-level HTML file name.
        /// </summary>
        /// <param name="componentMember">The component member.</param>
        public static string GetTopLevelHtmlFileName(ComponentMember componentMember)
        {
            return GetWebApplicationHtmlNameSparseAttributeToken(componentMember.DfirRoot)[componentMember].TopLevelHtmlFileName;
        }

        /// <summary>
        /// Sets the top-level HTML file name.
        /// </summary>
        /// <param name="componentMember">The component member.</param>
        /// <param name="topLevelHtmlFileName">The file name to set.</param>
        public static void SetTopLevelHtmlFileName(ComponentMember componentMember, string topLevelHtmlFileName)
        {
            // Replaces any name stored for the member, including the one UpdateComponentMember
            // recorded.
            GetWebApplicationHtmlNameSparseAttributeToken(componentMember.DfirRoot)[componentMember] = new WebApplicationHtmlNameAttribute() { TopLevelHtmlFileName = topLevelHtmlFileName };
        }

        private static SparseAttributeToken<WebApplicationHtmlNameAttribute> GetWebApplicationHtmlNameSparseAttributeToken(DfirRoot root)
        {
            // Uses the same get-or-create lookup as the injection token, keyed by the name
            // descriptor instead.
            return root.GetOrCreateNamedSparseAttributeToken<WebApplicationHtmlNameAttribute>(_htmlNameAttributeDescriptor);
        }
    }
}
