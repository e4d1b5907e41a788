using System;
using System.Collections.ObjectModel;
using System.Reflection;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// Makes delegates to closed versions of generic members from the data types they are to
    /// work on (see <see cref="GenericMemberUtility"/>).
    /// </summary>
    public interface IGenericMaker<TDelegate> where TDelegate : class
    {
        bool IsCaching { get; }

        ReadOnlyCollection<MemberInfo> Candidates { get; }

        IGenericMaker<TDelegate> DisableCaching();

        IGenericMaker<TDelegate> Cache(TDelegate specialization, params Tuple<Type, Type>[] expectedTypeArguments);

        TDelegate Make(Type knownTypeArgument);

        TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2);

        TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2, Type knownTypeArgument3);

        TDelegate Make(params Type[] knownTypeArguments);
    }
}
