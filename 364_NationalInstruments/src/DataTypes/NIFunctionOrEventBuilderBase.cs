/*
 * Collects the parameters and generic parameters of a function or event type and turns them into a
 * type table entry. Constructors fill the parameter list from nothing, from an existing type, or
 * from another builder, and the DefineParameter overloads append to that list. All generic
 * parameter work goes to an NIGenericParameterListBuilder. CreateTypeInternal blocks re-entry,
 * then writes the generic parameters, the parameter list and the shown names onto the entry before
 * the base builds the type, and last substitutes any closed generic parameters.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
public class NIFunctionOrEventBuilderBase : ValriTorNameBuilder
{
    /// <summary>
    /// The order of this list is the parameter order of the created type, and each newly defined
    /// parameter goes at the end.
    /// </summary>
    private readonly List<NIParameterBuilder> _parameterBuilders;
    private readonly NIGenericParameterListBuilder _genericParameterListBuilder;
    /// <summary>
    /// True only while CreateTypeWithGuardSet runs for this builder; CreateTypeInternal reads it to
    /// choose between the full build and the plain base build.
    /// </summary>
    private bool _creatingType;

    internal NIFunctionOrEventBuilderBase(ValriTorFactory factory, string name, NIAccessScope accessScope) : base(name)
    {
        Factory = factory;
        _parameterBuilders = new List<NIParameterBuilder>();
        _genericParameterListBuilder = new NIGenericParameterListBuilder(Factory);
        AccessScope = accessScope;
    }

    internal NIFunctionOrEventBuilderBase(ValriTor sourceFunctionOrEvent)
        : base(sourceFunctionOrEvent)
    {
        // Each source parameter gets its own builder, kept in the source's order.
        _parameterBuilders = sourceFunctionOrEvent.GetParameters().Select(parameter => new NIParameterBuilder(parameter)).ToList();
        _genericParameterListBuilder = new NIGenericParameterListBuilder(sourceFunctionOrEvent.Factory, sourceFunctionOrEvent);
        // The shown names of the source's parameters carry over to the copy.
        foreach (var parameterBuilder in _parameterBuilders)
        {
            var userVisibleName = sourceFunctionOrEvent.GetUserVisibleParameterName(parameterBuilder.Name);
            // A shown name equal to the parameter's own name is stored as null, so only names that
            // differ reach the entry's name map; for example, name "x" shown as "x" gives null,
            // while "x" shown as "Input X" is kept.
            parameterBuilder.UserVisibleName = userVisibleName == parameterBuilder.Name ? null : userVisibleName;
        }
    }

    /// <summary>
    /// Copies the source's parameters but retargets any parameter whose type is the source's
    /// declaring class to classBuilder, so the copy refers to the class being built; this overload
    /// does not copy shown parameter names.
    /// </summary>
    internal NIFunctionOrEventBuilderBase(ValriTor sourceFunctionOrEvent, NIClassBuilder classBuilder)
        : base(sourceFunctionOrEvent)
    {
        _parameterBuilders = new List<NIParameterBuilder>();
        foreach (var parameter in sourceFunctionOrEvent.GetParameters())
        {
            // With a null classBuilder, or for a parameter whose type is not a class, the
            // parameter is copied unchanged.
            if (parameter.GetDataType().IsClass() && classBuilder != null)
            {
                if (parameter.GetDataType().Equals(sourceFunctionOrEvent.GetDeclaringType()))
                {
                    // Keeps the parameter's user-defined name and both passing rules and swaps
                    // only its type.
                    _parameterBuilders.Add(new NIParameterBuilder(classBuilder, parameter.GetUserDefinedName(), parameter.GetInputParameterPassingRule(), parameter.GetOutputParameterPassingRule()));
                    continue;
                }
            }
            _parameterBuilders.Add(new NIParameterBuilder(parameter));
        }
        _genericParameterListBuilder = new NIGenericParameterListBuilder(sourceFunctionOrEvent.Factory, sourceFunctionOrEvent);
    }

    public IEnumerable<NIParameterBuilder> ParameterBuilders { get { return _parameterBuilders; } }
    public NIFunctionOrEventBuilderBase GenericTypeDefinitionBuilder { get; set; }

    public NIAccessScope AccessScope { get; set; }

    /// <summary>
    /// The existing type is wrapped in an NIAttributedBuilder so it sits in the list beside
    /// builder-typed parameters; a name that is already used is not rejected, and the parameter is
    /// simply appended.
    /// </summary>
    public NIParameterBuilder DefineParameter(ValriTor type, string name, NIParameterPassingRule inputParameterPassingRule, NIParameterPassingRule outputParameterPassingRule)
    {
        var parameter = new NIParameterBuilder(new NIAttributedBuilder(type), name, inputParameterPassingRule, outputParameterPassingRule);
        return DefineParameterInternal(parameter);
    }

    /// <summary>
    /// Defines a parameter named <paramref name="name"/> (the name calls match it by) that is shown to users as
    /// <paramref name="userVisibleName"/>. The shown name is no part of the parameter's type: two parameters that differ
    /// only by it are equal (see <see cref="ValriTorExtensions.GetUserVisibleParameterName"/>).
    /// </summary>
    public NIParameterBuilder DefineParameter(ValriTor type, string name, NIParameterPassingRule inputParameterPassingRule, NIParameterPassingRule outputParameterPassingRule, string userVisibleName)
    {
        // The shown name is set after DefineParameter has already appended this same instance, so
        // the list entry gets the change.
        var parameter = DefineParameter(type, name, inputParameterPassingRule, outputParameterPassingRule);
        parameter.UserVisibleName = userVisibleName;
        return parameter;
    }

    public NIParameterBuilder DefineParameter(ValriTorBuilder typeBuilder, string name, NIParameterPassingRule inputParameterPassingRule, NIParameterPassingRule outputParameterPassingRule)
    {
        var parameter = new NIParameterBuilder(typeBuilder, name, inputParameterPassingRule, outputParameterPassingRule);
        return DefineParameterInternal(parameter);
    }

    public NIParameterBuilder DefineParameterFromExisting(ValriTor sourceParameter)
    {
        var parameter = new NIParameterBuilder(sourceParameter.DeepCopyIfInTypeTable());
        return DefineParameterInternal(parameter);
    }

    public NIParameterBuilder DefineParameterFromExisting(NIParameterBuilder sourceParameter)
    {
        // The given builder instance itself is appended, not a copy, so later changes to it show
        // up in this function's parameters.
        return DefineParameterInternal(sourceParameter);
    }

    private NIParameterBuilder DefineParameterInternal(NIParameterBuilder parameter)
    {
        _parameterBuilders.Add(parameter);
        return parameter;
    }

    public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(params string[] genericParameterNames)
    {
        return MakeGenericParameters((IEnumerable<string>)genericParameterNames);
    }

    public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(IEnumerable<string> genericParameterNames)
    {
        // An empty constraint list is passed, so the named generic parameters get no constraints.
        var emptyConstraints = new List<List<ValriTor>>();
        return MakeGenericParameters(genericParameterNames, emptyConstraints);
    }

    public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(IEnumerable<string> genericParameterNames, IEnumerable<IEnumerable<ValriTor>> constraintsOnParameters)
    {
        return _genericParameterListBuilder.MakeGenericParameters(genericParameterNames, constraintsOnParameters);
    }

    public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(IEnumerable<ValriTorBuilder> genericParameterNames)
    {
        return _genericParameterListBuilder.MakeGenericParameters(genericParameterNames);
    }

    internal NIGenericParameterListBuilder GenericParameterListBuilder
    {
        get { return _genericParameterListBuilder; }
    }

    public void ReplaceGenericParameters(params ValriTor[] replacementTypes)
    {
        _genericParameterListBuilder.ReplaceGenericParameters(replacementTypes);
    }

    public void ReplaceGenericParameters(params ValriTorBuilder[] replacementTypes)
    {
        _genericParameterListBuilder.ReplaceGenericParameters(replacementTypes);
    }

    /// <summary>
    /// The parameter list is new, so adding parameters to the copy leaves the source's list alone,
    /// but the parameter builders in it and the generic parameter list builder are the same
    /// instances the source uses.
    /// </summary>
    protected NIFunctionOrEventBuilderBase(NIFunctionOrEventBuilderBase sourceFunctionOrEvent):base(sourceFunctionOrEvent)
    {
        _parameterBuilders = sourceFunctionOrEvent.ParameterBuilders.ToList();
        GenericTypeDefinitionBuilder = sourceFunctionOrEvent.GenericTypeDefinitionBuilder;
        _genericParameterListBuilder = sourceFunctionOrEvent.GenericParameterListBuilder;
    }

    internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
    {
        // The CreateTypeInternal method can possibly be re-entered if one of the contained types (e.g. the return type or a contained type) in turned into a typedef.
        // Since creating a typedef internally calls CreateChildFromExisting, which will call CreateTypeInternal, we can enter a recursive loop.  So we use
        // a boolean variable here to prevent this recursive looping.  Also based on how CreateChildFromExisting currently works, if we are re-entered in this
        // method we do not want to create a new attributed type.
        if (_creatingType)
        {
            // On re-entry the base builds from the entry as it stands, without rewriting generics
            // or parameters.
            return base.CreateTypeInternal(typeTableEntry);
        }

        _creatingType = true;
        try
        {
            return CreateTypeWithGuardSet(typeTableEntry);
        }
        finally
        {
            // The guard is cleared even if an exception is thrown.
            _creatingType = false;
        }
    }

    private ValriTor CreateTypeWithGuardSet(TypeTableEntry typeTableEntry)
    {
        // set up the generics
        var genericParams = GenericParameterListBuilder.CreateTypeListInternal();
        ValriTor.SetGenericParameters(typeTableEntry, genericParams.AsReadOnly());
        ValriTor.SetIsOpenGenericType(typeTableEntry, GenericParameterListBuilder.IsOpenGenericType);
        // With any generic parameters, the entry becomes its own generic type definition and is
        // marked open whatever IsOpenGenericType said; with none, its definition is Factory.Void.
        if (genericParams.Any())
        {
            ValriTor.SetGenericTypeDefinition(typeTableEntry, new ValriTor(typeTableEntry));
            ValriTor.SetIsOpenGenericType(typeTableEntry, true);
        }
        else
        {
            ValriTor.SetGenericTypeDefinition(typeTableEntry, Factory.Void);
        }

        // parameter list
        var paramTypeList = CreateParameterList().ToList();
        ValriTor.SetParameters(typeTableEntry, paramTypeList.AsReadOnly());
        // The shown names of the parameters go on the function entry (no part of its equality).
        if (typeTableEntry is FunctionTypeTableEntry functionEntry)
        {
            // Only parameters with a non-empty shown name and a non-null name are included, and if
            // two share a name the first one's shown name wins; for example, two builders named
            // "a" shown as "A1" and "A2" give {"a": "A1"}.
            var userVisibleNames = _parameterBuilders
                .Where(parameterBuilder => !string.IsNullOrEmpty(parameterBuilder.UserVisibleName) && parameterBuilder.Name != null)
                .GroupBy(parameterBuilder => parameterBuilder.Name)
                .ToDictionary(group => group.Key, group => group.First().UserVisibleName);
            // An empty map is stored as null.
            functionEntry.ParameterUserVisibleNames = userVisibleNames.Count > 0 ? userVisibleNames : null;
        }
        ValriTor function = base.CreateTypeInternal(typeTableEntry);

        // repair generics
        if (GenericParameterListBuilder.ClosedGenericParameters.Any())
        {
            // When closed generic parameters exist, the result is rebuilt from the entry's generic
            // type definition with those parameters substituted, and this replaces the function
            // the base returned.
            function = new ValriTor(ReplaceGenericParametersWalker.Replace(function.TypeTableEntry.GenericTypeDefinition, GenericParameterListBuilder.ClosedGenericParameters.ToArray(), true));
        }

        return function;
    }

    private IEnumerable<ValriTor> CreateParameterList()
    {
        return _parameterBuilders.Select(parameterBuilder => parameterBuilder.CreateTypeInternal());
    }
}
}
