/*
 * Models component versions and a family of definition, rule, format and range objects that
 * describe item properties, and merges several item definitions into one. CustomVersion parses
 * dotted strings into three parts, with -1 marking a part that is absent, and orders versions on
 * the parts both sides supply. Definitions carry a Weight and an Order, and CompareWeightTo breaks
 * weight ties with a driver weight looked up in a PropertyBag by the definition's SysExpert.
 * ItemDefinition.CreateMerged groups property groups and commands by ID, keeps the heaviest
 * command for each ID, merges groups through MergeGroups, then sorts every list with Compare,
 * which falls back to recorded insertion indices because List.Sort is not stable. Logic elements
 * evaluate against a PropertyBag, and format and scale objects turn values into display text.
 */
namespace NationalInstruments.Internal.Uixml
{
	public class CustomVersion : System.IComparable<CustomVersion>, System.IEquatable<CustomVersion>
	{
	    private const int VersionComponentsSize = 3;
	    /// <summary>
	    /// Holds Major, Minor and Update at indices 0 to 2; -1 means the part was not given, and
	    /// the parsing constructor rejects negative input, so -1 never comes from a parsed string.
	    /// </summary>
	    private int[] _version;
	    
	    public CustomVersion()
	    {
	        // All three parts start at -1, so a default-constructed instance is unversioned and
	        // the parsing constructor only overwrites the parts it reads.
	        _version = new int[3] { -1, -1, -1 };
	    }
	    
	    /// <summary>
	    /// Requires only the major part and leaves missing parts at -1, so "4" gives 4.-1.-1.
	    /// </summary>
	    public CustomVersion( string version )
	        : this( version, ComponentVersionLevel.Major, false )
	    {
	    }
	    
	    public CustomVersion( string version, ComponentVersionLevel minRequiredComponent, bool padWithZeros )
	        : this()
	    {
	        if ( string.IsNullOrEmpty( version ) )
	        {
	            throw new System.ArgumentException( "Empty Argument", "version" );
	        }
	        
	        string[] components = version.Split( '.' );
	        // The count check uses the enum's integer value, so the string must contain more parts
	        // than that value; a non-empty string always splits into at least one part.
	        if( components.Length <= (int)minRequiredComponent )
	        {
	            throw new System.ArgumentException( string.Format( "Invalid version format, you must specify at least {0} components.", ( int )minRequiredComponent ), "version" );
	        }
	        
	        for ( int i = 0; i < VersionComponentsSize; i++ )
	        {
	            if ( i < components.Length )
	            {
	                // TryParse writes straight into the array slot; a failed parse throws right
	                // after, so the partly written instance is never returned.
	                if ( !int.TryParse( components[i], out _version[i] ) )
	                {
	                    throw new System.ArgumentException( string.Format( "Invalid version format {0}.", components[i] ), "version" );
	                }
	                
	                // A leading minus sign passes TryParse, so this check keeps -1 reserved for
	                // absent parts.
	                if ( _version[i] < 0 )
	                {
	                    throw new System.ArgumentOutOfRangeException( "version", "Invalid version range." );
	                }
	            }
	            else if ( padWithZeros )
	            {
	                _version[i] = 0;
	            }
	            else
	            {
	                // Once a part is missing and padding is off, the remaining slots keep their -1
	                // from the chained default constructor.
	                break;
	            }
	        }
	    }
	    
	    #region Properties
	    /// <summary>
	    /// Only the default constructor produces this state, because any parsed string sets Major
	    /// to zero or more.
	    /// </summary>
	    public bool IsUnversioned
	    {
	        get
	        {
	            return Major == -1 && Minor == -1 && Update == -1;
	        }
	    }
	    
	    public int Major
	    {
	        get
	        {
	            return _version[0];
	        }
	    }
	    
	    public int Minor
	    {
	        get
	        {
	            return _version[1];
	        }
	    }
	    
	    public int Update
	    {
	        get
	        {
	            return _version[2];
	        }
	    }
	    
	    /// <summary>
	    /// Reports the deepest part that was given: "1.2" gives Minor, "1.2.3" gives Update, and an
	    /// unversioned instance reports Major.
	    /// </summary>
	    public ComponentVersionLevel MostSpecificVersionComponent
	    {
	        get
	        {
	            if ( Update >= 0 )
	            {
	                return ComponentVersionLevel.Update;
	            }
	            if ( Minor >= 0 )
	            {               
	                return ComponentVersionLevel.Minor;
	            }
	            return ComponentVersionLevel.Major;
	        }
	    }
	    #endregion
	    
	    /// <summary>
	    /// Compares this instance's parts from its most specific part down to Major, so this = 1.2
	    /// against 1.2.7 is compatible because Update is never checked, while 1.2.7 against 1.2 is
	    /// not, since 7 differs from -1. The argument must not be null.
	    /// </summary>
	    public bool IsCompatibleVersion( CustomVersion customVersion )
	    {
	        for ( int i = (int)MostSpecificVersionComponent; i >= 0; i-- )
	        {
	            if ( _version[i] != customVersion._version[i] )
	            {
	                return false;
	            }
	        }
	        return true;
	    }
	    
