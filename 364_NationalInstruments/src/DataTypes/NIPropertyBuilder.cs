namespace NationalInstruments.DataTypes
{
    using System;
    using System.Linq;
    using Restricted.DataTypes;

    /// <summary>
    /// NIPropertyBuilder Type Builder
    /// </summary>
    public class NIPropertyBuilder : ValriTorNamePairBuilder
    {
        internal NIPropertyBuilder(ValriTor type, string name, string propertyGetter, string propertySetter, NIAccessScope getterScope, NIAccessScope setterScope) : base(type, name)
        {
            InitializeGetterAndSetter(
                propertyGetter,
                propertySetter,
                getterScope,
                setterScope);
        }

        internal NIPropertyBuilder(ValriTorBuilder typeBuilder, string name, string propertyGetter, string propertySetter, NIAccessScope getterScope, NIAccessScope setterScope) : base(typeBuilder, name)
        {
            InitializeGetterAndSetter(
                propertyGetter,
                propertySetter,
                getterScope,
                setterScope);
        }

        /// <summary>
        /// The access scopes are read from the declaring class first; InitializeGetterAndSetter
        /// then writes the same values back.
        /// </summary>
        internal NIPropertyBuilder(ValriTor sourceProperty, ValriTor sourceClass) : base(sourceProperty)
        {
            InitAccesScopesFromValriTor(sourceProperty, sourceClass);
            InitializeGetterAndSetter(
                sourceProperty.GetPropertyGetterName(),
                sourceProperty.GetPropertySetterName(),
                PropertyGetterAccessScope,
                PropertySetterAccessScope);
        }

        /// <summary>
        /// Initialize both the getter and the setter 
        /// </summary>
        /// <param name="getterName">Property getter name</param>
        /// <param name="setterName">Property setter name</param>
        /// <param name="getterScope">Property getter access scope</param>
        /// <param name="setterScope">Property setter access scope</param>
        private void InitializeGetterAndSetter(string getterName, string setterName,
            NIAccessScope getterScope, NIAccessScope setterScope)
        {
            PropertyGetterAccessScope = getterScope;
            PropertySetterAccessScope = setterScope;
            GetterName = getterName;
            SetterName = setterName;
        }

        /// <summary>
        /// Initializes access scopes from the ValriTor being used to seed the builder
        /// </summary>
        /// <param name="property">Source property.</param>
        /// <param name="sourceClass">Class that declares the property.</param>
        private void InitAccesScopesFromValriTor(ValriTor property, ValriTor sourceClass)
        {
            // With no declaring class, both scopes keep the enum default.
            if (sourceClass.IsUnset())
            {
                return;
            }

            if (property.IsReadableProperty())
            {
                // A scope is looked up only for an accessor the property has; a missing getter or
                // setter keeps the default scope.
                PropertyGetterAccessScope = sourceClass.GetMemberAccessScopeByName(property.GetPropertyGetterName());
            }

            if (property.IsWritableProperty())
            {
                PropertySetterAccessScope = sourceClass.GetMemberAccessScopeByName(property.GetPropertySetterName());
            }
        }

        /// <summary>
        /// GetterName of the NIPropertyBuilder
        /// </summary>
        public string GetterName { get; set; }

        /// <summary>
        /// Getter Accesslevel of the NIPropertyBuilder
        /// </summary>
        public NIAccessScope PropertyGetterAccessScope { get; set; }

        /// <summary>
        /// SetterName of the NIPropertyBuilder
        /// </summary>
        public string SetterName { get; set; }

        /// <summary>
        /// Setter Accesslevel of the NIPropertyBuilder
        /// </summary>
        public NIAccessScope PropertySetterAccessScope { get; set; }

        /// <summary>
        /// CreateTypeInternal Method
        /// </summary>
        /// <returns>ValriTor</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            var entry = new PropertyTypeTableEntry(Factory);
            // Names are trimmed, and a null name becomes an empty string, so "  get " is stored as
            // "get".
            ValriTor.SetPropertyGetterName(entry, GetterName?.Trim() ?? string.Empty);
            ValriTor.SetPropertySetterName(entry, SetterName?.Trim() ?? string.Empty);
            return CreateTypeInternal(entry);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
          visitor.VisitPropertyBuilder(this);
        }
    }
}
