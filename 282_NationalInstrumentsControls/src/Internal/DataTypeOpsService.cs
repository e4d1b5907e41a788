// Written new: declared nowhere in the tree; RangeAnnotation builds its range makers with it.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A maker of delegates for the data types whose operations the graphs support directly (the numeric types with
    /// operations), with a fallback for any other type.
    /// </summary>
    /// <typeparam name="TDelegate">The type of the delegates made.</typeparam>
    internal sealed class DataTypeOpsService<TDelegate> : IGenericMaker<TDelegate> where TDelegate : class
    {
        /// <summary>
        /// The data types of the makers, in the order the callers give them.
        /// </summary>
        private static readonly Type[] _dataTypes =
        {
            typeof(double), typeof(int), typeof(float), typeof(sbyte), typeof(long), typeof(short), typeof(uint), typeof(ulong), typeof(ushort)
        };

        private readonly Func<Type, TDelegate> _fallback;
        private readonly Lazy<TDelegate>[] _makers;

        /// <param name="fallback">Makes the delegate of any other data type.</param>
        /// <param name="makers">Make the delegates of double, int, float, sbyte, long, short, uint, ulong and ushort data, in
        /// that order; a caller may give only the first of them.</param>
        public DataTypeOpsService(Func<Type, TDelegate> fallback, params Func<TDelegate>[] makers)
        {
            _fallback = fallback;
            _makers = makers.Take(_dataTypes.Length).Select(maker => new Lazy<TDelegate>(maker)).ToArray();
        }

        public bool IsCaching => true;

        public ReadOnlyCollection<MemberInfo> Candidates => Array.AsReadOnly(new MemberInfo[0]);

        public IGenericMaker<TDelegate> DisableCaching() => this;

        public IGenericMaker<TDelegate> Cache(TDelegate specialization, params Tuple<Type, Type>[] expectedTypeArguments) => this;

        public TDelegate Make(Type knownTypeArgument)
        {
            int index = Array.IndexOf(_dataTypes, knownTypeArgument);
            return index >= 0 && index < _makers.Length ? _makers[index].Value : _fallback(knownTypeArgument);
        }

        public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2) => Make(knownTypeArgument1);

        public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2, Type knownTypeArgument3) => Make(knownTypeArgument1);

        public TDelegate Make(params Type[] knownTypeArguments) => Make(knownTypeArguments[0]);
    }
}
