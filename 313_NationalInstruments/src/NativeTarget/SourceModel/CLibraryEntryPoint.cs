/*
 * Models one C function exported from a C Library: its function name, a dependency on a method
 * call target, and child parameter components derived from that target's signature. When the
 * dependency's exports change, OnExportsChangedAsync compares the cached Signature with the
 * selected target's signature. On a difference it rebuilds every child from scratch inside a
 * transaction. Each input-only or output-only signature parameter becomes a
 * CLibraryFunctionParameter with a C-style type, plus length parameters where requested. An output
 * error parameter becomes the return parameter. Property setters enlist transaction items only on
 * real changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.SourceModel
{
    public class CLibraryEntryPoint : DependencyContent
    {
        private string _functionName;
        private const string ElementName = "CLibraryEntryPoint";
        private const string LengthNamePrefix = "len";
        private CLibraryFunctionParameter _returnParameter;

        /// <summary>
        /// Exposes FunctionName through the raw field, so values set through this symbol skip the
        /// transaction enlistment done in the setter.
        /// </summary>
        public static readonly PropertySymbol FunctionNamePropertySymbol = ExposeStaticProperty<CLibraryEntryPoint>(
            nameof(FunctionName),
            obj => obj._functionName,
            (obj, value) => obj._functionName = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        public string FunctionName
        {
            get => _functionName;
            set
            {
                var previous = _functionName;
                // Equal assignments are ignored and create no transaction item; the enlisted
                // setter writes the field directly, so it does not enlist again.
                if (previous != value)
                {
                    _functionName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(FunctionName), previous, _functionName, (v, _) => _functionName = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Stored as a non-observing id reference, pointing at one of this entry's own child
        /// parameters when set by UpdateReturnParameter.
        /// </summary>
        public static readonly PropertySymbol ReturnParameterPropertySymbol = ExposeNonObservingIdReferenceProperty<CLibraryEntryPoint>(
            nameof(ReturnParameter),
            obj => obj._returnParameter,
            (obj, value) => obj._returnParameter = (CLibraryFunctionParameter)value);

        public CLibraryFunctionParameter ReturnParameter
        {
            get => _returnParameter;
            set
            {
                var previous = _returnParameter;
                if (!ReferenceEquals(previous, value))
                {
                    _returnParameter = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ReturnParameter), previous, _returnParameter, (v, _) => _returnParameter = v, TransactionHints.Semantic);
                }
            }
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        private OwnerComponentCollection _components;
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Null when the selected dependency export is not an IMethodCallTarget.
        /// </summary>
        public IMethodCallTarget SelectedMethodCallTarget => Dependency.SelectedDependencyTargetExport as IMethodCallTarget;

        /// <summary>
        /// Excludes the return parameter and every void or error typed parameter, so error clusters
        /// never appear in this list.
        /// </summary>
        public IEnumerable<CLibraryFunctionParameter> Parameters => Components.OfType<CLibraryFunctionParameter>()
            .Where(t => !ReferenceEquals(ReturnParameter, t) && !t.ParameterDatatype.IsVoid() && !t.ParameterDatatype.IsError());

        /// <summary>
        /// Signature the children were last built from; OnExportsChangedAsync compares against it
        /// to decide whether to rebuild.
        /// </summary>
        private ValriTor _signature;

        internal ValriTor Signature
        {
            get { return _signature; }
            private set
            {
                if (_signature != value)
                {
                    var previous = _signature;
                    _signature = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Signature), previous, _signature, (s, _) => _signature = s, TransactionHints.Semantic);
                }
            }
        }

        public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Entries that are not rooted skip the update entirely.
            if (!Rooted)
            {
                return Task.CompletedTask;
            }

            var previousSignature = Signature;
            var currentSignature = Signature;
            // On an unresolve, or without a method call target, the current signature stays equal
            // to the cached one, so no rebuild happens and the children are kept.
            if (SelectedMethodCallTarget != null && !data.IsForUnresolve)
            {
                currentSignature = SelectedMethodCallTarget.Signature;
            }
            if (currentSignature != previousSignature)
            {
                this.TransactUpdateFromDependency(envoy, data, TransactionManager, "Adapt CLibrary entry point.", () =>
                {
                    // The updater runs at once and is also attached as the named side effect
                    // "updateFromSignatureChange", so the same rebuild from the captured signature
                    // is registered after the transaction.
                    Action updater = () =>
                    {
                        Signature = currentSignature;
                        ModifyEntryPointProperties();
                    };
                    updater();
                    TransactionManager.AttachNamedPostTransactionSideEffect(this, "updateFromSignatureChange", updater);
                });

            }
            return Task.CompletedTask;
        }

        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            return target.QueryService<IMethodCallTarget>().FirstOrDefault();
        }

        private void ModifyEntryPointProperties()
        {
            // Copies to a list first because RemoveComponent changes the collection being
            // enumerated.
            foreach (var component in Components.ToList())
            {
                RemoveComponent(component);
            }
            // Cleared because the old return parameter was just removed; it is set again only when
            // an output error parameter is rebuilt.
            ReturnParameter = null;
            foreach (var parameter in Signature.GetParameters())
            {
                // Parameters that are both input and output are skipped and get no C parameter.
                if (parameter.IsInputOnlyParameter() || parameter.IsOutputOnlyParameter())
                {
                    var functionParameter = CLibraryFunctionParameter.CreateCLibraryFunctionParameter(ElementCreateInfo.ForNew);
                    AssignDefaultPropertyValuesToFunctionParameter(functionParameter, parameter);
                    AddComponent(functionParameter);
                    AddLengthParametersForParameter(functionParameter);
                    // If several output error parameters exist, the last one in signature order
                    // becomes the return parameter.
                    UpdateReturnParameter(parameter, functionParameter);
                }
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static CLibraryEntryPoint CreateCLibraryEntryPoint(IElementCreateInfo elementCreateInfo)
        {
            var dependencyDocument = new CLibraryEntryPoint();
            dependencyDocument.Initialize(elementCreateInfo);
            return dependencyDocument;
        }

        private void AssignDefaultPropertyValuesToFunctionParameter(CLibraryFunctionParameter functionParameter, ValriTor signatureParameter)
        {
            // Anything that is not input-only is treated as output, which fits the caller passing
            // only input-only or output-only parameters.
            functionParameter.ParameterDirection = signatureParameter.IsInputOnlyParameter() ? Direction.Input : Direction.Output;
            functionParameter.ParameterName = SelectedMethodCallTarget.GetParameterDescription(signatureParameter);
            functionParameter.VITerminalName = SelectedMethodCallTarget.GetParameterDescription(signatureParameter);
            functionParameter.PrimaryVITerminalIndexName = signatureParameter.GetName();
            var parameterDatatype = signatureParameter.IsParameter() ? signatureParameter.GetDataType() : signatureParameter;

            // For example, a string becomes CString, a numeric array of any rank becomes an array
            // data pointer, an output numeric becomes a pointer to it, and an input numeric keeps
            // its type.
            if (parameterDatatype.IsString())
            {
                functionParameter.ParameterDatatype = NativeMethodParameterType.CString;
            }
            else if (parameterDatatype.IsArrayOfTypeAnyDimensions(type => type.IsNumeric() || type.IsBoolean()))
            {
                functionParameter.ParameterDatatype = NativeMethodParameterType.MakeArrayDataPointer(parameterDatatype);
            }
            else if (parameterDatatype.IsError())
            {
                // no need to add * to a cluster type.
                functionParameter.ParameterDatatype = parameterDatatype;
            }
            else
            {
                // For output by value types make a pointer (T*), otherwise use the type. 
                functionParameter.ParameterDatatype = functionParameter.ParameterDirection == Direction.Output ? parameterDatatype.MakePointer()
                    : parameterDatatype; 
            }
        }

        private void AddLengthParametersForParameter(CLibraryFunctionParameter functionParameter)
        {
            // Input and output length parameters are decided separately by the function parameter.
            // Each one references that parameter and is linked back through LengthInput or
            // LengthOutput.
            if (functionParameter.ShouldCreateInputLengthParameterByDefault())
            {
                var inputLengthParameter = CLibraryLengthParameter.CreateLengthParameter(ElementCreateInfo.ForNew);
                // The name is chosen before this length parameter is added, so it only has to
                // differ from the length parameters already present.
                inputLengthParameter.ParameterName = GetUniqueLengthParameterName();
                inputLengthParameter.AddParameterReference(functionParameter);
                AddComponent(inputLengthParameter);
                functionParameter.LengthInput = inputLengthParameter;
            }

            if (functionParameter.ShouldCreateOutputLengthParameterByDefault())
            {
                var outputLengthParameter = CLibraryLengthParameter.CreateLengthParameter(ElementCreateInfo.ForNew);
                outputLengthParameter.ParameterName = GetUniqueLengthParameterName();
                outputLengthParameter.AddParameterReference(functionParameter);
                AddComponent(outputLengthParameter);
                functionParameter.LengthOutput = outputLengthParameter;
            }
        }

        private string GetUniqueLengthParameterName()
        {
            // Tries the bare prefix first, then appends an increasing counter starting at 1. With
            // "len" and "len1" taken, the loop tests "len", then "len1", and returns "len2".
            string uniqueName = LengthNamePrefix; 
            var unique = 1;
            while (Components
                .OfType<CLibraryLengthParameter>()
                .FirstOrDefault(t => string.Equals(t.ParameterName, uniqueName)) != null)
            {
                uniqueName = LengthNamePrefix + DataSerializationHelper.NumericToString(unique);
                ++unique;
            }
            return uniqueName;
        }

        private void UpdateReturnParameter(ValriTor signatureParameter, CLibraryFunctionParameter functionParameter)
        {
            var parameterDatatype = signatureParameter.IsParameter() ? signatureParameter.GetDataType() : signatureParameter;
            // Only an output-only error becomes the return parameter; input errors remain children
            // but are still hidden from Parameters.
            if (parameterDatatype.IsError() && signatureParameter.IsOutputOnlyParameter())
            {
                ReturnParameter = functionParameter;
            }
        }
    }
}
