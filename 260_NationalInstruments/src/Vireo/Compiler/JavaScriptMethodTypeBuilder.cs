/*
 * Collects a method's name, return type, declaring type, parameters and error-checking level, then
 * turns them into a JavaScript method type. The settings come either from the constructor
 * arguments or from an existing ValriTor, and the public properties stay editable until
 * CreateJavaScriptMethodType is called. That call builds a fresh static function from the current
 * property values and the stored parameter builders, marks it if it is not native-compilable, and
 * wraps it with the error-checking level.
 */
using NationalInstruments.DataTypes;
using System.Collections.Generic;

namespace NationalInstruments.Vireo.Compiler
{
    public class JavaScriptMethodTypeBuilder
    {
        private NIFunctionBuilder _functionBuilder;
        /// <summary>
        /// Fixed at construction. When false, CreateJavaScriptMethodType adds the
        /// does-not-implement attribute to the created type.
        /// </summary>
        private readonly bool _mocCompilable;

        public JavaScriptMethodTypeBuilder(string methodName) :
            this(methodName, JSMethodErrorCheckingLevel.Default)
        {
        }

        public JavaScriptMethodTypeBuilder(string methodName, JSMethodErrorCheckingLevel errorCheckingLevel) :
            this(methodName, errorCheckingLevel, false)
        {

        }

        public JavaScriptMethodTypeBuilder(string methodName, JSMethodErrorCheckingLevel errorCheckingLevel, bool mocCompilable)
        {
            MethodName = methodName;
            ErrorCheckingLevel = errorCheckingLevel;

            ReturnType = PFTypes.Void;
            // Unset stands for no declaring class. CreateJavaScriptMethodType attaches a declaring
            // type only when IsClass is true.
            DeclaringType = ValriTor.Unset;

            Parameters = new List<NIParameterBuilder>();

            _functionBuilder = PFTypes.Factory.DefineFunction(methodName);
            _functionBuilder.IsStatic = true;

            _mocCompilable = mocCompilable;
        }

        public JavaScriptMethodTypeBuilder(ValriTor methodInfo) :
            this(methodInfo.GetName(),
                JSMethodType.GetErrorCheckingLevel(methodInfo),
                !NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(methodInfo))
        {
            ReturnType = methodInfo.GetReturnType();
            DeclaringType = methodInfo.GetDeclaringType();
            // Replaces the builder made by the chained constructor so that the existing function's
            // parameters come along. Those parameters are then copied into Parameters.
            _functionBuilder = methodInfo.DefineFunctionFromExisting();
            _functionBuilder.IsStatic = true;
            Parameters.AddRange(_functionBuilder.ParameterBuilders);
        }


        public string MethodName { get; set; }

        public JSMethodErrorCheckingLevel ErrorCheckingLevel { get; set; }

        public ValriTor ReturnType { get; set; }

        public ValriTor DeclaringType { get; set; }

        public IList<NIParameterBuilder> Parameters { get; }

        public void AddParameter(ValriTor type, string name, NIParameterPassingRule inputRule, NIParameterPassingRule outputRule)
        {
            // The builder returned by DefineParameter is kept so that its type, name and passing
            // rules can be replayed on the fresh builder when the type is created.
            Parameters.Add(_functionBuilder.DefineParameter(type, name, inputRule, outputRule));
        }

        public ValriTor CreateJavaScriptMethodType()
        {
            // A new builder is made on each call. Property changes after construction therefore
            // take effect, and repeated calls each yield a separate type.
            _functionBuilder = PFTypes.Factory.DefineFunction(MethodName);

            _functionBuilder.SetReturnType(ReturnType);
            _functionBuilder.DeclaringTypeBuilder = DeclaringType.IsClass() ? DeclaringType.DefineClassFromExisting() : null;
            _functionBuilder.IsStatic = true;

            foreach (var param in Parameters)
            {
                _functionBuilder.DefineParameter(param.DataTypeBuilder, param.Name, param.InputParameterPassingRule, param.OutputParameterPassingRule);
            }

            var valriTor = _functionBuilder.CreateType();

            // This inverts the check in the ValriTor constructor, so a type read back in and rebuilt
            // keeps its native-compiler marking.
            if (!_mocCompilable)
            {
                valriTor = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(valriTor);
            }

            return JSMethodType.Create(valriTor, ErrorCheckingLevel);
        }
    }
}
