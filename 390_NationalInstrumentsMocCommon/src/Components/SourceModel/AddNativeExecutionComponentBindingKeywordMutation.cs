using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Adds the native execution keyword of application components ("{http://www.ni.com/LabVIEW.NativeBackEndCompiler}
    /// ComponentExecution_NativeApplication", the keyword the native application subtype gives its components and the
    /// native execution services bind to) to the references of application components that lack it: source file and
    /// embedded references whose model definition type is ComponentDefinition and whose bindings name the application
    /// base type. The keyword is appended after a comma, as the older binding keyword steps do.
    /// </summary>
    internal sealed class AddNativeExecutionComponentBindingKeywordMutation : ForwardMutation
    {
        private const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";
        private const string NativeApplicationExecutionKeyword = "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}ComponentExecution_NativeApplication";

        public AddNativeExecutionComponentBindingKeywordMutation() : base("7.1.0d2", new DateTime(2019, 7, 1)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            var references = rootElement.Descendants(XName.Get("SourceFileReference", PlatformFrameworkNamespace))
                .Concat(rootElement.Descendants(XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespace)))
                .Where(e => e.Attribute("ModelDefinitionType")?.Value == "ComponentDefinition");
            foreach (var reference in references)
            {
                var bindings = reference.Attribute("Bindings");
                if (bindings != null && bindings.Value.Split(',').Any(b => b.EndsWith("ComponentBaseType_Application", StringComparison.Ordinal))
                    && !bindings.Value.Split(',').Contains(NativeApplicationExecutionKeyword))
                {
                    bindings.SetValue(bindings.Value + "," + NativeApplicationExecutionKeyword);
                    result = true;
                }
            }
            return result;
        }
    }
}