	    #region IComparable<CustomVersion> Members
	    /// <summary>
	    /// Orders unversioned values below every versioned one and skips Minor or Update whenever
	    /// either side lacks that part, so 1.2 compared with 1.2.9 returns 0 although Equals on the
	    /// same pair returns false.
	    /// </summary>
	    public int CompareTo( CustomVersion other )
	    {
	        if ( other == null )
	        {
	            throw new System.ArgumentNullException( "customVersion" );
	        }
	        if ( IsUnversioned && other.IsUnversioned )
	        {
	            return 0;
	        }
	        else if ( IsUnversioned )
	        {
	            return -1;
	        }
	        else if ( other.IsUnversioned )
	        {
	            return 1;
	        }
	        else if ( Major != other.Major )
	        {
	            // Major is zero or more on both sides here, because unversioned values were
	            // handled above, so the subtraction cannot overflow; 3 against 1 returns 2.
	            return Major - other.Major;
	        }
	        else if ( ( Minor != -1 ) && ( other.Minor != -1 ) && ( Minor != other.Minor ) )
	        {
	            return Minor - other.Minor;
	        }
	        else if ( ( Update != -1 ) && ( other.Update != -1 ) && ( Update != other.Update ) )
	        {
	            return Update - other.Update;
	        }
	        return 0;
	    }
	    #endregion
	    
	    #region IEquatable<CustomVersion> Members
	    /// <summary>
	    /// Requires all three slots to match exactly, absent parts included, so 1.2 and 1.2.0 are
	    /// not equal.
	    /// </summary>
	    public bool Equals( CustomVersion other )
	    {
	        if ( other == null )
	            return false;
	        
	        return Major == other.Major && Minor == other.Minor && Update == other.Update;
	    }
	    #endregion
	    
	    #region Override methods
	    public override bool Equals( object other )
	    {
	        return Equals( other as CustomVersion );
	    }
	    
	    /// <summary>
	    /// Packs the low 16 bits of Major and the low 8 bits of Minor and Update into one int;
	    /// 1.2.3 gives 0x00010203. Equal values always hash alike because Equals compares the same
	    /// three parts.
	    /// </summary>
	    public override int GetHashCode()
	    {
	        return 0 | ( ( Major & 0x0000FFFF ) << 16 ) | ( ( Minor & 0x000000FF ) << 8 ) | ( Update & 0x000000FF );
	    }
	    #endregion
	    
	    #region Operator overloading
	    public static bool operator == ( CustomVersion v1, CustomVersion v2 )
	    {
	        // The casts to object make these null checks reference comparisons and keep them from
	        // re-entering this operator.
	        if ( (object)v1 == null )
	        {
	            return (object)v2 == null;
	        }
	        return v1.Equals( v2 );
	    }
	    
	    public static bool operator != ( CustomVersion v1, CustomVersion v2 )
	    {
	        return !( v1 == v2 );
	    }
	    
	    /// <summary>
	    /// Both delegate to the opposite operator with swapped operands, so a null right-hand side
	    /// here reaches &lt; or &lt;= as its left operand and throws ArgumentNullException.
	    /// </summary>
	    public static bool operator > ( CustomVersion v1, CustomVersion v2 )
	    {
	        return v2 < v1;
	    }
	    
	    public static bool operator >= ( CustomVersion v1, CustomVersion v2 )
	    {
	        return v2 <= v1;
	    }
	    
	    public static bool operator < ( CustomVersion v1, CustomVersion v2 )
	    {
	        // This null test goes through the overloaded ==, which copes with null; a null v2
	        // fails later inside CompareTo.
	        if ( v1 == null )
	        {
	            throw new System.ArgumentNullException( "v1" );
	        }
	        return v1.CompareTo( v2 ) < 0;
	    }
	    
	    public static bool operator <= ( CustomVersion v1, CustomVersion v2 )
	    {
	        if ( v1 == null )
	        {
	            throw new System.ArgumentNullException( "v1" );
	        }
	        return v1.CompareTo( v2 ) <= 0;
	    }
	    #endregion
	}
	
	/// <summary>
	/// Base for every definition that is merged and sorted: Weight and Order drive ordering, ID
	/// drives merging, and SysExpert adds a driver-specific tiebreaker.
	/// </summary>
	public abstract class DefinitionBase
	{
	    #region Properties
	    private string _id;
	    public string ID
	    {
	       get
	       {
	           return _id;
	       }
	       set
	       {
	           // A null assignment is stored as an empty string, so once set, ID is never null and
	           // merging treats it like any other ID without one.
	           _id = value == null ? string.Empty : value;
	       }
	    }
	    
	    public string ItemID { get; set; }
	    public string SysExpert { get; set; }
	    
	    public int Weight { get; set; }
	    public int Order { get; set; }
	    #endregion
	    
