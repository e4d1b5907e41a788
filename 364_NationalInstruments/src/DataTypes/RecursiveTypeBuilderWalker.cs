using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// This walker visits all SolvaNia, using their direct builder. This
    /// means that all SolvaNia will reference the direct builder to begin
    /// visiting and ignore their VisitX methods.
    /// Methods are provided to visit the original builders as well.
    /// It is safe for nodes that have SolvaNia as children to simply call VisitValriTor
    /// rather than the appropriate VisitX or VisitBuilder.
    /// </summary>
    public abstract class RecursiveTypeBuilderWalker : RecursiveTypeSafeWalker, INITypeBuilderVisitor
    {
        /// <summary>
        /// DispatchToTypeBuilder to handle any node that simply has an ValriTor as a child.
        /// If the type has a builder associated with it, it will be visited,
        /// otherwise nothing will happen.
        /// </summary>
        protected virtual void DispatchToTypeBuilder(ValriTorBuilder builder)
        {
            // A null builder means the type has no builder attached, so there is nothing to visit
            // and the call is a no-op.
            if (builder == null)
            {
                return;
            }
            // Double dispatch: the builder calls back the VisitXBuilder overload for its own kind,
            // so overriding one of those methods changes how every builder of that kind is
            // handled.
            builder.AcceptVisitor(this);
        }

        /// <summary>
        /// Handles a list of builders that need to be visited
        /// </summary>
        public virtual void VisitBuilders(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            // A null collection is treated like an empty one, so callers can pass optional builder
            // lists without checking them first.
            if (builders == null)
            {
                return;
            }
            foreach (ValriTorBuilder builder in builders)
            {
                // Each element is routed through DispatchToTypeBuilder, so null entries inside the
                // collection are skipped one by one rather than ending the loop.
                DispatchToTypeBuilder(builder);
            }
        }

        /// <summary>
        /// VisitClassBuilder visits all child members of a ClassType.
        /// </summary>
        /// <remarks>Nodes are visited in the same order as in the VisitClass case.</remarks>
        public virtual void VisitClassBuilder(NIClassBuilder classBuilder)
        {
            // A class can reach itself through its members or base type; stopping here when the
            // builder is recursive keeps the walk from descending forever.
            if (IsRecursiveBuilder(classBuilder))
            {
                return;
            }

            // This order of generic definition, generic parameters, base, interfaces, then members
            // matches VisitClass, so overrides that depend on visit order behave the same for
            // builders and types.
            VisitGenericTypeDefinitionBuilder(classBuilder.GenericTypeDefinitionBuilder);
            VisitGenericParametersBuilder(classBuilder.GenericParameterListBuilder.GenericParametersBuilder);
            VisitBaseTypeBuilder(classBuilder.BaseClassBuilder);
            // ToList materialises the interface builders into a collection that satisfies
            // IReadOnlyCollection, which VisitInterfacesBuilder requires.
            VisitInterfacesBuilder(classBuilder.InterfaceBuilders.ToList());
            VisitMembersBuilder(classBuilder.MemberBuilders);
        }

        /// <summary>
        /// Visits the generic type definition (i.e. the parent type to the generic). This only gets invoked on generic
        /// types that are closed.
        /// </summary>
        public virtual void VisitGenericTypeDefinitionBuilder(ValriTorBuilder builder)
        {
            DispatchToTypeBuilder(builder);
        }

        /// <summary>
        /// Visits all generic parameters of a generic type.
        /// </summary>
        public virtual void VisitGenericParametersBuilder(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            VisitBuilders(builders);
        }

        /// <summary>
        /// Exports all constraints of a GenericTypeBuilder
        /// </summary>
        public virtual void VisitConstraintsBuilders(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            VisitBuilders(builders);
        }

        /// <summary>
        /// Visits the base type.
        /// </summary>
        public virtual void VisitBaseTypeBuilder(NIAttributedBaseBuilder builder)
        {
            DispatchToTypeBuilder(builder);
        }

        /// <summary>
        /// Visits all interfaces that a particular type implements.
        /// </summary>
        public virtual void VisitInterfacesBuilder(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            VisitBuilders(builders);
        }

        /// <summary>
        /// Visits all members(properties,functions) of a user type.
        /// </summary>
        public virtual void VisitMembersBuilder(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            VisitBuilders(builders);
        }

        /// <summary>
        /// Visits all parameter of a particular function,property,event,etc.
        /// </summary>
        public virtual void VisitParametersBuilder(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            VisitBuilders(builders);
        }

        /// <summary>
        ///Visits all fields of a type.
        ///In a cluster, these are the individual aggregate elements.
        ///In a union, these are the alternative storage locations.
        /// </summary>
        public virtual void VisitFieldsBuilder(IReadOnlyCollection<ValriTorBuilder> builders)
        {
            VisitBuilders(builders);
        }

        /// <summary>
        /// Visits the builder of NITypedef's underlying type
        /// </summary>
        public virtual void VisitTypedefBuilder(NITypedefBuilder typedefBuilder)
        {
            // Only the underlying type is visited; the typedef's own name and identity are not
            // walked as children.
            DispatchToTypeBuilder(typedefBuilder.UnderlyingTypeBuilder);
        }

        /// <summary>
        /// Visits only the datatype builder of the fieldBuilder
        /// </summary>
        public virtual void VisitFieldBuilder(NIFieldBuilder fieldBuilder)
        {
            VisitDataTypeBuilder(fieldBuilder.DataTypeBuilder);
        }

        /// <summary>
        /// Only visits the datatype builder of the property builder
        /// </summary>
        public virtual void VisitPropertyBuilder(NIPropertyBuilder propertyBuilder)
        {
            VisitDataTypeBuilder(propertyBuilder.DataTypeBuilder);
        }

        /// <summary>
        /// Only visits the datatype builder of the parameter builder
        /// </summary>
        public virtual void VisitParameterBuilder(NIParameterBuilder parameterBuilder)
        {
            VisitDataTypeBuilder(parameterBuilder.DataTypeBuilder);
        }

        /// <summary>
        /// Visits all children nodes of an NIFunction.
        /// </summary>
        public virtual void VisitFunctionBuilder(NIFunctionBuilder functionBuilder)
        {
            // Unlike classes, functions are not checked for recursion here, so a function whose
            // declaring type leads back to it depends on the class check in VisitClassBuilder to
            // end the walk.
            VisitReturnTypeBuilder(functionBuilder.ReturnTypeBuilder);
            VisitDeclaringTypeBuilder(functionBuilder.DeclaringTypeBuilder);
            VisitGenericTypeDefinitionBuilder(functionBuilder.GenericTypeDefinitionBuilder);
            VisitParametersBuilder(functionBuilder.ParameterBuilders.ToList());
            VisitGenericParametersBuilder(functionBuilder.GenericParameterListBuilder.GenericParametersBuilder);
        }

        /// <summary>
        /// Visits the declaring type of the function.
        /// </summary>
        public virtual void VisitDeclaringTypeBuilder(NIClassBuilder builder)
        {
            DispatchToTypeBuilder(builder);
        }

        /// <summary>
        /// Visits the function's return type.
        /// </summary>
        public virtual void VisitReturnTypeBuilder(ValriTorBuilder builder)
        {
            DispatchToTypeBuilder(builder);
        }

        /// <summary>
        /// Visits all children of an NIEvent
        /// </summary>
        public virtual void VisitEventBuilder(NIEventBuilder eventBuilder)
        {
            VisitGenericTypeDefinitionBuilder(eventBuilder.GenericTypeDefinitionBuilder);
            VisitParametersBuilder(eventBuilder.ParameterBuilders.ToList());
            VisitGenericParametersBuilder(eventBuilder.GenericParameterListBuilder.GenericParametersBuilder);
        }

        /// <summary>
        /// Visits all of the builder children and the base-type's builder children.
        /// </summary>
        public virtual void VisitGenericTypeBuilder(NIGenericTypeBuilder genericBuilder)
        {
            VisitConstraintsBuilders(genericBuilder.Constraints);
        }

        /// <summary>
        /// Visits only the dereference type builder.
        /// </summary>
        public virtual void VisitSizedArrayBuilder(NISizedArrayBuilder sizedArrayBuilder)
        {
            VisitDereferenceTypeBuilder(sizedArrayBuilder.DereferenceTypeBuilder);
        }

        /// <summary>
        /// Visits only the dereference type builder.
        /// </summary>
        public virtual void VisitVariableArrayBuilder(NIVariableArrayBuilder variableArrayBuilder)
        {
            VisitDereferenceTypeBuilder(variableArrayBuilder.DereferenceTypeBuilder);
        }

        /// <summary>
        /// Visits only the dereference type builder.
        /// </summary>
        public virtual void VisitPointerBuilder(NIPointerBuilder pointerBuilder)
        {
            VisitDereferenceTypeBuilder(pointerBuilder.DereferenceTypeBuilder);
        }

        /// <summary>
        /// Visits attributes, which serve as children in this type model.
        /// </summary>
        public virtual void VisitAttributedBuilder(NIAttributedBuilder attributedBuilder)
        {
            // The attributed type is visited as an ValriTor rather than as a builder, so it goes
            // through the type-side visit methods inherited from RecursiveTypeSafeWalker.
            VisitAttributedTypeProperty(new VisitedValriTor(attributedBuilder.AttributedType));
            VisitAttributeValuesProperty(attributedBuilder.Attributes);
        }

        /// <summary>
        /// Visits all children of a union type, which consists of fields as children.
        /// </summary>
        public virtual void VisitUnionBuilder(NIUnionBuilder unionBuilder)
        {
            // Unions can contain themselves through their fields, so they need the same recursion
            // guard as classes before their fields are visited.
            if (IsRecursiveBuilder(unionBuilder))
            {
                return;
            }
            VisitFieldsBuilder(unionBuilder.FieldBuilders.ToList());
        }

        /// <summary>
        /// Visits all children fields of a cluster.
        /// </summary>
        public virtual void VisitClusterBuilder(NIClusterBuilder clusterBuilder)
        {
            // Clusters have no recursion guard, so any self-reference has to pass through a class
            // or union, which stop the walk.
            VisitFieldsBuilder(clusterBuilder.FieldBuilders.ToList());
        }

        /// <summary>
        /// DataType is just an indirect dispatch because it is a protected virtual method to reduce a limited amount of overhead when overriding this class
        /// and expecting behavior of an ValriTor's builder's children being visited.
        /// </summary>
        /// <remarks>
        /// There is potential to inline this method with DispatchToType at any point,
        /// however ONLY in the case of non RecursiveTypeMemberBuilder types.
        /// RecursiveTypeMemberBuilder types (ie, NIUnionBuilder, NIClassBuilder) must do a check for
        /// if they are recursive, and return if so to prevent infinite recursion.
        /// This does not have lead to any concrete cases in the latest framework where this type check is incorrectly being dispatched.
        /// </remarks>
        public virtual void VisitDataTypeBuilder(ValriTorBuilder typeBuilder)
        {
            // Property, parameter and field builders all funnel through this method, so one
            // override here changes how the data type of every member is handled.
            DispatchToTypeBuilder(typeBuilder);
        }

        /// <summary>
        /// Visits the type builder of the dereferenced type
        /// </summary>
        public virtual void VisitDereferenceTypeBuilder(ValriTorBuilder typeBuilder)
        {
            DispatchToTypeBuilder(typeBuilder);
        }
    }
}
