namespace NationalInstruments.DataTypes
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Walks over the type tree and replaces the builders based on the decisions made in the Pre/PostWalk methods.
    /// </summary>
    internal class TransformTypeBuilderWalker : RecursiveTypeBuilderWalker
    {
        /// <summary>
        /// Stack of <see cref="BuilderState"/> items. Used to store the current <see cref="BuilderState"/> when the walker descends
        /// the builders into a child builder.
        /// </summary>
        protected Stack<BuilderState> BuilderStack;

        /// <summary>
        /// Represents the state of the current item that is being processed by the walker
        /// </summary>
        protected BuilderState CurrentBuilderState;

        /// <summary>
        /// The root state has no current builder; the child-state handlers cast CurrentBuilder, so
        /// they expect it to have been set before they run.
        /// </summary>
        internal TransformTypeBuilderWalker()
        {
            BuilderStack = new Stack<BuilderState>();
            CurrentBuilderState = new BuilderState(null);
        }

        /// <summary>
        /// Method to perform actions before walking the <paramref name="builder"/>
        /// </summary>
        /// <param name="builder">Represents the builder to walk over</param>
        public virtual void BuilderPreWalk(ValriTorBuilder builder)
        {
        }

        /// <summary>
        /// Method to perform actions after walking the <paramref name="builder"/>
        /// </summary>
        /// <param name="builder">Represents the builder to walk over</param>
        public virtual void BuilderPostWalk(ValriTorBuilder builder)
        {
        }

        /// <summary>
        /// Stores the state required to while walking over a builder
        /// </summary>
        protected struct BuilderState
        {
            /// <summary>
            /// The explicit this() call is needed because a struct constructor must assign every
            /// field before it returns.
            /// </summary>
            public BuilderState(ValriTorBuilder typeBuilder) : this()
            {
                CurrentBuilder = typeBuilder;
                UpdatedBuilder = new List<ValriTorBuilder>();
            }

            /// <summary>
            /// Represents the current walked builder upon our to a child builder
            /// </summary>
            public ValriTorBuilder CurrentBuilder { get; set; }

            /// <summary>
            /// Updated builder
            /// </summary>
            public List<ValriTorBuilder> UpdatedBuilder { get; set; }

            /// <summary>
            /// We always need to reset the updatebuilder before dispatching a child builder.
            /// </summary>
            public void ClearUpdateBuilders()
            {
                // Replaces the list rather than clearing it, so a list already handed out keeps
                // its items.
                UpdatedBuilder = new List<ValriTorBuilder>();
            }
        }

        /// <summary>
        /// Indicates whether the given class builder can potentially be updated by this walker.
        /// </summary>
        /// <param name="classBuilder">Represents the class builder</param>
        /// <returns>True if it should otherwise false</returns>
        public virtual bool ShouldUpdateClass(NIClassBuilder classBuilder)
        {
            return false;
        }

        /// <summary>
        /// Visits the given class builder based on the <see cref="ShouldUpdateClass"/> method
        /// </summary>
        /// <param name="classBuilder">Class builder to visit</param>
        public override void VisitClassBuilder(NIClassBuilder classBuilder)
        {
            // A class for which ShouldUpdateClass returns false is neither walked nor passed to the
            // Pre/PostWalk hooks; only classes it accepts are descended.
            if (!ShouldUpdateClass(classBuilder))
            {
                return;
            }

            // CurrentBuilderState is a struct field, so this call changes the walker's own state
            // and not a copy of it.
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(classBuilder);
            base.VisitClassBuilder(classBuilder);
            BuilderPostWalk(classBuilder);
        }

        /// <inheritdoc/>
        public override void VisitFunctionBuilder(NIFunctionBuilder functionBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(functionBuilder);
            base.VisitFunctionBuilder(functionBuilder);
            BuilderPostWalk(functionBuilder);
        }

        /// <inheritdoc/>
        public override void VisitEventBuilder(NIEventBuilder eventBuilder)
        {
            // Unlike the other handlers, this one does not clear UpdatedBuilder first, so items
            // left by an earlier builder are still in the list here.
            BuilderPreWalk(eventBuilder);
            base.VisitEventBuilder(eventBuilder);
            BuilderPostWalk(eventBuilder);
        }

        /// <inheritdoc/>
        public override void VisitBaseTypeBuilder(NIAttributedBaseBuilder builder)
        {
            // A null builder is skipped, so the base class stays as it was and UpdatedBuilder[0]
            // is never read.
            if (builder == null)
            {
                return;
            }

            // After the walk, UpdatedBuilder[0] must hold the replacement base builder; an empty
            // list throws ArgumentOutOfRangeException when it is read.
            base.VisitBaseTypeBuilder(builder);
            ((NIClassBuilder)CurrentBuilderState.CurrentBuilder).DefineBaseClassFromExisting((NIClassBuilder)CurrentBuilderState.UpdatedBuilder[0]);
        }

        /// <inheritdoc/>
        public override void VisitInterfacesBuilder(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            // With no interfaces nothing is redefined, and CurrentBuilder is never cast.
            if (!builders.Any())
            {
                return;
            }

            base.VisitInterfacesBuilder(builders);
            var classBuilder = (NIClassBuilder)CurrentBuilderState.CurrentBuilder;
            // Every entry in UpdatedBuilder is added as an implemented interface, so it must hold
            // exactly the rewritten interfaces; an entry that is not an NIClassBuilder is passed
            // on as null by the as cast.
            foreach (var updatedInterface in CurrentBuilderState.UpdatedBuilder.AsReadOnly())
            {
                classBuilder.DefineImplementedInterfaceFromExisting(updatedInterface as NIClassBuilder);
            }
        }

        /// <inheritdoc/>
        public override void VisitReturnTypeBuilder(ValriTorBuilder builder)
        {
            if (builder == null)
            {
                return;
            }

            // UpdatedBuilder[0] replaces the return type, so the walk must leave at least one
            // entry.
            base.VisitReturnTypeBuilder(builder);
            ((NIFunctionBuilder)CurrentBuilderState.CurrentBuilder).SetReturnTypeBuilder(CurrentBuilderState.UpdatedBuilder[0]);
        }

        /// <inheritdoc/>
        public override void VisitDeclaringTypeBuilder(NIClassBuilder builder)
        {
            if (builder == null)
            {
                return;
            }

            // The declaring type is replaced with UpdatedBuilder[0], which must be an
            // NIClassBuilder or the cast throws.
            base.VisitDeclaringTypeBuilder(builder);
            ((NIFunctionBuilder)CurrentBuilderState.CurrentBuilder).DeclaringTypeBuilder = (NIClassBuilder)CurrentBuilderState.UpdatedBuilder[0];
        }

        /// <inheritdoc/>
        public override void VisitGenericTypeDefinitionBuilder(ValriTorBuilder builder)
        {
            if (builder == null)
            {
                return;
            }

            // The owner is either a class builder or a function or event builder, and the
            // replacement must have the same kind as its owner or the cast throws.
            base.VisitGenericTypeDefinitionBuilder(builder);
            var classBuilder = CurrentBuilderState.CurrentBuilder as NIClassBuilder;
            if (classBuilder != null)
            {
                classBuilder.GenericTypeDefinitionBuilder = (NIClassBuilder)CurrentBuilderState.UpdatedBuilder[0];
            }
            else
            {
                ((NIFunctionOrEventBuilderBase)CurrentBuilderState.CurrentBuilder).GenericTypeDefinitionBuilder = (NIFunctionOrEventBuilderBase)CurrentBuilderState.UpdatedBuilder[0];
            }
        }

        /// <inheritdoc/>
        public override void VisitFieldBuilder(NIFieldBuilder fieldBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(fieldBuilder);
            base.VisitFieldBuilder(fieldBuilder);
            // The field's data type is replaced with the first item the walk recorded; if the walk
            // recorded nothing, this throws.
            fieldBuilder.DataTypeBuilder = CurrentBuilderState.UpdatedBuilder[0];
            BuilderPostWalk(fieldBuilder);
        }

        /// <inheritdoc/>
        public override void VisitPropertyBuilder(NIPropertyBuilder propertyBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(propertyBuilder);
            base.VisitPropertyBuilder(propertyBuilder);
            // The property's data type is replaced with the first item the walk recorded; if the
            // walk recorded nothing, this throws.
            propertyBuilder.DataTypeBuilder = CurrentBuilderState.UpdatedBuilder[0];
            BuilderPostWalk(propertyBuilder);
        }

        /// <inheritdoc/>
        public override void VisitParameterBuilder(NIParameterBuilder parameterBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(parameterBuilder);
            base.VisitParameterBuilder(parameterBuilder);
            // The parameter's data type is replaced with the first item the walk recorded; if the
            // walk recorded nothing, this throws.
            parameterBuilder.DataTypeBuilder = CurrentBuilderState.UpdatedBuilder[0];
            BuilderPostWalk(parameterBuilder);
        }

        /// <inheritdoc/>
        public override void VisitSizedArrayBuilder(NISizedArrayBuilder sizedArrayBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(sizedArrayBuilder);
            base.VisitSizedArrayBuilder(sizedArrayBuilder);
            // The array's element type is replaced with the first item the walk recorded; if the
            // walk recorded nothing, this throws.
            sizedArrayBuilder.DereferenceTypeBuilder = CurrentBuilderState.UpdatedBuilder[0];
            BuilderPostWalk(sizedArrayBuilder);
        }

        /// <inheritdoc/>
        public override void VisitVariableArrayBuilder(NIVariableArrayBuilder arrayBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(arrayBuilder);
            base.VisitVariableArrayBuilder(arrayBuilder);
            arrayBuilder.DereferenceTypeBuilder = CurrentBuilderState.UpdatedBuilder[0];
            BuilderPostWalk(arrayBuilder);
        }

        /// <inheritdoc/>
        public override void VisitTypedefBuilder(NITypedefBuilder typedefBuilder)
        {
            CurrentBuilderState.ClearUpdateBuilders();
            BuilderPreWalk(typedefBuilder);
            base.VisitTypedefBuilder(typedefBuilder);
            // The typedef's underlying type is replaced with the first item the walk recorded; if
            // the walk recorded nothing, this throws.
            typedefBuilder.UnderlyingTypeBuilder = CurrentBuilderState.UpdatedBuilder[0];
            BuilderPostWalk(typedefBuilder);
        }

        /// <inheritdoc/>
        public override void VisitAttributedBuilder(NIAttributedBuilder attributedBuilder)
        {
            // Attributed builders are leaves: the hooks run but nothing is descended, so a hook
            // can record the replacement here.
            BuilderPreWalk(attributedBuilder);
            BuilderPostWalk(attributedBuilder);
        }
    }
}
