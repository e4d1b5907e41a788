using System;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.MocCommon;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    public abstract class TypeNameStrategy
    {
        private Task<ValriTor> _cachedResolveTask = null;

        protected TypeNameStrategy(QualifiedName typeName)
        {
            this.TypeName = typeName;
            this.PlaceholderType = TypeConverter.GenericPlaceholderType;
        }

        internal QualifiedName TypeName { get; private set; }

        // Whenever we create the strategy for a typedef name, we set a placeholder type until the source model has been finalized.
        // The source models in z-order for most conversion entries are guaranteed to have all types loaded by the time any references to these
        // types are called, but CONENT in SubVIs is not finalized until the referencing VI has been partially converted.
        public ValriTor PlaceholderType { get; protected set; }

        internal MappingTargetWarning Warning { get; set; }

        internal Task<ValriTor> ResolveTypeDefinitionAsync(ITypeDefinitionResolver resolver)
        {
            if (_cachedResolveTask == null)
            {
                lock (this)
                {
                    if (_cachedResolveTask == null)
                    {
                        _cachedResolveTask = ResolveTypeDefinitionInternalAsync(resolver);
                    }
                }
            }

            return _cachedResolveTask;
        }

        protected abstract Task<ValriTor> ResolveTypeDefinitionInternalAsync(ITypeDefinitionResolver resolver);

        protected ValriTor MakeClassOrTypedef(QualifiedName typeName)
        {
            if (!this.TypeName.Last.EndsWith(".lvclass", StringComparison.Ordinal))
            {
                return TypeConverter.DefineEmptyTypedef(typeName);
            }
            return TypeConverter.DefineEmptyClass(typeName);
        }
    }

    /// <summary>
    /// Interface for type name strategies that need to be backward-compatible with V3.1 conversion for mapping, which is the only
    /// type mapping strategy currently supported. This interface allows discovery of how a typedef that otherwise would not resolve
    /// a typedef name to a conversion target is mapped.
    /// </summary>
    public interface IResolveToMappingTarget
    {
    }

    /// <summary>
    /// Interface for type name strategies that resolve a typedef name to a converted file (a conversion entry); TypeConverter
    /// tries converted files first for these.
    /// </summary>
    public interface IResolveToConversionEntry
    {
    }

    class RefnumTypeStrategy : TypeNameStrategy, IResolveToMappingTarget
    {
        internal RefnumTypeStrategy(QualifiedName refnumTypeName, ValriTor placeholderType)
            : base(refnumTypeName)
        {
            PlaceholderType = placeholderType;
        }

        protected override async Task<ValriTor> ResolveTypeDefinitionInternalAsync(ITypeDefinitionResolver resolver)
        {
            return await resolver.ResolveTypeAsync(PlaceholderType.GetTypeDefinitionQualifiedName());
        }
    }

    class UnresolvableTypeName : TypeNameStrategy
    {
        internal UnresolvableTypeName(QualifiedName typedefName)
            : base(typedefName)
        {
            PlaceholderType = MakeClassOrTypedef(ClassicTypedefResolver.TransformTypeQualifiedName(this.TypeName));
        }

        protected override Task<ValriTor> ResolveTypeDefinitionInternalAsync(ITypeDefinitionResolver resolver)
        {
            return Task.FromResult(ValriTor.Unset);
        }
    }

    class DoNotResolveTypeName : TypeNameStrategy
    {
        internal IgnoredTypedefReason Reason { get; }

        internal DoNotResolveTypeName(QualifiedName typedefName, IgnoredTypedefReason reason)
            : base(typedefName)
        {
            this.Reason = reason;
        }

        protected override Task<ValriTor> ResolveTypeDefinitionInternalAsync(ITypeDefinitionResolver resolver)
        {
            throw new InvalidOperationException("Cannot call ResolveTypeDefinitionInternalAsync for this object.");
        }
    }

    class MappedTypedefName : TypeNameStrategy, IResolveToMappingTarget
    {
        private readonly QualifiedName _mappedTypedefName;

        internal MappedTypedefName(QualifiedName typedefName, QualifiedName mappedTypedefName)
            : base(typedefName)
        {
            this._mappedTypedefName = mappedTypedefName;
            this.PlaceholderType = MakeClassOrTypedef(_mappedTypedefName);
        }

        protected override async Task<ValriTor> ResolveTypeDefinitionInternalAsync(ITypeDefinitionResolver resolver)
        {
            return await resolver.ResolveTypeAsync(PlaceholderType.GetTypeDefinitionQualifiedName());
        }
    }

    public class TypeDefinitionCacheKey
    {
        public QualifiedName TypeQualifiedName { get; set; }
        public int VersionNumber { get; set; }
        public IVIConversionBehavior ConversionBehavior { get; set; }

        public override bool Equals(object obj)
        {
            TypeDefinitionCacheKey otherKey = obj as TypeDefinitionCacheKey;
            return otherKey != null &&
                TypeQualifiedName == otherKey.TypeQualifiedName && VersionNumber == otherKey.VersionNumber && (ConversionBehavior == null ? otherKey.ConversionBehavior == null : ConversionBehavior.GetType() == otherKey.ConversionBehavior?.GetType());
        }

        public override int GetHashCode()
        {
            return this.TypeQualifiedName.GetHashCode() ^ (this.ConversionBehavior?.ReorderingFileTarget ?? 0).GetHashCode();
        }
    }
}
