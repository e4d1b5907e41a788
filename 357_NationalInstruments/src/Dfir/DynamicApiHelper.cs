using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using System;
using System.Globalization;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class for various dynamic API operations
    /// </summary>
    public static class DynamicApiHelper
    {
        /// <summary>
        /// Creates a dynamic API compile specification with the specified dynamic method name.
        /// </summary>
        /// <param name="dynamicMethodName">Dynamic method's CompileSpecification</param>
        /// <returns>Dynamic API's CompileSpecification</returns>
        public static CompileSpecification CreateDynamicApiCompileSpecificationFromMethodCompileSpecification(CompileSpecification dynamicMethodName)
        {
            // Create the dynamic API with sub scope name
            var dynamicApiName = CreateDynamicApiNameFromMethodName(dynamicMethodName.Name);

            // Create the build spec for the dynamic API from the method build spec
            var dynamicApiBuildSpec = dynamicMethodName.BuildSpec.CreateChildBuildSpec(dynamicApiName);

            // Return the CompileSpecification with the new name and build spec
            return new CompileSpecification(dynamicApiName, dynamicApiBuildSpec);
        }

        /// <summary>
        /// Creates a new dynamic API CompilableDefinitionName from the given method name
        /// </summary>
        /// <param name="dynamicMethodName">The dynamic method name</param>
        /// <returns>A dynamic API name</returns>
        public static CompilableDefinitionName CreateDynamicApiNameFromMethodName(CompilableDefinitionName dynamicMethodName)
        {
            // Add the dynamic API subscope to the passed in name
            return dynamicMethodName.CreateSubDefinitionName(DfirRootRuntimeType.DynamicApiType.RuntimeType);
        }

        /// <summary>
        /// Create a static method compile specification from the dynamic API's compile specification.
        /// </summary>
        /// <param name="dynamicApiName">The dynamic API CompileSpecification.</param>
        /// <returns>The static method cache key</returns>
        public static CompileSpecification CreateDynamicMethodCompileSpecificationFromApiCompileSpecification(CompileSpecification dynamicApiName)
        {
            // The check matches only the Subscope of the name. Any other name is rejected before
            // its extra info is stripped.
            if (!IsDynamicApiCompileSpecification(dynamicApiName))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} input must be a valid dynamic API CompileSpecification", "dynamicApiName"));
            }

            // This reverses CreateDynamicApiNameFromMethodName by removing the extra info that the
            // subscope added.
            return CompileSpecificationExtensions.StripNameExtraInfo(dynamicApiName);
        }

        /// <summary>
        /// If the given compile spec represents the dynamic API version of this method
        /// </summary>
        /// <param name="name">The compile spec to test</param>
        /// <returns>True if this name represents the dynamic API produced by the root</returns>
        public static bool IsDynamicApiCompileSpecification(this CompileSpecification name)
        { 
            // The dynamic API subscope is this runtime type. Any other subscope means the name
            // belongs to the plain method.
            return name.Name.Subscope == DfirRootRuntimeType.DynamicApiType.RuntimeType;
        }
        
        /// <summary>
        /// If the given name represents the dynamic API version of this method
        /// </summary>
        /// <param name="name">The name to test</param>
        /// <returns>True if this name represents the dynamic API produced by the root</returns>
        public static bool IsDynamicApiCompileSpecification(this DfirDependencyName name)
        {
            return name.Subscope == DfirRootRuntimeType.DynamicApiType.RuntimeType;
        }
    }
}
