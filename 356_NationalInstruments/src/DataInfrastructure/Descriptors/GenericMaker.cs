using System;
using System.Collections.ObjectModel;
using System.Reflection;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// A maker of closed generic methods made from one open generic method (288's range extensions make theirs from
    /// the MethodInfo of their helpers): the type arguments are inferred as for
    /// <see cref="GenericMemberUtility.CreateMethodMaker{T1, TResult}"/>.
    /// </summary>
    /// <typeparam name="TDelegate">The delegate type that the closed methods are invoked through.</typeparam>
    public sealed class GenericMaker<TDelegate> : IGenericMaker<TDelegate> where TDelegate : class
    {
        private readonly IGenericMaker<TDelegate> _maker;

        public GenericMaker(MethodInfo method)
        {
            _maker = GenericMemberUtility.CreateMethodMaker<TDelegate>(method);
        }

        public bool IsCaching => _maker.IsCaching;

        public ReadOnlyCollection<MemberInfo> Candidates => _maker.Candidates;

        public IGenericMaker<TDelegate> DisableCaching() => _maker.DisableCaching();

        public IGenericMaker<TDelegate> Cache(TDelegate specialization, params Tuple<Type, Type>[] expectedTypeArguments) =>
            _maker.Cache(specialization, expectedTypeArguments);

        public TDelegate Make(Type knownTypeArgument) => _maker.Make(knownTypeArgument);

        public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2) => _maker.Make(knownTypeArgument1, knownTypeArgument2);

        public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2, Type knownTypeArgument3) =>
            _maker.Make(knownTypeArgument1, knownTypeArgument2, knownTypeArgument3);

        public TDelegate Make(params Type[] knownTypeArguments) => _maker.Make(knownTypeArguments);
    }
}
