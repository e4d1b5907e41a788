using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Reads the item XML (UIXML) that describes configuration pages.
    /// </summary>
    /// <remarks>
    /// The tree holds no sample of the item XML, so its form here is the plainest one the definitions give,
    /// element names after the definitions (as the logic elements' &lt;Or&gt;) and attribute names after their
    /// members: an &lt;Items&gt; root (or one &lt;Item&gt;) of &lt;Item id weight order expert&gt;, each holding
    /// &lt;Group id caption weight order expert&gt; (with &lt;Property&gt;, &lt;Table id count&gt; of properties,
    /// &lt;Command&gt; and &lt;Message severity visible&gt;text&lt;/Message&gt;), top-level &lt;Command&gt;s,
    /// &lt;Rule&gt;s and &lt;DelayedRule sysattr/&gt;s. A &lt;Property id caption sysattr index expert
    /// propertyexpert writable visibility delayed undefinedif placeholder type&gt; may hold &lt;Option&gt;s or a
    /// &lt;Range min max minattr maxattr/&gt;. A &lt;Command id caption description default visible enabled&gt;
    /// may hold a &lt;Browse&gt; or &lt;Launch app&gt; of segments (&lt;Text&gt;, &lt;Attr sysattr index expert/&gt;,
    /// &lt;Param name/&gt;). A &lt;Rule&gt; holds &lt;Case&gt;s of one condition (&lt;Eq sysattr index count value/&gt;,
    /// &lt;Has sysattr index/&gt;, &lt;And&gt;, &lt;Or&gt;, &lt;Not&gt;), &lt;Action id visible writable enabled caption
    /// severity/&gt;s and sub-rules. Attribute tags are numbers (decimal or 0x hex) or AttributeTag names.
    /// </remarks>
    public class XmlItemManager
    {
        private readonly HashSet<string> _blacklistedActionIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Creates a reader for the items of a host. The retrieval strategy fetches XML pieces that are not
        /// cached (null when all item XML comes cached), the launch strategy resolves launched apps.
        /// </summary>
        public XmlItemManager(string host, IXmlRetrievalStrategy retrievalStrategy, ILaunchStrategy launchStrategy)
        {
            Host = host;
            RetrievalStrategy = retrievalStrategy;
            LaunchStrategy = launchStrategy;
        }

        public string Host { get; private set; }

        public IXmlRetrievalStrategy RetrievalStrategy { get; private set; }

        public ILaunchStrategy LaunchStrategy { get; private set; }

        /// <summary>
        /// Commands with this ID (in any case) are left out of every item read after this call.
        /// </summary>
        public void AddBlacklistedActionId(string actionId)
        {
            _blacklistedActionIds.Add(actionId);
        }

        /// <summary>
        /// Reads every item of the XML and merges them into one definition for the item whose bag is given.
        /// </summary>
        public ItemDefinition ParseMergedItem(PropertyBag bag, string itemXml)
        {
            var root = XElement.Parse(itemXml);
            var items = Is(root, "Item") ? new[] { root } : Children(root, "Item");
            return ItemDefinition.CreateMerged(items.Select(ParseItem).ToList(), bag);
        }

        /// <summary>
        /// Parses a message severity by name, in any case. Text that names none gives Information.
        /// </summary>
        public static MessageSeverity ParseSeverity(string value)
        {
            MessageSeverity severity;
            return Enum.TryParse(value, true, out severity) ? severity : MessageSeverity.Information;
        }

        /// <summary>
        /// Parses a property visibility by name, in any case. Text that names none gives Visible.
        /// </summary>
        public static PropertyVisibility ParseVisibility(string value)
        {
            PropertyVisibility visibility;
            return Enum.TryParse(value, true, out visibility) ? visibility : PropertyVisibility.Visible;
        }

        private ItemDefinition ParseItem(XElement element)
        {
            var itemID = Text(element, "id");
            var item = Base(new ItemDefinition(), element, itemID);
            item.PropertyGroups = Children(element, "Group").Select(g => ParseGroup(g, itemID)).ToList();
            item.TopLevelCommands = ParseCommands(element, itemID);
            item.Rules = Children(element, "Rule").Select(ParseRule).ToList();
            item.DelayedRulesTags = Children(element, "DelayedRule").Select(d => Tag(d, "sysattr")).ToList();
            return item;
        }

        private GroupDefinition ParseGroup(XElement element, string itemID)
        {
            var group = Base(new GroupDefinition(), element, itemID);
            group.Caption = Text(element, "caption");
            group.Contents = new List<ContentDefinition>();
            foreach (var content in element.Elements())
            {
                if (Is(content, "Property"))
                {
                    group.Contents.Add(ParseProperty(content, itemID));
                }
                else if (Is(content, "Table"))
                {
                    var table = Base(new TableDefinition(), content, itemID);
                    table.Count = Tag(content, "count");
                    table.Properties = Children(content, "Property").Select(p => ParseProperty(p, itemID)).ToList();
                    group.Contents.Add(table);
                }
            }
            group.Commands = ParseCommands(element, itemID);
            group.Messages = Children(element, "Message").Select(m =>
            {
                var message = Base(new MessageDefinition(), m, itemID);
                message.Message = m.Value;
                message.Severity = ParseSeverity(Text(m, "severity"));
                message.IsVisible = Flag(m, "visible", true);
                return message;
            }).ToList();
            return group;
        }

        private static PropertyDefinition ParseProperty(XElement element, string itemID)
        {
            var property = Base(new PropertyDefinition(), element, itemID);
            property.Caption = Text(element, "caption");
            property.SysAttr = Tag(element, "sysattr");
            property.Index = Number(element, "index");
            property.PropertySysExpert = Text(element, "propertyexpert");
            property.IsWritable = Flag(element, "writable", false);
            property.Visibility = ParseVisibility(Text(element, "visibility"));
            property.IsDelayed = Flag(element, "delayed", false);
            property.UndefinedIf = Text(element, "undefinedif");
            property.PlaceholderText = Text(element, "placeholder");
            PropertyType type;
            property.ExpectedType = Enum.TryParse(Text(element, "type"), true, out type) ? type : PropertyType.Unknown;

            var options = Children(element, "Option").Select(o => o.Value).ToList();
            var range = Children(element, "Range").FirstOrDefault();
            if (options.Count > 0)
            {
                property.RangeInfo = new ConstOptionsRangeInfo { Options = options };
            }
            else if (range != null)
            {
                property.RangeInfo = new MinMaxRangeInfo
                {
                    MinValue = Real(range, "min"),
                    MaxValue = Real(range, "max"),
                    MinTag = Tag(range, "minattr"),
                    MaxTag = Tag(range, "maxattr")
                };
            }
            return property;
        }

        private List<CommandDefinition> ParseCommands(XElement parent, string itemID)
        {
            var commands = new List<CommandDefinition>();
            foreach (var element in Children(parent, "Command"))
            {
                var command = Base(new CommandDefinition(), element, itemID);
                if (_blacklistedActionIds.Contains(command.ID))
                {
                    continue;
                }
                command.Caption = Text(element, "caption");
                command.Description = Text(element, "description");
                command.RunAsDefault = Flag(element, "default", false);
                command.IsVisible = Flag(element, "visible", true);
                command.IsEnabled = Flag(element, "enabled", true);
                var browse = Children(element, "Browse").FirstOrDefault();
                var launch = Children(element, "Launch").FirstOrDefault();
                if (browse != null)
                {
                    command.Action = new BrowseAction(ParseSegments(browse));
                }
                else if (launch != null)
                {
                    command.Action = new LaunchAction(Text(launch, "app"), ParseSegments(launch), LaunchStrategy);
                }
                commands.Add(command);
            }
            return commands;
        }

        private List<ArgSegmentDefinition> ParseSegments(XElement parent)
        {
            var segments = new List<ArgSegmentDefinition>();
            foreach (var element in parent.Elements())
            {
                if (Is(element, "Text"))
                {
                    segments.Add(new StringArgSegment { Value = element.Value });
                }
                else if (Is(element, "Attr"))
                {
                    segments.Add(new SysApiArgSegment { SysAttr = Tag(element, "sysattr"), Index = Number(element, "index"), PropertySysExpert = Text(element, "expert") });
                }
                else if (Is(element, "Param"))
                {
                    segments.Add(new RegisteredArgSegment(LaunchStrategy) { Name = Text(element, "name") });
                }
            }
            return segments;
        }

        private static Rule ParseRule(XElement element)
        {
            var rule = new Rule();
            foreach (var caseElement in Children(element, "Case"))
            {
                var ruleCase = new Case();
                foreach (var child in caseElement.Elements())
                {
                    if (Is(child, "Action"))
                    {
                        var action = new CaseAction { ID = Text(child, "id") };
                        AddChange(action, child, "visible", ChangeType.Visible);
                        AddChange(action, child, "writable", ChangeType.Writable);
                        AddChange(action, child, "enabled", ChangeType.IsEnabled);
                        AddChange(action, child, "caption", ChangeType.Caption);
                        AddChange(action, child, "severity", ChangeType.Severity);
                        ruleCase.Actions.Add(action);
                    }
                    else if (Is(child, "Rule"))
                    {
                        ruleCase.SubRules.Add(ParseRule(child));
                    }
                    else
                    {
                        ruleCase.Condition = ParseCondition(child);
                    }
                }
                rule.Cases.Add(ruleCase);
            }
            return rule;
        }

        private static void AddChange(CaseAction action, XElement element, string name, ChangeType change)
        {
            var value = Text(element, name);
            if (value != null)
            {
                action.Changes[change] = value;
            }
        }

        private static LogicElement ParseCondition(XElement element)
        {
            var name = element.Name.LocalName.ToLowerInvariant();
            switch (name)
            {
                case "eq":
                    return new EqElement { SysAttr = Tag(element, "sysattr"), Index = Number(element, "index"), CountTag = Tag(element, "count"), ExpectedValue = Text(element, "value") };
                case "has":
                    return new HasElement { SysAttr = Tag(element, "sysattr"), Index = Number(element, "index") };
                case "and":
                    return new AndElement { Children = element.Elements().Select(ParseCondition).ToList() };
                case "or":
                    return new OrElement { Children = element.Elements().Select(ParseCondition).ToList() };
                case "not":
                    return new NotElement { Child = ParseCondition(element.Elements().Single()) };
            }
            throw new FormatException("Unknown condition <" + element.Name.LocalName + ">.");
        }

        private static T Base<T>(T definition, XElement element, string itemID) where T : DefinitionBase
        {
            definition.ID = Text(element, "id");
            definition.ItemID = itemID;
            definition.SysExpert = Text(element, "expert");
            definition.Weight = Number(element, "weight");
            definition.Order = Number(element, "order");
            return definition;
        }

        private static bool Is(XElement element, string name)
        {
            return string.Equals(element.Name.LocalName, name, StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<XElement> Children(XElement element, string name)
        {
            return element.Elements().Where(e => Is(e, name));
        }

        private static string Text(XElement element, string name)
        {
            var attribute = element.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
            return attribute == null ? null : attribute.Value;
        }

        private static int Number(XElement element, string name)
        {
            var text = Text(element, name);
            return text == null ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static double Real(XElement element, string name)
        {
            var text = Text(element, name);
            return text == null ? double.NaN : double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static bool Flag(XElement element, string name, bool defaultValue)
        {
            var text = Text(element, name);
            return text == null ? defaultValue : bool.Parse(text);
        }

        /// <summary>
        /// A tag is a number, decimal or 0x hex, or the name of one of AttributeTag's tags; none gives AttributeTag.None.
        /// </summary>
        private static AttributeTag Tag(XElement element, string name)
        {
            var text = Text(element, name);
            if (string.IsNullOrEmpty(text))
            {
                return AttributeTag.None;
            }
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return (AttributeTag)uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            uint number;
            if (uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return (AttributeTag)number;
            }
            var field = typeof(AttributeTag).GetField(text, BindingFlags.Public | BindingFlags.Static);
            if (field == null || field.FieldType != typeof(AttributeTag))
            {
                throw new FormatException("Unknown attribute tag '" + text + "'.");
            }
            return (AttributeTag)field.GetValue(null);
        }
    }
}
