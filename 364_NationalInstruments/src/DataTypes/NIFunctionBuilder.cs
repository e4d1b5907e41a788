namespace NationalInstruments.DataTypes
{
    using System.Linq;
    using Restricted.DataTypes;

    /// <summary>
    /// Function Type Builder
    /// </summary>
    public class NIFunctionBuilder : NIFunctionOrEventBuilderBase
    {
        internal NIFunctionBuilder(ValriTorFactory factory, string name) : this(factory, name, NIAccessScope.Public)
        {}
        internal NIFunctionBuilder(ValriTorFactory factory, string name, NIAccessScope accessScope) 
            : base(factory, name, accessScope)
        {
            // These flags are set explicitly so that a new function starts as a non-static,
            // non-constructor, non-inlined method.
            IsStatic = false;
            IsConstructor = false;
            InlineIntoCaller = false;
        }

        /// <summary>
        /// This constructor copies all the properties of the given source function builder
        /// </summary>
        private NIFunctionBuilder(NIFunctionBuilder sourceFunctionBuilder) : base(sourceFunctionBuilder)
        {
            // The base copy constructor is not given the factory or access scope, so they are
            // copied here.
            Factory = sourceFunctionBuilder.Factory;
            AccessScope = sourceFunctionBuilder.AccessScope;
        }
        
        /// <summary>
        /// Gets or sets the flag to set the function builder is static
        /// </summary>
        public bool IsStatic { get; set; }
        /// <summary>
        /// Gets or sets the flag to indicate if the function builder represents a constructor
        /// </summary>
        public bool IsConstructor { get; set; }
        /// <summary>
        /// Gets or sets the flag to indicate if the function builder can be called inline into a caller
        /// </summary>
        public bool InlineIntoCaller { get; set; }
        /// <summary>
        /// Gets or sets the declaring type builder.
        /// </summary>
        public NIClassBuilder DeclaringTypeBuilder { get; set; }

        /// <summary>
        /// Sets the declaring type builder.
        /// </summary>
        public void SetDeclaringTypeBuilder(NIClassBuilder classBuilder)
        {
            DeclaringTypeBuilder = classBuilder;
        }

        /// <summary>
        /// Gets or sets the declaring ValriTor
        /// </summary>
        private ValriTor DeclaringType { get; set; }

        /// <summary>
        /// Sets the declaring ValriTor
        /// </summary>
        public void SetDeclaringType(ValriTor declaringType)
        {
            DeclaringType = declaringType;
        }

        internal NIFunctionBuilder(ValriTor sourceFunction, NIClassBuilder classBuilder, NIAccessScope accessScope) : 
            base(sourceFunction, classBuilder)
        {
            IsStatic = sourceFunction.GetIsStatic();
            IsConstructor = sourceFunction.GetIsConstructor();
            InlineIntoCaller = sourceFunction.GetInlineIntoCaller();
            DeclaringTypeBuilder = classBuilder;

            // With no class builder given, a declaring class builder is made from the source; a
            // declaring type that is not a class leaves it null.
            if (classBuilder == null && sourceFunction.GetDeclaringType().IsClass())
            {
                DeclaringTypeBuilder = new NIClassBuilder(sourceFunction.GetDeclaringType());
            }

            AccessScope = accessScope;
            // The return type is wrapped, not copied, as SetReturnType also does.
            ReturnTypeBuilder = new NIAttributedBuilder(sourceFunction.GetReturnType());
        }

        /// <summary>
        /// Set the <see cref="NIFunctionBuilder.ReturnTypeBuilder"/>
        /// but does not copy the source since we do not have enough knowledge of whether the type should be
        /// in the type table (similar to input types)
        /// </summary>
        /// <param name="returnType"></param>
        public void SetReturnType(ValriTor returnType)
        {
            ReturnTypeBuilder = new NIAttributedBuilder(returnType);
        }

        /// <summary>
        /// Sets the <see cref="NIFunctionBuilder.ReturnTypeBuilder"/>
        /// </summary>
        /// <param name="returnTypeBuilder">Function return type used to create builder</param>
        public void SetReturnTypeBuilder(ValriTorBuilder returnTypeBuilder)
        {
            ReturnTypeBuilder = returnTypeBuilder;
        }

        /// <summary>
        /// Gets a reference to the ReturnTypeBuilder
        /// </summary>
        public ValriTorBuilder ReturnTypeBuilder { get; private set; }

        /// <summary>
        /// The function counts as dynamic dispatch when any parameter uses that rule for input or
        /// for output.
        /// </summary>
        public bool IsDynamicDispatchMethod()
        {
            return ParameterBuilders.Any(b => b.InputParameterPassingRule == NIParameterPassingRule.DynamicDispatch ||
                    b.OutputParameterPassingRule == NIParameterPassingRule.DynamicDispatch);
        }

        /// <summary>
        /// CreateTypeInternal Method.
        /// </summary>
        /// <returns>ValriTor</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            var entry = Factory.NewFunction();
            ValriTor.SetIsStatic(entry, IsStatic);
            ValriTor.SetIsConstructor(entry, IsConstructor);
            ValriTor.SetInlineIntoCaller(entry, InlineIntoCaller);

            // A null return type builder produces Void.
            ValriTor.SetReturnType(entry, ReturnTypeBuilder == null ? Factory.Void : ReturnTypeBuilder.CreateTypeInternal());
            
            // Setting the declaring class if DeclaringTypeBuilder exists
            if (DeclaringTypeBuilder != null)
            {
                ValriTor.SetDeclaringType(entry, DeclaringTypeBuilder.CreateTypeInternal());
            }
            else if (!DeclaringType.IsUnset())
            {
                ValriTor.SetDeclaringType(entry, DeclaringType);
            }

            return CreateTypeInternal(entry);
        }

        /// <summary>
        /// This method copies existing FunctionBuilder
        /// </summary>
        /// <param name="functionBuilder">The existing  <see cref="NIFunctionBuilder"/> used to create the new builder</param>
        /// <returns>NewFunctionBuilder</returns>
        public NIFunctionBuilder Copy(NIFunctionBuilder functionBuilder)
        {
            // The returned builder shares the declaring and return type builders with the source;
            // they are not copied.
            NIFunctionBuilder newBuilder = new NIFunctionBuilder(functionBuilder)
            {
                DeclaringTypeBuilder = functionBuilder.DeclaringTypeBuilder,
                InlineIntoCaller = functionBuilder.InlineIntoCaller,
                IsConstructor = functionBuilder.IsConstructor,
                IsStatic = functionBuilder.IsStatic,
                ReturnTypeBuilder = functionBuilder.ReturnTypeBuilder,
                AccessScope = functionBuilder.AccessScope
            };

            return newBuilder;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
          visitor.VisitFunctionBuilder(this);
        }
    }
}
