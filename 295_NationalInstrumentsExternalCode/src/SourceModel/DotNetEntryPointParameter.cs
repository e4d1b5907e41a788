using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// One parameter of a .NET entry point; its passing rules decide whether it gets an input
    /// terminal, an output terminal or both.
    /// </summary>
    internal class DotNetEntryPointParameter : ExternalLibraryParameter
    {
        private const string ElementName = "DotNetEntryPointParameter";

        internal NIParameterPassingRule InputPassingRule
        {
            get { return _inputPassingRule; }
        }

        internal NIParameterPassingRule OutputPassingRule
        {
            get { return _outputPassingRule; }
        }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler"); } }

        /// <inheritdoc />
        protected override bool IsParameterSearchable { get { return false; } }
        
        private readonly NIParameterPassingRule _inputPassingRule;
        private readonly NIParameterPassingRule _outputPassingRule;

        /// <summary>
        /// Create a basic parameter based off a ValriTor.
        /// </summary>
        /// <param name="parameter">The ValriTor of the type of the parameter.</param>
        /// <param name="isReturn">Whether the ValriTor is that for the return element.</param>
        public DotNetEntryPointParameter(ValriTor parameter, bool isReturn)
        {
            // A return value is always an output only (no input, an output as a by-ref output gets)
            // regardless of the ValriTor's own rules.
            _inputPassingRule = isReturn ? NIParameterPassingRule.NotAllowed : parameter.GetInputParameterPassingRule();
            _outputPassingRule = isReturn ? NIParameterPassingRule.Recommended : parameter.GetOutputParameterPassingRule();

            IsReturnParameter = isReturn;
        }

        /// <summary>
        /// Create a dotnet call site parameter.
        /// </summary>
        public DotNetEntryPointParameter()
        {
        }

        /// <summary>
        /// Creates an uninitialized parameter.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The uninitialized parameter.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static DotNetEntryPointParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var parameter = new DotNetEntryPointParameter();
            parameter.Initialize(elementCreateInfo);
            return parameter;
        }

        /// <summary>
        /// Create a ValriTor for a dotnet method
        /// </summary>
        /// <param name="parameterInfo">The parameterInfo to convert into ValriTor.</param>
        /// <param name="parameter">The corresponding ValriTor for the call node parameter.</param>
        /// <returns>The new ValriTor created from the parameterInfo</returns>
        public static DotNetEntryPointParameter Create(ParameterInfo parameterInfo, ValriTor parameter)
        {
            // Passing rules are fixed in the constructor before Initialize, so default terminal
            // setup can read them.
            var newParameterEntryPointParameter = new DotNetEntryPointParameter(parameter, false);
            newParameterEntryPointParameter.Initialize(ElementCreateInfo.ForNew);
            newParameterEntryPointParameter.Name = parameter.GetUserDefinedName();

            var type = parameterInfo.ParameterType;
            // A by-ref type such as Int32& is unwrapped to Int32 so enum detection sees the
            // underlying type.
            CreateParameterDataType(newParameterEntryPointParameter, type.IsByRef ? type.GetElementType() : type, parameter.GetDataType());

            return newParameterEntryPointParameter;
        }

        /// <summary>
        /// Create a ValriTor for a dotnet method return type
        /// </summary>
        /// <param name="returnType">The parameterInfo to convert into ValriTor.</param>
        /// <param name="returnValriTor">The corresponding ValriTor for the return parameter.</param>
        /// <returns>The new parameter created from the returnType</returns>
        public static DotNetEntryPointParameter CreateReturnParameter(Type returnType, ValriTor returnValriTor)
        {
            var newParameterEntryPointParameter = new DotNetEntryPointParameter(returnValriTor, true);
            newParameterEntryPointParameter.Initialize(ElementCreateInfo.ForNew);
            // Return parameters always get the fixed name "return".
            newParameterEntryPointParameter.Name = "return";

            CreateParameterDataType(newParameterEntryPointParameter, returnType, returnValriTor);

            return newParameterEntryPointParameter;
        }

        /// <inheritdoc />
        protected override bool ShouldParameterDataTypeToggleVisibility(ParameterDataType parameterDataType)
        {
            var dotNetParameterDataType = parameterDataType as DotNetParameterDataType;
            // Only a .NET data type whose diagram type is void toggles terminal visibility.
            return (dotNetParameterDataType != null && (dotNetParameterDataType.DiagramParameterType().IsVoid()));
        }

        /// <inheritdoc />
        protected override ExternalLibraryDiagramParameter CreateDiagramParameter()
        {
            return DotNetEntryPointDiagramParameter.Create(new ElementCreateInfo(Host, this), DotNetInterfaceDiagramParameterCategory.MethodParameter);
        }

        /// <inheritdoc />
        protected override void SetupDefaultDiagramParametersAndDataType()
        {
            // Return and output-only parameters get just an output terminal, input-only just an
            // input, everything else both.
            if (IsReturnParameter || IsOutputOnlyParameter())
            {
                CreateOutputDiagramParameter();
            }
            else if (IsInputOnlyParameter())
            {
                CreateInputDiagramParameter();
            }
            else
            {
                CreateInputDiagramParameter();
                CreateOutputDiagramParameter();
            }
            // Starts as void; the real type is assigned later by CreateParameterDataType.
            ParameterDataType = CreateDefaultParameterDataType();
        }

        /// <inheritdoc />
        protected override ParameterDataType CreateDefaultParameterDataType()
        {
            return DotNetParameterDataType.Create(ElementCreateInfo.ForNew, SolvaNia.Void);
        }
        #region Version 8.0

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (ParsableNamespaceVersionCompatibility parsableNamespaceVersionCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return parsableNamespaceVersionCompatibility;
                }
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.NativeBackEndCompiler", NamespaceSchema.VersionZero);
            }
        }

        #endregion

        private bool IsInputOnlyParameter()
        {
            // An output rule of NotAllowed means no output passing.
            return InputPassingRule != NIParameterPassingRule.NotAllowed 
                && OutputPassingRule == NIParameterPassingRule.NotAllowed;
        }

        private bool IsOutputOnlyParameter()
        {
            // An input rule of NotAllowed means no input passing, so only an output terminal is made.
            return InputPassingRule == NIParameterPassingRule.NotAllowed
                && OutputPassingRule != NIParameterPassingRule.NotAllowed;
        }
        
        private void CreateInputDiagramParameter()
        {
            var inputDiagramParameter = CreateDiagramParameter();
            inputDiagramParameter.CallDirection = ParameterCallDirection.Input;
            inputDiagramParameter.CallUsage = InputPassingRule.ParameterPassingRuleToParameterCallUsage();
            AddComponent(inputDiagramParameter);
        }

        private void CreateOutputDiagramParameter()
        {
            var outputDiagramParameter = CreateDiagramParameter();
            outputDiagramParameter.CallDirection = ParameterCallDirection.Output;
            outputDiagramParameter.CallUsage = OutputPassingRule.ParameterPassingRuleToParameterCallUsage();
            AddComponent(outputDiagramParameter);
        }

        private static void CreateParameterDataType(DotNetEntryPointParameter parameter, Type type, ValriTor valriTor)
        {
            // Enums and arrays of enums keep their backing .NET type alongside the ValriTor so the
            // enum data type can map values.
            if (ShouldCreateDotNetEnumParameterDataType(type))
            {
                var niEnumBackingType = type.TypeToValriTor();
                parameter.ParameterDataType = DotNetEnumParameterDataType.Create(ElementCreateInfo.ForNew, niEnumBackingType, valriTor);
            }
            else
            {
                parameter.ParameterDataType = DotNetParameterDataType.Create(ElementCreateInfo.ForNew,valriTor);
            }
        }

        private static bool ShouldCreateDotNetEnumParameterDataType(Type type)
        {
            // Only one array level is checked; an array of arrays of enums is treated as a plain
            // data type.
            return (type.IsEnum || (type.IsArray && type.GetElementType().IsEnum));
        }
    }
}
