using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using System.Linq;
using ITypeServiceQueryable = NationalInstruments.SourceModel.ITypeServiceQueryable;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Represents the syntax rules for the native targets.
    /// </summary>
    public class NativeSyntaxCheckRules : NativeSyntaxCheckRulesBase
    {
        private readonly ITypeServiceQueryable _typeServiceQueryable;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeSyntaxCheckRules"/> class.
        /// </summary>
        /// <param name="targetName">Target name</param>
        /// <param name="typeServiceQueryable">Type service queryable object</param>
        public NativeSyntaxCheckRules(string targetName, ITypeServiceQueryable typeServiceQueryable)
            : base(targetName)
        {
            _typeServiceQueryable = typeServiceQueryable;
        }

        /// <inheritdoc />
        protected override bool IsValidTypeCore(ValriTor type)
        {
            // The base rules are checked first, and the target check runs only when they pass.
            return base.IsValidTypeCore(type)
                   && IsTypeValidOnTarget(type);
        }
        
        /// <summary>
        /// Without a type service, every type the base rules accept is allowed. All returns true
        /// when no service answers for the type, so a type is rejected only when some service says
        /// it is not supported.
        /// </summary>
        private bool IsTypeValidOnTarget(ValriTor type)
        =>  _typeServiceQueryable is null
            || _typeServiceQueryable.QueryTypeService<ITypeSyntaxCheckRulesService>(type)
                                    .All(s => s.IsSupportedTypeOnTarget(type, TargetKind));
    }
}