	    /// <summary>
	    /// Compares Weight first and only on a tie compares the driver weights that each side's
	    /// SysExpert resolves to in the bag; a positive result means this definition outranks the
	    /// other.
	    /// </summary>
	    public int CompareWeightTo( DefinitionBase other, NationalInstruments.Internal.SystemApi.PropertyBag bag )
	    {
	        if (other == null)
	        {
	            throw new System.ArgumentNullException("other");
	        }

	        int result = Weight.CompareTo(other.Weight);
	        
	        if (result == 0)
	        {
	            result = GetExpertWeight(bag).CompareTo(other.GetExpertWeight(bag));
	        }
	        return result;
	    }
	    
	    
	    /// <summary>
	    /// Returns the weight of the first driver in the bag whose program name matches SysExpert,
	    /// ignoring case, or int.MinValue when SysExpert is empty or no driver matches. A
	    /// definition with a matched expert therefore outranks an equal-weight one without.
	    /// </summary>
	    private int GetExpertWeight(NationalInstruments.Internal.SystemApi.PropertyBag bag)
	    {
	        // If no Expert is defined, just return MinValue - nothing to check
	        if( !string.IsNullOrEmpty(SysExpert))
	        {            
	           // Need to go through all the drivers defined in prop-bag and check if Xml expert is found
	           int idCount = (int)bag[NationalInstruments.Internal.SystemApi.AttributeTag.NumberOfDrivers];
	           // Driver i's name and weight are read at DriverProgName0 + i and DriverWeight0 + i,
	           // so those tags must follow each other in the enum; NumberOfDrivers must be in the
	           // bag whenever SysExpert is set.
	           for (int i = 0; i < idCount; i++)
	           {
	                if(SysExpert.Equals( (string) bag[NationalInstruments.Internal.SystemApi.AttributeTag.DriverProgName0 + i], 
	                                        System.StringComparison.OrdinalIgnoreCase ) )
	                {
	                    return (int)bag[NationalInstruments.Internal.SystemApi.AttributeTag.DriverWeight0 + i];                    
	                }           
	           }
	        }  
	        return int.MinValue;
	    }
	}

	/// <summary>
	/// Describes a discrete range whose choices come from the property SysAttr, with Index and
	/// Separators describing how that value is split.
	/// </summary>
	public class DelimitedListRangeInfo : RangeInfo
	{
	    #region Properties
	    public NationalInstruments.Internal.SystemApi.AttributeTag SysAttr { get; set; }

		public int Index { get; set; }
		public string Separators { get; set; }
	    #endregion
	    
	    public override bool IsDiscrete
	    {
	        get { return true; }
	    }
	    
	    /// <summary>
	    /// Double dispatch: the visitor gets this instance through its delimited-list case without
	    /// a type test.
	    /// </summary>
	    public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
	    {
	        return visitor.OnDelimitedListRangeInfoCase(this);
	    }
	}
	
	/// <summary>
	/// Tests whether a property in the bag equals ExpectedValue, converting the text to the
	/// property's stored type before comparing.
	/// </summary>
	internal class EqElement : PropertyLogicElement
	{
		public string ExpectedValue { get; set; }
		public NationalInstruments.Internal.SystemApi.AttributeTag CountTag { get; set; }

		public override bool EvaluateForProperty(NationalInstruments.Internal.SystemApi.PropertyBag bag, NationalInstruments.Internal.SystemApi.AttributeTag altTag)
		{
			// With no CountTag, one property is checked, chosen by HasProperty from the alternate
			// tag and the element's own tag; altTag plays no part in the counted branch.
			if (CountTag == NationalInstruments.Internal.SystemApi.AttributeTag.None)
			{
                NationalInstruments.Internal.SystemApi.AttributeTag tagToUse;
                if (HasProperty(bag, altTag, out tagToUse))
                {
                    return EvaluateForSingleProperty(bag, tagToUse);
                }
			}
            else if (bag.ContainsProperty(CountTag))
			{
                // The counted branch reads the count from CountTag and checks SysAttr + i for each
                // index, returning true at the first match; a count of 0 or a missing CountTag
                // gives false.
                int numOfProps = (int)bag[CountTag];
                
			    for (int i = 0; i < numOfProps; i++)
			    {
			       if ( EvaluateForSingleProperty( bag, SysAttr + i ) )
			       {
			           return true;
			       }
			    }
			}
		    
			return false;
		}

	    /// <summary>
	    /// Returns false for a tag absent from the bag and for any property type the switch does
	    /// not list, so unknown types never match.
	    /// </summary>
	    private bool EvaluateForSingleProperty(NationalInstruments.Internal.SystemApi.PropertyBag bag, NationalInstruments.Internal.SystemApi.AttributeTag tagToUse)
	    {
            if (!bag.ContainsProperty(tagToUse))
            {
                return false;
            }

	        bool isEqual = false;

	        // Convert the "string" representation of expected value to the appropriate type.
	        switch (bag[tagToUse].Type)
            {
                case NationalInstruments.Internal.SystemApi.PropertyType.UnicodeString:    
                    // Strings are compared directly with ExpectedValue, with no conversion.
                    isEqual = (bag[tagToUse] == ExpectedValue);
	        	    break;
                case NationalInstruments.Internal.SystemApi.PropertyType.Bool:
	        	    isEqual = MatchesPrimitive<bool>(bag, tagToUse);
	        	    break;
                case NationalInstruments.Internal.SystemApi.PropertyType.Double:    
                    isEqual = MatchesPrimitive<double>(bag, tagToUse);
	        	    break;
                case NationalInstruments.Internal.SystemApi.PropertyType.Int:    
                    isEqual = MatchesPrimitive<int>(bag, tagToUse);
	        	    break;
                case NationalInstruments.Internal.SystemApi.PropertyType.UnsignedInt:    
                    isEqual = MatchesPrimitive<uint>(bag, tagToUse);
	        	    break;
                case NationalInstruments.Internal.SystemApi.PropertyType.Timestamp:    
                    isEqual = MatchesPrimitive<System.DateTime>(bag, tagToUse);
	        	    break;
                case NationalInstruments.Internal.SystemApi.PropertyType.Guid:
                    System.Guid guid;
                    // An ExpectedValue that does not parse as a Guid leaves isEqual false instead
                    // of throwing.
                    if (System.Guid.TryParse( ExpectedValue, out guid))
                    {
                        isEqual = (guid == (System.Guid)bag[tagToUse]);
                    }       
	        	    break;
	        	    // Don't know how to handle beween and various collection types.
	        }
	        return isEqual;
	    }

