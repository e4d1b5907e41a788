using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Semantic analysis of property nodes and of the nodes that work like them (the unbundle/bundle posers of the
    /// in-place element structure): the instance type (pulled from the wire, or the one the node keeps), the types of
    /// the property item terminals from their member paths, and the messages of items that don't resolve or can't be
    /// read or written.
    /// </summary>
    public static class PropertyNodeSemanticAnalysis
    {
        /// <summary>
        /// The type a .NET property item's terminal takes once its data is marshaled by the native callbacks
        /// (DotNetCustomTypeSupportHelpers): the address those callbacks read from and write to.
        /// </summary>
        public static ValriTor CustomDotNetPropertyType => SolvaNia.IntPtr;

        /// <summary>
        /// Analyzes <paramref name="propertyNode"/>:
        /// <list type="number">
        /// <item>the instance type is pulled from the terminal wired to the instance input (when the node pulls it), a
        /// data value reference giving its element type; a type the node rejects is replaced by the one it returns, with a
        /// message on the instance input;</item>
        /// <item>each property item's path is resolved member by member from the instance type (as seen from the node's
        /// calling scope); its terminal takes the last member's type, or void with a message when a member doesn't
        /// exist or the item reads a member that can't be read (writes one that can't be written);</item>
        /// <item>error terminals take the error cluster, and the sub-item terminal the type of the instance filter's
        /// sub-items.</item>
        /// </list>
        /// </summary>
        /// <param name="propertyNode">The node.</param>
        /// <param name="target">The target compiled for.</param>
        /// <returns>The analysis.</returns>
        public static Task PerformPropertyNodeSemanticAnalysisAsync(IPropertyNode propertyNode, ISemanticAnalysisTargetInfo target)
        {
            Verifier.VerifyArgumentIsNotNull(propertyNode, nameof(propertyNode));
            var node = propertyNode as Node;

            var instanceType = DetermineInstanceType(propertyNode);
            if (!instanceType.IsUnset() && !instanceType.IsVoid())
            {
                var replacement = propertyNode.ValidateInstanceType(instanceType);
                if (replacement.HasValue)
                {
                    ReportOnInstance(propertyNode, node, PropertyNodeSpecificUserMessages.CreateWiredTypeDoesNotHavePropertiesMessage(instanceType));
                    instanceType = replacement.Value;
                }
                else if (!IsInstanceTypeTraversable(instanceType) && propertyNode.PropertyItems.Any())
                {
                    ReportOnInstance(propertyNode, node, PropertyNodeSpecificUserMessages.CreateCannotTraverseTypeMessage(instanceType));
                }
            }
            if (!propertyNode.InstanceTypeDefinedByAssociatedNode && !instanceType.IsUnset() && !propertyNode.InstanceDataType.Equals(instanceType))
            {
                propertyNode.InstanceDataType = instanceType;
            }

            if (propertyNode.HasErrorTerminals)
            {
                if (propertyNode.ErrorInTerminal != null)
                {
                    propertyNode.ErrorInTerminal.DataType = SolvaNia.Error;
                }
                if (propertyNode.ErrorOutTerminal != null)
                {
                    propertyNode.ErrorOutTerminal.DataType = SolvaNia.Error;
                }
            }

            var instance = propertyNode.Instance;
            if (propertyNode.HasSubItemTerminal && propertyNode.SubItemTerminal != null && instance.FilterProvider != null)
            {
                var filter = instance.FilterProvider.GetFilter(instance.Type);
                if (filter == null || !filter.CanSpecifySubItemsOnDiagram())
                {
                    propertyNode.SubItemTerminal.SetDfirMessage(PropertyNodeSpecificUserMessages.SubItemTerminalNotSupported);
                }
                else
                {
                    propertyNode.SubItemTerminal.DataType = DetermineSubItemTerminalType(filter);
                }
            }

            if (node is PropertyNode && !propertyNode.IsPlaceholder && !propertyNode.PropertyItems.Any())
            {
                node.SetDfirMessage(PropertyNodeSpecificUserMessages.MustHaveAtLeastOnePropertyItem);
            }

            foreach (var item in propertyNode.PropertyItems)
            {
                AnalyzePropertyItem(propertyNode, instance, instanceType, item);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Gets whether the members of <paramref name="type"/> can be listed: a cluster, class, interface or other
        /// composite (through its type definitions), not an unset or void type.
        /// </summary>
        /// <param name="type">The instance type.</param>
        /// <returns>Whether it has members to traverse.</returns>
        public static bool IsInstanceTypeTraversable(ValriTor type)
        {
            if (type.IsUnset() || type.IsVoid())
            {
                return false;
            }
            var underlying = type;
            while (underlying.IsTypedef())
            {
                var next = underlying.GetUnderlyingTypeIfTypeDefinition();
                if (next.Equals(underlying))
                {
                    break;
                }
                underlying = next;
            }
            return underlying.IsComposite() || underlying.IsCluster() || underlying.IsClassOrInterface();
        }

        /// <summary>
        /// Gets whether the compiler resolves dotted properties (members of a member) on <paramref name="type"/>: on a
        /// class or interface only while the class dotted properties feature is enabled, else on any type whose members
        /// can be listed.
        /// </summary>
        /// <param name="type">The instance type.</param>
        /// <returns>Whether a property path may go below the type's own members.</returns>
        public static bool DoesCompilerSupportDottedPropertiesForType(ValriTor type)
        {
            if (!type.IsUnset() && type.IsClassOrInterface())
            {
                return NationalInstruments.FeatureToggles.CompilerFeatureToggles.IsClassDottedPropertiesEnabled;
            }
            return IsInstanceTypeTraversable(type);
        }

        /// <summary>
        /// Gets the member a property path element names, as seen from <paramref name="callingScopeType"/>: the member it
        /// holds, else the member of its declaring type (or of an ancestor) with its name (and kind, when known) that the
        /// calling scope may use.
        /// </summary>
        /// <param name="pathElement">The path element.</param>
        /// <param name="callingScopeType">The declaring type of the calling code (unset for a public view).</param>
        /// <returns>The member, or unset when there is none.</returns>
        public static ValriTor GetMember(PropertyPathElement pathElement, ValriTor callingScopeType)
        {
            if (pathElement.HasMember)
            {
                return pathElement.Member;
            }
            if (pathElement.DeclaringType.IsUnset() || string.IsNullOrEmpty(pathElement.MemberName))
            {
                return ValriTor.Unset;
            }
            var instance = new PropertyNodeInstance(
                pathElement.DeclaringType,
                callingScopeType,
                DefaultPropertyNodeFilterProvider.AllowAnything,
                PropertyNodeMode.InstanceProperties,
                PropertyNodeSourceModelInfo.None);
            return FindMember(instance, pathElement);
        }

        /// <summary>
        /// Gets the type of the sub-item terminal of a property node whose instance filter is <paramref name="filter"/>:
        /// the first terminal type of its sub-item kind (a string when it names none).
        /// </summary>
        /// <param name="filter">The instance filter.</param>
        /// <returns>The terminal type.</returns>
        public static ValriTor DetermineSubItemTerminalType(IPropertyNodeFilter filter)
        {
            var terminalTypes = filter?.SubItemKind?.TerminalTypes;
            var type = terminalTypes?.FirstOrDefault() ?? ValriTor.Unset;
            return type.IsUnset() ? SolvaNia.String : type;
        }

        /// <summary>Gets the properties (fields, properties and their sub-members) a property node can name on <paramref name="instance"/>.</summary>
        /// <param name="instance">The instance: its type, the calling scope, the filter and the mode.</param>
        /// <returns>The properties, in the order the instance type declares them.</returns>
        public static IEnumerable<PropertyItem> GetProperties(PropertyNodeInstance instance)
        {
            return PropertyNodePropertiesTypeWalker.FindProperties(instance);
        }

        /// <summary>
        /// Gets the property after <paramref name="property"/> in <paramref name="properties"/>: the first one when
        /// <paramref name="property"/> is not among them, <see cref="PropertyItem.InvalidProperty"/> after the last.
        /// </summary>
        /// <param name="properties">The properties, in order.</param>
        /// <param name="property">The property of the item before.</param>
        /// <returns>The next property.</returns>
        public static PropertyItem FindNextProperty(IEnumerable<PropertyItem> properties, PropertyItem property)
        {
            var list = properties?.ToList() ?? new List<PropertyItem>();
            int index = list.IndexOf(property);
            int next = index < 0 ? 0 : index + 1;
            return next < list.Count ? list[next] : PropertyItem.InvalidProperty;
        }

        /// <summary>
        /// Gets the property before <paramref name="property"/> in <paramref name="properties"/>: the last one when
        /// <paramref name="property"/> is not among them, <see cref="PropertyItem.InvalidProperty"/> before the first.
        /// </summary>
        /// <param name="properties">The properties, in order.</param>
        /// <param name="property">The property of the item after.</param>
        /// <returns>The previous property.</returns>
        public static PropertyItem FindPreviousProperty(IEnumerable<PropertyItem> properties, PropertyItem property)
        {
            var list = properties?.ToList() ?? new List<PropertyItem>();
            int index = list.IndexOf(property);
            int previous = index < 0 ? list.Count - 1 : index - 1;
            return previous >= 0 ? list[previous] : PropertyItem.InvalidProperty;
        }

        /// <summary>
        /// Gets the type of a property item terminal: the type of the member the property's path ends on, as seen from
        /// <paramref name="callingScopeType"/>; void when the path is not set, doesn't resolve, or <paramref name="message"/>
        /// reports an error of the property.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="callingScopeType">The declaring type of the calling code (unset for a public view).</param>
        /// <param name="message">The message of the property's traversal, or null.</param>
        /// <returns>The terminal type.</returns>
        public static ValriTor GetPropertyItemType(PropertyItem property, ValriTor callingScopeType, DfirMessage message)
        {
            if (message != null || !property.HasPath())
            {
                return SolvaNia.Void;
            }
            var member = property.GetMember(callingScopeType);
            return member.IsUnset() ? SolvaNia.Void : member.GetDataType();
        }

        /// <summary>
        /// Resolves the path of <paramref name="property"/> member by member from <paramref name="instance"/>'s type and
        /// writes each resolved member into the path (which the property shares with its copies); every member but the
        /// last must be readable, and the last must allow one of <paramref name="allowedAccess"/> (read, write; reset
        /// needs neither).
        /// </summary>
        /// <param name="instance">The instance the path starts on.</param>
        /// <param name="property">The property.</param>
        /// <param name="allowedAccess">The accesses the property may be used with.</param>
        /// <returns>The message of the first problem, or null when the path resolves.</returns>
        public static DfirMessage TraverseAndUpdateProperty(PropertyNodeInstance instance, PropertyItem property, NIFieldAccessPolicies allowedAccess)
        {
            if (!property.HasPath())
            {
                return PropertyNodeSpecificUserMessages.PropertyPathNotSet;
            }
            var path = property.Path;
            var currentType = instance.Type;
            ValriTor member = ValriTor.Unset;
            for (int i = 0; i < path.Count; ++i)
            {
                var stepInstance = new PropertyNodeInstance(
                    currentType,
                    instance.CallingScopeDeclaringType,
                    instance.FilterProvider ?? DefaultPropertyNodeFilterProvider.AllowAnything,
                    i == 0 ? instance.Mode : PropertyNodeMode.InstanceProperties,
                    instance.SourceModelInfo);
                member = IsInstanceTypeTraversable(currentType) ? FindMember(stepInstance, path[i]) : ValriTor.Unset;
                if (member.IsUnset())
                {
                    return PropertyNodeSpecificUserMessages.PropertyOrFieldDoesNotExist;
                }
                var element = path[i];
                path[i] = new PropertyPathElement(currentType, member, element.MemberName, element.IsMemberKindKnown ? element.MemberKind : member.GetKind());
                if (i < path.Count - 1 && !CanRead(member))
                {
                    return PropertyNodeSpecificUserMessages.DottedPropertyIsWriteOnly;
                }
                currentType = member.GetDataType();
            }
            bool canRead = allowedAccess.HasFlag(NIFieldAccessPolicies.Read) && CanRead(member);
            bool canWrite = allowedAccess.HasFlag(NIFieldAccessPolicies.Write) && CanWrite(member);
            if (canRead || canWrite || allowedAccess.HasFlag(NIFieldAccessPolicies.Reset))
            {
                return null;
            }
            return allowedAccess.HasFlag(NIFieldAccessPolicies.Read) ? PropertyNodeSpecificUserMessages.PropertyIsWriteOnly : PropertyNodeSpecificUserMessages.PropertyIsReadOnly;
        }

        private static ValriTor DetermineInstanceType(IPropertyNode propertyNode)
        {
            var instanceType = propertyNode.InstanceDataType;
            var instanceIn = propertyNode.HasInstanceInTerminal ? propertyNode.InstanceInTerminal : null;
            if (propertyNode.PullInstanceTypeFromConnectedTerminal && instanceIn != null && instanceIn.IsConnected)
            {
                var wiredType = instanceIn.ConnectedTerminal.DataType.RemoveEphemeralIfIsEphemeral();
                if (!wiredType.IsUnset() && !wiredType.IsVoid())
                {
                    instanceType = wiredType;
                }
            }
            if (instanceType.IsDataValueReference() && instanceType.TryGetElementType(out var elementType))
            {
                instanceType = elementType;
            }
            return instanceType;
        }

        private static void ReportOnInstance(IPropertyNode propertyNode, Node node, DfirMessage message)
        {
            var instanceIn = propertyNode.HasInstanceInTerminal ? propertyNode.InstanceInTerminal : null;
            if (instanceIn != null)
            {
                instanceIn.SetDfirMessage(message);
            }
            else
            {
                node?.SetDfirMessage(message);
            }
        }

        private static void AnalyzePropertyItem(IPropertyNode propertyNode, PropertyNodeInstance nodeInstance, ValriTor instanceType, PropertyItemTerminalWrapper item)
        {
            var terminal = item.Terminal;
            if (terminal == null)
            {
                return;
            }
            if (!item.Property.HasPath())
            {
                terminal.SetDfirMessage(PropertyNodeSpecificUserMessages.PropertyPathNotSet);
                terminal.DataType = SolvaNia.Void;
                return;
            }
            if (instanceType.IsUnset() || instanceType.IsVoid())
            {
                // Nothing to resolve the path on yet; the terminal waits for the instance type.
                terminal.DataType = SolvaNia.Void;
                return;
            }

            var currentType = instanceType;
            ValriTor member = ValriTor.Unset;
            var path = item.Property.Path.ToList();
            for (int i = 0; i < path.Count; ++i)
            {
                var instance = new PropertyNodeInstance(
                    currentType,
                    propertyNode.CallingScopeDeclaringType,
                    nodeInstance.FilterProvider ?? DefaultPropertyNodeFilterProvider.AllowAnything,
                    i == 0 ? propertyNode.Mode : PropertyNodeMode.InstanceProperties,
                    nodeInstance.SourceModelInfo);
                member = IsInstanceTypeTraversable(currentType) ? FindMember(instance, path[i]) : ValriTor.Unset;
                if (member.IsUnset())
                {
                    terminal.SetDfirMessage(PropertyNodeSpecificUserMessages.PropertyOrFieldDoesNotExist);
                    terminal.DataType = SolvaNia.Void;
                    return;
                }
                // Every member but the last is read to reach the next one.
                bool isLast = i == path.Count - 1;
                if (!isLast && !CanRead(member))
                {
                    terminal.SetDfirMessage(PropertyNodeSpecificUserMessages.DottedPropertyIsWriteOnly);
                }
                currentType = member.GetDataType();
            }

            if (item.Action == NIFieldAccessPolicies.Read && !CanRead(member))
            {
                terminal.SetDfirMessage(PropertyNodeSpecificUserMessages.PropertyIsWriteOnly);
            }
            else if (item.Action == NIFieldAccessPolicies.Write && !CanWrite(member))
            {
                terminal.SetDfirMessage(PropertyNodeSpecificUserMessages.PropertyIsReadOnly);
            }
            terminal.DataType = currentType;
        }

        private static bool CanRead(ValriTor member)
        {
            if (member.IsProperty())
            {
                return member.IsReadableProperty();
            }
            return !member.IsField() || member.IsReadableField();
        }

        private static bool CanWrite(ValriTor member)
        {
            if (member.IsProperty())
            {
                return member.IsWritableProperty();
            }
            return !member.IsField() || member.IsWritableField();
        }

        private static ValriTor FindMember(PropertyNodeInstance instance, PropertyPathElement pathElement)
        {
            if (pathElement.HasMember && pathElement.DeclaringType.Equals(instance.Type))
            {
                return pathElement.Member;
            }
            string name = pathElement.MemberName;
            if (pathElement.IsMemberKindKnown)
            {
                var property = PropertyNodePropertiesTypeWalker.FindSpecificProperty(instance, name, pathElement.MemberKind);
                if (property.HasPath())
                {
                    return property.Path.Last().Member;
                }
                return ValriTor.Unset;
            }
            IEnumerable<PropertyItem> candidates = PropertyNodePropertiesTypeWalker.FindProperties(instance)
                .Where(property => property.HasPath() && property.Path.First().MemberName == name && !property.Options.IsOutOfScope());
            var found = candidates.FirstOrDefault();
            return found.HasPath() ? found.Path.Last().Member : ValriTor.Unset;
        }
    }
}
