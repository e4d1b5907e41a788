using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Builds ValriTor function signatures for .NET methods and constructors, either from an entry
    /// point model or from reflection data.
    /// </summary>
    internal static class DotNetMethodTypeCreator
    {
        public static ValriTor BuildDotNetMethodTypeForEntryPoint(DotNetEntryPoint entryPointModel)
        {
            var methodType = SolvaNia.Factory.DefineFunction(entryPointModel.Symbol);
            methodType.IsStatic = entryPointModel.IsStatic;
            methodType.SetDeclaringType(entryPointModel.EntryPointClassType);
            methodType.IsConstructor = entryPointModel.IsConstructor;

            // Entries that are not DotNetEntryPointParameter are skipped. The rest are defined in
            // model order, and the return parameter becomes the return type instead of a
            // parameter.
            foreach (var entryPointParameter in entryPointModel.Parameters.OfType<DotNetEntryPointParameter>())
            {
                ValriTor parameter = entryPointParameter.ParameterDataType.DiagramParameterType();

                // An enum parameter replaces the diagram type with its enum type.
                var actualParameter = entryPointParameter.ParameterDataType as DotNetEnumParameterDataType;
                if (actualParameter != null)
                {
                    parameter = actualParameter.ParameterEnumType;
                }

                if (entryPointParameter.IsReturnParameter)
                {
                    methodType.SetReturnType(parameter);
                }
                else
                {
                    // A missing Input or Output leaves that direction at the default passing rule.
                    NIParameterPassingRule inputParameterPassingRule = default(NIParameterPassingRule);
                    NIParameterPassingRule outputParameterPassingRule = default(NIParameterPassingRule);

                    if (entryPointParameter.Input != null)
                    {
                        inputParameterPassingRule = entryPointParameter.Input.CallUsage.ParameterCallUsageToParameterPassingRule();
                    }

                    if (entryPointParameter.Output != null)
                    {
                        outputParameterPassingRule = entryPointParameter.Output.CallUsage.ParameterCallUsageToParameterPassingRule();
                    }

                    methodType.DefineParameter(parameter, entryPointParameter.Name, inputParameterPassingRule, outputParameterPassingRule);
                }
            }

            // The .NET method attribute goes onto the builder before CreateType, as in the other
            // two builders.
            DotNetValriTorHelper.AddDotNetMethodAttribute(methodType);
            return methodType.CreateType();
        }
        
        public static ValriTor BuildDotNetEntryPointMethodTypeForMethodInfo(System.Reflection.MethodBase info, Type dotNetClassType)
        {
            // We need to create a Top Level DotNet Type for the given Method Info
            // We use the DotNetParser to safely parse the NameSpace/Declaring Class from the method.FullName
            // This only initializes the type so we need to move the Declaring Type to use the Dotnet Class Type, since the System is reflective we have information already
            var dotNetValriTor = DotNetValriTorHelper.CreateValriTorForDotNetType(dotNetClassType);
            var rawType = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(info, dotNetValriTor);

            // We have all the information from the .NET Method Info - Load a method type with just the user defined Name.
            var methodType = SolvaNia.Factory.DefineFunction(rawType.GetUserDefinedName());
            methodType.IsStatic = rawType.GetIsStatic();
            methodType.SetDeclaringType(rawType.GetDeclaringType());
            methodType.IsConstructor = rawType.GetIsConstructor();

            // Only a non-constructor is cast to MethodInfo, because a ConstructorInfo has no
            // ReturnParameter. A constructor therefore gets no return type.
            if (!rawType.GetIsConstructor())
            {
                // We have the signature with the parameters passed - lets make the appropriate methodType
                var returnType = GetParameterDataType(((System.Reflection.MethodInfo)info).ReturnParameter, rawType.GetReturnType(), true);
                methodType.SetReturnType(returnType);
            }

            var parameterTypes = rawType.GetParameters();
            // Check if we have a method with parameters - if no parameters - we are done with the method defn
            if (!parameterTypes.IsEmpty())
            {
                // Get the normal .NET Parameters
                var parameterInfos = info.GetParameters();
                // Now we populate these parameters
                for (var i = 0; i < parameterInfos.Length; i++)
                {
                    // Reflection parameters and parsed parameters are paired by index, so both
                    // sequences must list the same parameters in the same order.
                    var currentParameterInfo = parameterInfos[i];
                    var currentParameter = parameterTypes.ElementAt(i);
                    // Right now the .NET Parameters has the same name as the complex ValriTor Name - we can use the normal Name/UserDefinedName
                    var parameterType = GetParameterDataType(currentParameterInfo, currentParameter, false);
                    var inputParameterPassingRule = currentParameter.GetInputParameterPassingRule();
                    var outputParameterPassingRule = currentParameter.GetOutputParameterPassingRule();

                    // The name and both passing rules come from the parsed parameter; only the
                    // data type comes from reflection.
                    methodType.DefineParameter(parameterType, currentParameter.GetUserDefinedName(), inputParameterPassingRule, outputParameterPassingRule);
                }
            }

            DotNetValriTorHelper.AddDotNetMethodAttribute(methodType);
            return methodType.CreateType();
            
        }

        /// <summary>
        /// A Default Ctor for Value Types has no definition on the Type - so we just need an Implicit Non Parameter Constructor to call
        /// </summary>
        /// <param name="dotNetClassType">The System Type we are going to build the Constructor with no parameters for</param>
        /// <param name="dotNetValriTor">The ValriTor which defines the Type we will need create Constructor with no parameters for</param>
        /// <returns>A Constructor Type which has no parameters and calls the default constructor</returns>
        public static ValriTor GetImplicitDefaultConstructorTypeFromDotNetType(Type dotNetClassType, ValriTor dotNetValriTor)
        {
            // The constructor is named after the CLR type name. This is the same name the
            // constructor search compares with DeclaringType.Name. It has no parameters, no return
            // type and the default IsStatic.
            var methodType = SolvaNia.Factory.DefineFunction(dotNetClassType.Name);
            methodType.IsConstructor = true;
            methodType.SetDeclaringType(dotNetValriTor);
            DotNetValriTorHelper.AddDotNetMethodAttribute(methodType);
            return methodType.CreateType();
        }

        /// <summary>
        ///     Gets the SolvaNia for parameters -
        /// </summary>
        /// <param name="parameterInfo">Information about the parameter as known by the framework</param>
        /// <param name="parameter">The ValriTor which represents the defn of the parameter as known by the framework</param>
        /// <param name="isReturn">Whether the parameter is the return parameter</param>
        /// <returns>The ValriTor representing the parameter</returns>
        private static ValriTor GetParameterDataType(System.Reflection.ParameterInfo parameterInfo, ValriTor parameter, bool isReturn)
        {
            // A by-ref parameter (ref or out) is reduced to its element type, so ref MyEnum is
            // inspected as MyEnum.
            var typeOfParameterInfoThatWasPassedIn = parameterInfo.ParameterType.IsByRef ? parameterInfo.ParameterType.GetElementType() : parameterInfo.ParameterType;

            var isEnum = typeOfParameterInfoThatWasPassedIn.IsEnum || (typeOfParameterInfoThatWasPassedIn.IsArray && typeOfParameterInfoThatWasPassedIn.GetElementType().IsEnum);
            // Enums and single-level arrays of enums are rebuilt from the CLR type instead of the
            // parsed ValriTor. For example, MyEnum[] yields an array-of-enum ValriTor.
            if (isEnum) return typeOfParameterInfoThatWasPassedIn.TypeToValriTor();
            // The return parameter keeps the parsed ValriTor as it is, while an ordinary parameter
            // uses that ValriTor's data type.
            return isReturn ? parameter : parameter.GetDataType();
        }
    }
}