	    /// <summary>
	    /// Converts ExpectedValue to T and compares it with the stored value through Equals, so
	    /// "true" matches a Bool property holding true and "42" an Int holding 42.
	    /// </summary>
	    private bool MatchesPrimitive<T>(NationalInstruments.Internal.SystemApi.PropertyBag bag, NationalInstruments.Internal.SystemApi.AttributeTag sysAttr)
	    {
	        try 
	        {
	            // ChangeType is called with the invariant culture, so numbers and dates parse the
	            // same on every machine. Only FormatException is treated as a mismatch; other conversion
	            // errors propagate.
	            return bag[sysAttr].Equals(System.Convert.ChangeType( ExpectedValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture ) );
	        }
            catch (System.FormatException)
            {
                return false;
            }
	    }
	}
	
	/// <summary>
	/// Contract for turning property values into display text; DefinesReadonlyFormat and
	/// TemplatePrefix describe how the format applies to read-only display and templates.
	/// </summary>
	public abstract class FormatInfo
	{
	    #region Properties
	    public abstract bool DefinesReadonlyFormat { get; }
	    public abstract string TemplatePrefix { get; }
	    #endregion
	    
	    #region Public
	    public abstract string FormatValue( object value, bool isReadonly );
	    #endregion
	}

	/// <summary>
	/// A property group; these lists are what MergeGroups combines when several item definitions
	/// supply groups with the same ID.
	/// </summary>
	public class GroupDefinition : DefinitionBase
	{
	    #region Properties
	    public string Caption { get; internal set; }
	    public System.Collections.Generic.List<ContentDefinition> Contents { get; internal set; }
	    public System.Collections.Generic.List<CommandDefinition> Commands { get; internal set; }
	    public System.Collections.Generic.List<MessageDefinition> Messages { get; internal set; }
	    #endregion
	}

	/// <summary>
	/// True exactly when HasProperty finds a property in the bag under the alternate tag or the
	/// element's own tag; the found tag is discarded.
	/// </summary>
	internal class HasElement : PropertyLogicElement
	{
		public override bool EvaluateForProperty(NationalInstruments.Internal.SystemApi.PropertyBag bag, NationalInstruments.Internal.SystemApi.AttributeTag altTag)
		{
            NationalInstruments.Internal.SystemApi.AttributeTag tagToUse;
            return HasProperty(bag, altTag, out tagToUse);
		}
	}
	
	public class ItemDefinition : DefinitionBase
	{
	    #region Properties
	    public System.Collections.Generic.List<Rule> Rules { get; internal set; }
	    public System.Collections.Generic.List<NationalInstruments.Internal.SystemApi.AttributeTag> DelayedRulesTags { get; internal set; }
	    public System.Collections.Generic.List<GroupDefinition> PropertyGroups { get; set; }
	    public System.Collections.Generic.List<CommandDefinition> TopLevelCommands { get; set; }
	    
	    /// <summary>
	    /// Lazily flattens the properties of every group in order, yielding PropertyDefinition
	    /// contents directly and expanding each TableDefinition into its Properties; other content
	    /// kinds are skipped. Each enumeration walks the groups again, so changes to them show up.
	    /// </summary>
	    public System.Collections.Generic.IEnumerable<PropertyDefinition> AllProperties
	    {
	        get
	        {
	            foreach (var pg in PropertyGroups)
                {
                    foreach(var con in pg.Contents)
                    {
                        if(con is PropertyDefinition)
                        {
                            yield return (PropertyDefinition)con;
                        }
                        else if(con is TableDefinition)
                        {
                            var tbl = (TableDefinition)con;
                            foreach (var p in tbl.Properties)
                            {
                                yield return p;
                            }
                        }
                    }
                }
	        }
	    }
	    #endregion

