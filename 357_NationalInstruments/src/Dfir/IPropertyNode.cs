using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface property node. Current use is to allow easier interoperation
    /// between the In-place library and property node code (which can't be in
    /// the same assembly).
    /// </summary>
    public interface IPropertyNode
    {
        /// <summary>Gets or sets the in instance type.</summary>
        ValriTor InstanceDataType { get; set; }

        /// <summary>
        /// Gets the DfirRoot.
        /// </summary>
        DfirRoot DfirRoot { get; }

        /// <summary>
        /// Field access policy flags describing what this property node does with its properties.
        /// </summary>
        NIFieldAccessPolicies Action { get; }

        /// <summary>
        /// The mode this property node works in.
        /// </summary>
        PropertyNodeMode Mode { get; }

        /// <summary>Gets the calling scope if not a wild card</summary>
        QualifiedName CallingScopeName { get; }

        /// <summary>Gets if an in instance terminal exists.</summary>
        bool HasInstanceInTerminal { get; }

        /// <summary>Gets if an out instance terminal exists.</summary>
        bool HasInstanceOutTerminal { get; }

        /// <summary>Gets the calling scope</summary>
        ValriTor CallingScopeDeclaringType { get; }

        /// <summary>Gets the instance in terminal</summary>
        Terminal InstanceInTerminal { get; }

        /// <summary>Gets the instance out terminal</summary>
        Terminal InstanceOutTerminal { get; }

        /// <summary>Gets the instance in node</summary>
        PropertyNodeInstance Instance { get; set; }

        /// <summary>Gets or sets whether a sub-item terminal exists.</summary>
        bool HasSubItemTerminal { get; set; }

        /// <summary>Gets the sub item terminal</summary>
        Terminal SubItemTerminal { get; }

        /// <summary>Gets or sets whether error terminals exist.</summary>
        bool HasErrorTerminals { get; set; }

        /// <summary>Gets the error in terminal</summary>
        Terminal ErrorInTerminal { get; }

        /// <summary>Gets the error out terminal</summary>
        Terminal ErrorOutTerminal { get; }

        /// <summary>
        /// Validates the given type is valid for in and out instances of this type.
        /// </summary>
        /// <param name="instanceType">type of instance to validate</param>
        /// <returns>New sub item type if its was modified</returns>
        ValriTor? ValidateInstanceType(ValriTor instanceType);

        /// <summary>
        /// Toggle the sub item terminal with the specified type.
        /// </summary>
        /// <param name="hasSubItemTerminal">True to show the sub item terminal false to hide it.</param>
        /// <param name="terminalType">The type to use when enabling the terminal (ignored when hiding)</param>
        void ToggleHasSubItemTerminal(bool hasSubItemTerminal, ValriTor terminalType);

        /// <summary>
        /// Adds a set of dependencies
        /// </summary>
        /// <param name="dependencies">the dependencies to add</param>
        void AddDependencies(System.Collections.Generic.IEnumerable<DfirDependency> dependencies);

        /// <summary>
        /// Gets a value indicating whether whether the instance type of this property node should be pulled in from the connected terminal.
        /// </summary>
        bool PullInstanceTypeFromConnectedTerminal { get; }

        /// <summary>
        /// When true, the instance type is set by a node associated with this property node rather
        /// than on this node itself.
        /// </summary>
        bool InstanceTypeDefinedByAssociatedNode { get; }

        /// <summary>
        /// Controls whether the property items are adjusted when the instance type changes.
        /// </summary>
        bool AdaptPropertiesToType { get; set; }
        /// <summary>
        /// A view of the property items, each wrapped with its terminal.
        /// </summary>
        EnumerableView<PropertyItemTerminalWrapper> PropertyItems { get; }

        /// <summary>
        /// True when this property node is only a placeholder.
        /// </summary>
        bool IsPlaceholder { get; }
    }
}