	    /// <summary>
	    /// Merges in three passes: collect groups by ID and pick the heaviest command per ID while
	    /// appending rules; merge each group bucket; then sort commands and groups with Compare.
	    /// Inputs are not copied, so the result shares the definitions it was given.
	    /// </summary>
	    public static ItemDefinition CreateMerged(System.Collections.Generic.IEnumerable<ItemDefinition> itemsToMerge, NationalInstruments.Internal.SystemApi.PropertyBag bag)
		{
		    var mergedItem = new ItemDefinition
	        {
	            Rules = new System.Collections.Generic.List<Rule>(),
	            DelayedRulesTags = new System.Collections.Generic.List<NationalInstruments.Internal.SystemApi.AttributeTag>(),
	            PropertyGroups = new System.Collections.Generic.List<GroupDefinition>(),
	            TopLevelCommands = new System.Collections.Generic.List<CommandDefinition>(),
	        };
		    
		    // Groups are collected per ID here and merged only after every item has been read, so
		    // group order in the input does not decide which group's contents take part.
		    var groupDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GroupDefinition>>();
		    var commandDictionary = new System.Collections.Generic.Dictionary<string, CommandDefinition>();
		    
		    // Store the original order of the command elements, so we can use this to break ties if two commands are of equal weight.
		    var originalCommandOrder = new System.Collections.Generic.Dictionary<CommandDefinition, int>();
		    
		    int originalGroupOrderIndex;
		    int commandOrderIndex = 0;
		    foreach ( ItemDefinition item in itemsToMerge )
		    {
		        foreach ( GroupDefinition propertyGroup in item.PropertyGroups)
		        {
		            // If matching groups exist in the dictionary, keep track of them; they'll be holding onto additional child elements for eventual merging.
		            if ( !groupDictionary.ContainsKey( propertyGroup.ID ) )
		            {
		                groupDictionary[propertyGroup.ID] = new System.Collections.Generic.List<GroupDefinition>();
		            }
		            // Every group is kept in its bucket, including those without an ID, so each
		            // can still be added on its own later.
		            groupDictionary[propertyGroup.ID].Add( propertyGroup );
		        }
		        
		        // Add all TopLevelCommands without ID - those cannot be overridden and must simply be added.
		        foreach ( CommandDefinition command in item.TopLevelCommands )
		        {
		            // Record the original order (first come, first served). This can be used later to break potential ties.
		            originalCommandOrder[command] = commandOrderIndex++;
		            
		            string commandID = command.ID;
		            if ( string.IsNullOrEmpty( commandID ) )
		            {
		                // Always add non-overrideable commands.
		                mergedItem.TopLevelCommands.Add( command );    
		            }
		            else
		            {
		                // Merge only Commands with IDs. The new command will replace any command with the new weight (totally overriding, not merging, these).
		                CommandDefinition matchingCommand;
		                // The replacement test is strict, so of equal-weight commands with one ID
		                // the first seen wins; weights 1, then 3, then 3 leave the second command
		                // in place.
		                if ( !commandDictionary.TryGetValue( commandID, out matchingCommand ) || command.CompareWeightTo( matchingCommand, bag ) > 0 )
		                {
		                    commandDictionary[commandID] = command;
		                }
		            }
		            
		        }
		        
		        // Add all logic elements.
		        mergedItem.Rules.AddRange( item.Rules);
		        // Rules and delayed tags are concatenated in item order with no deduplication.
		        mergedItem.DelayedRulesTags.AddRange( item.DelayedRulesTags );
		    }
		    
		    // Sift through all the property block dictionary entires and actually merge them.
		    var originalGroupOrder = new System.Collections.Generic.Dictionary<GroupDefinition, int>();
		    originalGroupOrderIndex = 0;
		    // Tie-break indices for groups follow the order in which the dictionary hands back its
		    // buckets, not the order in the input items.
		    foreach ( System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<GroupDefinition>> kvp in groupDictionary)
		    {
		        string commonID = kvp.Key;
		        System.Collections.Generic.List<GroupDefinition> groupsToMerge = kvp.Value;

		        // The bucket for groups without an ID is never merged; each group is added and
		        // numbered on its own.
		        if ( string.IsNullOrEmpty( commonID ) )
		        {
		            // No common ID means nothing can be merged, so just directly add each unique element.
		            foreach ( GroupDefinition g in groupsToMerge )
		            {
		                originalGroupOrder[g] = originalGroupOrderIndex++;
		                mergedItem.PropertyGroups.Add( g );
		            }
		        }
		        else
		        {
		            // All blocks with the same ID are merged into one single block, and that one is added.
		            GroupDefinition mergedGroup = MergeGroups( commonID, groupsToMerge, bag );
		            originalGroupOrder[mergedGroup] = originalGroupOrderIndex++;
		            mergedItem.PropertyGroups.Add( mergedGroup );
		        }
		    }
		    
		    // Now add everything in the command dictionary that isn't also in the toplevelcommand part and order it.
		    mergedItem.TopLevelCommands.AddRange( commandDictionary.Values );
		    mergedItem.TopLevelCommands.Sort( (c1, c2) => Compare(c1, c2, bag, originalCommandOrder) );
		    
		    // Order groups
		    mergedItem.PropertyGroups.Sort( (g1, g2) => Compare(g1, g2, bag, originalGroupOrder) );
		    
		    return mergedItem;
		}

		#region Static private methods
		/// <summary>
		/// Builds one group from all groups sharing an ID: metadata comes from the heaviest group,
		/// contents with the same PrefixedID are merged pairwise, commands with the same ID keep
		/// the heaviest, and all messages are kept.
		/// </summary>
		private static GroupDefinition MergeGroups( string commonID, System.Collections.Generic.ICollection<GroupDefinition> groupsToMerge, NationalInstruments.Internal.SystemApi.PropertyBag bag )
		{
			// Weight int.MinValue and Order int.MaxValue make almost any real group outrank the
			// placeholder, so its weight, order, expert and caption replace these values.
			var mergedGroup = new GroupDefinition
            {
                ID = commonID,
                Weight = int.MinValue,
                Order = int.MaxValue,
                Contents = new System.Collections.Generic.List<ContentDefinition>(),
                Commands = new System.Collections.Generic.List<CommandDefinition>(),
                Messages = new System.Collections.Generic.List<MessageDefinition>(),
            };

		    // Dictionaries to keep track of elements that must be merged.
		    var contentDictionary = new System.Collections.Generic.Dictionary<string, ContentDefinition>();
			var commandDictionary = new System.Collections.Generic.Dictionary<string, CommandDefinition>();
			
			// Use the below to keep track of the original order, to break ties when the highest weights are equal.
			var contentOrder = new System.Collections.Generic.Dictionary<ContentDefinition, int>();
			var commandOrder = new System.Collections.Generic.Dictionary<CommandDefinition, int>();
		    var messageOrder = new System.Collections.Generic.Dictionary<MessageDefinition, int>();
		    int contentOrderIndex = 0;
		    int commandOrderIndex = 0;
		    int messageOrderIndex = 0;
			
			// Sift through all matching blocks, take weight/order from the most specific, and those are the one's we'll eventually add merged elements to.
			foreach ( GroupDefinition group in groupsToMerge )
			{
				// Check for highest weight.
				if ( group.CompareWeightTo( mergedGroup, bag ) > 0 )
				{
					// Take the higher weight.
					mergedGroup.Weight = group.Weight;
					mergedGroup.Order = group.Order;
					mergedGroup.SysExpert = group.SysExpert;
					mergedGroup.Caption = group.Caption;
				}

				foreach ( ContentDefinition content in group.Contents )
				{
				    // Record the original order.
				    contentOrder[content] = contentOrderIndex++;
				    
				    string commonContentKey = content.PrefixedID;

					if ( string.IsNullOrEmpty( commonContentKey ) )
					{
						mergedGroup.Contents.Add( content );					    
					}
					else
					{
						// Merge if there's already an Item with the same ID.
						ContentDefinition existingContent;
					    // A repeated key replaces the stored entry with a new merged definition,
					    // so the dictionary always holds one object per key, built from every
					    // content seen for it.
					    if (contentDictionary.TryGetValue(commonContentKey, out existingContent))
					    {
					        ContentDefinition c = existingContent.CreateMerged(content, bag);
					        contentDictionary[commonContentKey] = c;
					        
					        // Set the order in accordance with the higher-weighted of the objects.
					        if ( content.CompareWeightTo( existingContent, bag ) > 0 )
					        {
					            contentOrder[c] = contentOrder[content];
					        }
					        else
					        {
					            contentOrder[c] = contentOrder[existingContent];
					        }
					    }
					    else
					    {
					        contentDictionary[commonContentKey] = content;
					    }
					}
				}
				
				// Commands
				foreach ( CommandDefinition command in group.Commands )
				{
				    // Record the original order.
				    commandOrder[command] = commandOrderIndex++;
				    string commonCommandKey = command.ID;

		            // Commands without an ID go straight in; ID'd commands follow the same strict
		            // heaviest-wins rule as top-level commands.
		            if ( string.IsNullOrEmpty( command.ID ) )
			        {
			            mergedGroup.Commands.Add( command );
			        }
		            else
			        {
						// Merge if there's already an Item with the same ID.
						CommandDefinition existingCommand;
					    if (!commandDictionary.TryGetValue(commonCommandKey, out existingCommand) || command.CompareWeightTo(existingCommand, bag) > 0 )
					    {
					        commandDictionary[commonCommandKey] = command;
					    }
			        }
				}

                // Messages
                foreach (var msg in group.Messages)
                {
                    // Messages are never merged, only numbered so the sort can keep their input
                    // order on ties.
                    messageOrder[msg] = messageOrderIndex++;
                    mergedGroup.Messages.Add(msg);
                }
			}
			
			// Add remaining properties
			mergedGroup.Contents.AddRange( contentDictionary.Values );
			mergedGroup.Commands.AddRange( commandDictionary.Values );

			mergedGroup.Contents.Sort( (p1, p2) => Compare( p1, p2, bag, contentOrder ) );
			mergedGroup.Commands.Sort( (c1, c2) => Compare( c1, c2, bag, commandOrder ) );
		    mergedGroup.Messages.Sort( (m1, m2) => Compare( m1, m2, bag, messageOrder ) );
			
			return mergedGroup;
		}

		/// <summary>
		/// Ranks a command carrying the given ID ahead of one without it; -1 places c1 first, and 0
		/// means neither carries it.
		/// </summary>
		private static int CompareAgainstID(CommandDefinition c1, CommandDefinition c2, string id)
		{
		    if ( c1.ID == id )
		    {
		        return -1;
		    }
		    else if ( c2.ID == id )
		    {
		        return +1;
		    }
		    return 0;
		}

		/// <summary>
		/// Sort comparer shared by commands, contents, groups and messages: Order ascending, then
		/// heavier first, then recorded index. Every element passed in has an entry in
		/// originalOrder, because each list is built only from numbered definitions.
		/// </summary>
		private static int Compare<D>(D d1, D d2, NationalInstruments.Internal.SystemApi.PropertyBag bag, System.Collections.Generic.Dictionary<D, int> originalOrder)
            where D : DefinitionBase
		{
            // List.Sort may compare an element with itself; returning 0 early keeps such calls
            // away from the weight lookups.
            if (object.ReferenceEquals(d1, d2))
            {
                return 0;
            }

		    int retVal;
		    
	        // If you're a command, the Reset command *always* wins, then Self-Test.
	        var c1 = d1 as CommandDefinition;
	        var c2 = d2 as CommandDefinition;
	        // For commands only, the reset command sorts before every other one and the self-test
	        // command before the rest, whatever their Order or Weight.
	        if ( c1 != null && c2 != null )
	        {
	            retVal = CompareAgainstID(c1, c2, ItemXmlConstants.DiagnosticResetCommandID);
	            if ( retVal != 0 )
	            {
		            return retVal;
	            }

	            retVal = CompareAgainstID(c1, c2, ItemXmlConstants.DiagnosticSelfTestCommandID);
	            if ( retVal != 0 )
	            {
		            return retVal;
	            }
	        }

            // Order first, then weight, then the original position in a list.
            retVal = d1.Order - d2.Order;
            // Example: Orders 1 and 2 give -1, so the first sorts ahead; equal Orders with weights
            // 5 and 3 make CompareWeightTo positive, and the negation puts weight 5 first.
            if (retVal == 0)
            {
                // We want the blocks with higher weight to come first.
                retVal = -d1.CompareWeightTo(d2, bag);
                // The recorded index makes the unstable List.Sort keep input order between
                // definitions that tie on Order and weight.
                if (retVal == 0)
                {
                    // Use the original ordering to break ties.
                    retVal = originalOrder[d1] - originalOrder[d2];
                }
            }
            return retVal;
		}
		#endregion
	}

	/// <summary>
	/// A command action that runs an application identified by AppID, resolving its path and
	/// arguments through the supplied strategy and argument segments.
	/// </summary>
	public class LaunchAction : CommandAction
	{
	    private ILaunchStrategy _launchStrategy;
	    
	    internal LaunchAction(string appID, System.Collections.Generic.List<ArgSegmentDefinition> argumentSegments, ILaunchStrategy strategy)
		{
			// Record the arguments for later
		    AppID = appID;
		    ArgumentSegments = argumentSegments;

			// The strategy defines how we're going to launch the app
			_launchStrategy = strategy;
			
	        // Lookup the path, since we need to know if it's valid before trying to call it
		    if (_launchStrategy != null)
		    {
		        // The path is resolved once, here; with a null strategy Path stays null and
		        // IsValid is false.
		        Path = _launchStrategy.LookupAppParameter(appID, "Path");
		    }
		}

		#region Properties
		public string AppID { get; private set; }
		public string Path { get; private set; }
	    
	    public override bool IsValid
	    {
	        get
	        {
	            // Validity is checked on every read, against the path stored at construction.
	            return _launchStrategy != null && _launchStrategy.IsValidPath(Path);
	        }
	    }
	    #endregion
	    
	    #region Public methods
	    /// <summary>
	    /// Concatenates each segment's value for this AppID and bag in list order; an empty segment
	    /// list gives an empty string.
	    /// </summary>
	    public string GetArguments(NationalInstruments.Internal.SystemApi.PropertyBag bag)
	    {
	        string result = string.Empty;
	        foreach ( var seg in ArgumentSegments )
	        {
	            result += seg.GetValue(AppID, bag);
	        }
	        return result;
	    }
	    #endregion
	}
	
	internal class LinearScale : ScaleInfo
	{
		public LinearScale() {}
		
		public double Slope { get; set; }
		public double Offset { get; set; }
		
		/// <summary>
		/// The result is Slope * value + Offset. For example, slope 2, offset 1 and value 3 give
		/// 7.0. A value that cannot be parsed or converted to a number is returned unchanged.
		/// </summary>
		public override object ScaleValue(object value)
		{
            try
            {
                return Slope * System.Convert.ToDouble(value) + Offset;
            }
            catch (System.Exception ex) when (ex is System.FormatException || ex is System.InvalidCastException)
            {
                // ignore, return original
            }
            return value;
		}
	}

	/// <summary>
	/// Base of the rule tree; Evaluate is the entry point and always passes AttributeTag.None as
	/// the alternate tag.
	/// </summary>
	public abstract class LogicElement
	{
		public virtual bool Evaluate(NationalInstruments.Internal.SystemApi.PropertyBag bag)
		{
			if (bag == null)
				throw new System.ArgumentNullException("bag");
			return this.EvaluateForProperty(bag, NationalInstruments.Internal.SystemApi.AttributeTag.None);
		}
		
		/// <summary>
		/// The base implementation only validates the bag and matches nothing, so subclasses
		/// override this to supply the real test.
		/// </summary>
		public virtual bool EvaluateForProperty(NationalInstruments.Internal.SystemApi.PropertyBag bag, NationalInstruments.Internal.SystemApi.AttributeTag attrTag)
		{
			if (bag == null)
				throw new System.ArgumentNullException("bag");
			return false;
		}
	}
	
	/// <summary>
	/// Formats a value by showing the caption of a matching choice when read-only, falling back to
	/// a scaled value formatted in the current UI culture.
	/// </summary>
	internal class MappingFormatInfo : FormatInfo
	{
	    #region Properties
	    public NationalInstruments.Internal.MAX.ObjectModel.ChoiceOptionList ChoiceOptions { get; private set; }
	    public override bool DefinesReadonlyFormat { get { return true; } }
	    public override string TemplatePrefix { get { return null; } }
	    #endregion
	    
	    #region Construction
	    public MappingFormatInfo(NationalInstruments.Internal.MAX.ObjectModel.ChoiceOptionList mapChoices, ScaleInfo scale)
		{
			ChoiceOptions = mapChoices;
			_scale = scale;
		}
	    #endregion
	    
	    #region Public methods
	    public override string FormatValue( object value, bool isReadonly )
	    {
	        object newValue = value;
            // Translate the value into the appropriate caption if we're in readonly mode.
            if ( isReadonly )
            {
                // A matched choice caption is returned unscaled; scaling applies only to values
                // with no caption.
                NationalInstruments.Internal.MAX.ObjectModel.ChoiceOption option = ChoiceOptions.FindOptionForValue( value );
                if ( option != null )
                {
                    return option.Caption;
                }
                
                if ( _scale != null )
                {
                    newValue = _scale.ScaleValue(newValue);
                }
            }
            // In editable mode the raw value is formatted without lookup or scaling.
            return FormatHelper( newValue, isReadonly ); 
	    }
	    #endregion
	    
	    #region Protected methods
	    /// <summary>
	    /// Virtual so a subclass can change the final text while keeping the caption and scale
	    /// steps.
	    /// </summary>
	    protected virtual string FormatHelper( object value, bool isReadonly )
	    {
	        return System.Convert.ToString( value, System.Globalization.CultureInfo.CurrentUICulture );
	    }
	    #endregion
	    
	    #region Fields / SubTypes
	    private ScaleInfo _scale;
	    #endregion
	}

	public class MessageDefinition : DefinitionBase
	{
	    #region Properties
	    public string Message { get; internal set; }
		public bool IsVisible { get; internal set; }
	    public MessageSeverity Severity { get; internal set; }
	    #endregion
	}
	
	/// <summary>
	/// Reports a message's visibility, severity and text, each falling back to the defaults
	/// captured from a MessageDefinition.
	/// </summary>
	internal class MessageChangeInfo : ChangeInfo
	{
		public MessageChangeInfo() : base() {}
		
		public bool IsVisible
		{
			get { return this.GetValue(ChangeType.Visible, DefaultIsVisible); }
		}
		
		public MessageSeverity Severity
		{
			get { return this.GetValue(ChangeType.Severity, DefaultSeverity); }
		}

		public string Message
		{
			get { return this.GetValue(ChangeType.Caption, DefaultMessage); }
		}

		public bool DefaultIsVisible { get; set; }
		public MessageSeverity DefaultSeverity { get; set; }
		public string DefaultMessage { get; set; }
		
		/// <summary>
		/// Copies the defaults only on the first call; later calls do nothing even when given a
		/// different message.
		/// </summary>
		public void SaveDefaultsIfNeeded(MessageDefinition message)
		{
			if (!base.DefaultValuesSet)
			{
				this.DefaultIsVisible = message.IsVisible;
				this.DefaultSeverity = message.Severity;
				this.DefaultMessage = message.Message;
				base.DefaultValuesSet = true;
			}
		}
	}

	/// <summary>
	/// A continuous range whose bounds are given either as fixed values or as tags naming
	/// properties that hold them.
	/// </summary>
	public class MinMaxRangeInfo : RangeInfo
	{
	    public MinMaxRangeInfo()
	    {
            // Both bounds start as NaN, so a bound never assigned compares false with every
            // number.
            MinValue = double.NaN;
            MaxValue = double.NaN;
	    }

		private NationalInstruments.Internal.SystemApi.AttributeTag _minTag;
		private NationalInstruments.Internal.SystemApi.AttributeTag _maxTag;
	    
		private double _minValue;
		private double _maxValue;
	    
	    #region Properties
	    public override bool IsDiscrete { get {  return false; } }
	    
		public NationalInstruments.Internal.SystemApi.AttributeTag MinTag
		{
			get { return _minTag; }
			set { _minTag = value; }
		}

		public NationalInstruments.Internal.SystemApi.AttributeTag MaxTag
		{
			get { return _maxTag; }
			set { _maxTag = value; }
		}

		public double MinValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}

		public double MaxValue
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}
	    #endregion
	    
	    public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
	    {
	        return visitor.OnMinMaxRangeInfoCase(this);
	    }
	}

	/// <summary>
	/// Stateless format that shares a single Instance and shows values through ToString.
	/// </summary>
	internal class MultilineFormatInfo : FormatInfo
	{
		public static readonly MultilineFormatInfo Instance = new MultilineFormatInfo();
	    
	    #region Construction
	    private MultilineFormatInfo()
	    {
	    }
	    #endregion
	    
	    #region Properties
	    public override bool DefinesReadonlyFormat { get { return false; } }
	    public override string TemplatePrefix { get { return "Multiline"; } }
	    #endregion
	    
	    #region Public methods
	    public override string FormatValue( object value, bool isReadonly )
	    {
	        // Ignores isReadonly and shows null as an empty string.
	        return value != null ? value.ToString() : string.Empty;
	    }
	    #endregion
	}
	
	internal class NotElement : LogicElement
	{
	    public LogicElement Child { get; set; }
	    
		/// <summary>
		/// Passes the bag and tag through unchanged and inverts the child's result; Child must be
		/// set before evaluation.
		/// </summary>
		public override bool EvaluateForProperty(NationalInstruments.Internal.SystemApi.PropertyBag bag, NationalInstruments.Internal.SystemApi.AttributeTag attrTag)
		{
			return !Child.EvaluateForProperty(bag, attrTag);
		}
	}
}
