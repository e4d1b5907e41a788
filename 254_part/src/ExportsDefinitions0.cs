/*
 * Builds fixed lists of MEF export definitions for a composable part, with one static method per
 * group of exports. Each method describes every export as a string-keyed dictionary holding three
 * entries: a contract name, a nested metadata dictionary and an integer stored under Accessors. It
 * passes that dictionary, together with the part definition it was given, to
 * CachingStub0.CreateExportDefinition and collects the results in declaration order. No state is
 * kept between calls: every call allocates a new list and new metadata dictionaries and arrays.
 * Most methods pair a service contract with a second contract that reuses the same metadata,
 * changing only ContractName and ExportTypeIdentity.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

/// <summary>
/// Holds only static, expression-bodied methods and no fields. The methods never call one another,
/// so they can be invoked in any order and any number of times. The metadata keys
/// ExportTypeIdentity and System.ComponentModel.Composition.CreationPolicy are the names MEF itself
/// reads for type-identity matching and part creation policy, so those two keys must keep their
/// exact spelling. Every method hands partDefinition on unchanged and does no null check of its
/// own, so a null argument reaches CreateExportDefinition as is.
/// </summary>
internal static class ExportsDefinitions0
{
/// <summary>
/// Returns two definitions built from one metadata set. The first uses the
/// IndexGeneratorNonPersistent contract and the second uses IIndexMetadata, and each
/// ExportTypeIdentity repeats its own contract name. This metadata uses the singular Category and
/// DisplayName keys, unlike the plural Categories and DisplayNames of the search exports below.
/// DisplayName here is a boxed null, so any reader must accept a null value. Weight is written 1d
/// so the boxed value is a double, the same type as 0.4 in bv. A bare 1 would box an int, and an
/// unboxing cast to double would then throw InvalidCastException. No creation-policy entry is
/// present.
/// </summary>
internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Palette::All"
        },
        {
          "DisplayName",
          (object) null
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554436
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IIndexMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Palette::All"
        },
        {
          "DisplayName",
          (object) null
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IIndexMetadata"
        }
      }
    },
    {
      "Accessors",
      (object) 33554436
    }
  })
};

/// <summary>
/// Builds the AttachedSearchBase export and its ISearchMetadata companion, which share every
/// metadata entry except ExportTypeIdentity. DisplayNames is an empty string array rather than
/// null, so code that enumerates it sees zero items. ClientIds lists three identifier strings, each
/// of which also appears alone elsewhere. The first is in ca and cb, the second in ba, cc and cd,
/// and the third in az, bc, be and bv. Editing one occurrence therefore leaves the other copies
/// unchanged. IndexManager is a boxed int 0. CreationPolicy.NonShared is stored boxed under the key
/// MEF reads for part creation policy.
/// </summary>
internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.AttachedSearchBase"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "TextSearchAttachedPlugin"
          }
        },
        {
          "DisplayNames",
          (object) new string[0]
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[3]
          {
            "{823C210B-5109-4591-BD22-5BEBF4A381C0}",
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.AttachedSearchBase"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554437
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.ISearchMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "TextSearchAttachedPlugin"
          }
        },
        {
          "DisplayNames",
          (object) new string[0]
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[3]
          {
            "{823C210B-5109-4591-BD22-5BEBF4A381C0}",
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.ISearchMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554437
    }
  })
};

/// <summary>
/// Returns a HitActions export and an IHitActionsMetadata export whose metadata differs only in
/// ExportTypeIdentity. The hit-action metadata holds just three entries: Categories, the type
/// identity and the creation policy. It has no Weight, ClientIds or DisplayNames, so readers that
/// expect those keys will not find them here. The single category is the same Palette::All text
/// that av stores as a plain string under the singular Category key. A consumer comparing the two
/// must therefore read a one-element array in one place and a string in the other. Both entries
/// record CreationPolicy.Shared.
/// </summary>
internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.HitActions"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Palette::All"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.HitActions"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554445
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Palette::All"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554445
    }
  })
};

/// <summary>
/// Has the same shape as ax but uses the category Package Manager and its own Accessors value. The
/// search exports in az carry the identical category string, so renaming it in one method and not
/// the other leaves the two groups with different values. Both definitions here record
/// CreationPolicy.Shared, whereas az records NonShared for its SearchBase entries. An importer that
/// asks for one specific policy therefore gets different answers for the hit actions and the search
/// of this category.
/// </summary>
internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.HitActions"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Package Manager"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.HitActions"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554446
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Package Manager"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554446
    }
  })
};

/// <summary>
/// Builds the Package Manager SearchBase export and its ISearchMetadata companion from one shared
/// metadata layout. DisplayNames holds exactly one string. Weight is 0.7, compared with 1 in aw and
/// ba, 0.6 in bc and 0.1 in be. Where these weights are compared numerically, this entry therefore
/// falls below ba and above bc. IndexManager is a boxed int 0, and ClientIds carries one
/// identifier, the third of the three listed in aw. The creation policy is NonShared, unlike the
/// Shared policy of the matching hit-action exports in ay.
/// </summary>
internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.SearchBase"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Package Manager"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "사용 가능 패키지" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.7
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.SearchBase"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554447
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.ISearchMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Package Manager"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "사용 가능 패키지" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.7
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.ISearchMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554447
    }
  })
};

/// <summary>
/// Builds a SearchBase export for the Reference category together with its ISearchMetadata
/// companion. Both use the second identifier listed in aw and a Weight of 1d. The DisplayNames
/// array holds one string, which is stored exactly as written and passed along with the rest of the
/// metadata. The Reference category string also appears among the four categories in bt, so
/// renaming it here without changing bt would give the two groups different category text. Both
/// entries record CreationPolicy.NonShared and share one Accessors value.
/// </summary>
internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.SearchBase"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Reference"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.SearchBase"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554448
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.ISearchMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Reference"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.ISearchMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554448
    }
  })
};

/// <summary>
/// Returns the HitActions and IHitActionsMetadata pair for the Online Help category. Both record
/// CreationPolicy.Shared, and their metadata is identical apart from ExportTypeIdentity. The
/// matching SearchBase exports are built in bc with the same category literal. The list keeps
/// HitActions first, so any caller that enumerates the result or takes its first element sees that
/// contract before its metadata companion.
/// </summary>
internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.HitActions"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Online Help"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.HitActions"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554449
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Online Help"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554449
    }
  })
};

/// <summary>
/// Builds the Online Help SearchBase export and its ISearchMetadata companion. DisplayNames holds
/// one string, and ClientIds carries the third identifier from aw, the same one used by az, be and
/// bv. Weight is 0.6, which places this entry between az at 0.7 and be at 0.1 when weights are
/// compared. IndexManager is a boxed int 0, and both entries record NonShared, the opposite of the
/// Shared policy of the Online Help hit actions in bb.
/// </summary>
internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.SearchBase"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Online Help"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "온라인 매뉴얼" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.6
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.SearchBase"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554451
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.ISearchMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Online Help"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "온라인 매뉴얼" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.6
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.ISearchMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554451
    }
  })
};

/// <summary>
/// Returns the HitActions and IHitActionsMetadata pair for the Command category, each with Shared
/// creation policy. As with the other hit-action methods, the metadata carries no Weight, ClientIds
/// or display names. The category literal Command must stay identical to the one used by the
/// SearchBase exports in be if the two groups are to keep the same category text.
/// </summary>
internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.HitActions"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Command"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.HitActions"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554453
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Command"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554453
    }
  })
};

/// <summary>
/// Builds the Command SearchBase export and its ISearchMetadata companion. Weight here is 0.1, the
/// smallest Weight in this file. It is still written as a double literal, so a reader that unboxes
/// the value as double works the same way as for the other search exports. DisplayNames holds one
/// string and ClientIds the third identifier from aw. IndexManager is a boxed int 0, and both
/// entries record NonShared.
/// </summary>
internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.SearchBase"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Command"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "메뉴/도구 모음" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.1
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.SearchBase"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554454
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.ISearchMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[1]
          {
            "Command"
          }
        },
        {
          "DisplayNames",
          (object) new string[1]{ "메뉴/도구 모음" }
        },
        {
          "IndexManager",
          (object) 0
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.1
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.ISearchMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554454
    }
  })
};

/// <summary>
/// Returns a one-element list for the IEventSourceProvider contract, with no companion metadata
/// contract. Its metadata holds only the type identity and CreationPolicy.Shared. Under MEF's
/// Shared policy, imports satisfied by this export receive a single shared instance from the
/// container rather than a new object each time.
/// </summary>
internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Core.IEventSourceProvider"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Core.IEventSourceProvider"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554457
    }
  })
};

/// <summary>
/// Returns a single IFindProviderFactory export whose metadata holds nothing but
/// ExportTypeIdentity. It has no creation-policy entry, so unlike its Shared and NonShared
/// neighbours it states no policy, and the part's own setting or MEF's default decides sharing.
/// </summary>
internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IFindProviderFactory"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IFindProviderFactory"
        }
      }
    },
    {
      "Accessors",
      (object) 33554468
    }
  })
};

/// <summary>
/// Returns a single IFindReplaceControlProvider export from the Shell namespace, marked
/// CreationPolicy.Shared. The metadata repeats the contract name as ExportTypeIdentity. That
/// repetition is what lets a typed MEF import of this interface match the export by type as well as
/// by name.
/// </summary>
internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Shell.IFindReplaceControlProvider"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Shell.IFindReplaceControlProvider"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554470
    }
  })
};

/// <summary>
/// Returns one IPushCommandContent export whose metadata adds BindsToKeywords with the single value
/// StudioWindow. bl exports the same contract with the same keyword, and bm exports it with no
/// keyword at all. The three differ in their Accessors values, so a many-valued import of this
/// contract can receive several matching exports, and code filtering on BindsToKeywords must cope
/// with the key being absent.
/// </summary>
internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Shell.IPushCommandContent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "BindsToKeywords",
          (object) new string[1]
          {
            "StudioWindow"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Shell.IPushCommandContent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554471
    }
  })
};

/// <summary>
/// Returns two exports whose contracts are different interfaces, IFindSettings and
/// IOverridableFindSettings. They are not a contract plus its metadata view. Both carry
/// CreationPolicy.Shared and the same Accessors value, and their metadata holds nothing beyond type
/// identity and policy. Changing the policy of only one of the two would leave the pair with
/// different sharing rules.
/// </summary>
internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IFindSettings"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IFindSettings"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554474
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554474
    }
  })
};

/// <summary>
/// Returns a single export for the IProvideCategoryViewModels contract, with metadata limited to
/// ExportTypeIdentity. No creation-policy entry is recorded. Any sharing rule therefore comes from
/// outside these metadata entries.
/// </summary>
internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels"
        }
      }
    },
    {
      "Accessors",
      (object) 33554499
    }
  })
};

/// <summary>
/// Exports IPushCommandContent bound to the StudioWindow keyword, with metadata identical to bi
/// apart from its own Accessors value. Because the keyword is stored as a one-element string array,
/// a reader must treat BindsToKeywords as an array here rather than as a single string.
/// </summary>
internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Shell.IPushCommandContent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "BindsToKeywords",
          (object) new string[1]
          {
            "StudioWindow"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Shell.IPushCommandContent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554503
    }
  })
};

/// <summary>
/// Exports IPushCommandContent with metadata holding only ExportTypeIdentity. Unlike bi and bl, it
/// has no BindsToKeywords entry, so a lookup of that key on this export finds nothing. A dictionary
/// indexer used for that lookup would throw KeyNotFoundException, whereas TryGetValue would return
/// false.
/// </summary>
internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Shell.IPushCommandContent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Shell.IPushCommandContent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554513
    }
  })
};

/// <summary>
/// Returns a single Shared export whose contract name and type identity are both the
/// FrequentSearchManager type name. Because the contract is a concrete type rather than an
/// interface, a type-based import must ask for that exact name.
/// </summary>
internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554516
    }
  })
};

/// <summary>
/// Returns a single export for the LocalPaletteSearchProvider type name with
/// CreationPolicy.NonShared. Under MEF's NonShared policy, each import it satisfies receives its
/// own new instance. This differs from the Shared FrequentSearchManager export in bn.
/// </summary>
internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.NonShared
        }
      }
    },
    {
      "Accessors",
      (object) 33554517
    }
  })
};

/// <summary>
/// Returns a single IDockedPaletteOverlayElementFactory export from the Design namespace, with only
/// the type-identity entry and no creation policy.
/// </summary>
internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Design.IDockedPaletteOverlayElementFactory"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Design.IDockedPaletteOverlayElementFactory"
        }
      }
    },
    {
      "Accessors",
      (object) 33554522
    }
  })
};

/// <summary>
/// Returns a single Shared export whose contract is the concrete QuickDropModel type name. The same
/// text is repeated as ExportTypeIdentity, so renaming the type means changing both strings
/// together.
/// </summary>
internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554527
    }
  })
};

/// <summary>
/// Returns a single IUserPreferencesProvider export whose metadata carries three extra entries.
/// Image is a boxed null, so readers must accept a null value. Weight is the double 0.55.
/// HasIncompleteFeatureToggles is a boxed bool false, so it must be unboxed as bool, not int. No
/// creation-policy entry is included.
/// </summary>
internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Shell.IUserPreferencesProvider"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Image",
          (object) null
        },
        {
          "Weight",
          (object) 0.55
        },
        {
          "HasIncompleteFeatureToggles",
          (object) false
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Shell.IUserPreferencesProvider"
        }
      }
    },
    {
      "Accessors",
      (object) 33554528
    }
  })
};

/// <summary>
/// Returns three definitions in this order: one HitActions export, then two IHitActionsMetadata
/// entries whose dictionaries are equal field for field. All three list the categories Document
/// Text Content and Document Object Content, record Shared, and share one Accessors value. A caller
/// that counts or enumerates the list receives all three. The two category strings match the
/// singular Category values used in ca and cb.
/// </summary>
internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.HitActions"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[2]
          {
            "Document Text Content",
            "Document Object Content"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.HitActions"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554534
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[2]
          {
            "Document Text Content",
            "Document Object Content"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554534
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[2]
          {
            "Document Text Content",
            "Document Object Content"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554534
    }
  })
};

/// <summary>
/// Returns five definitions: one HitActions export followed by four IHitActionsMetadata entries
/// with equal metadata. Each entry lists four categories: Project Text Content, Project Object
/// Content, Project Files and Reference. Those strings match the Category values of cc, cd and bv
/// and the Categories value of ba, so renaming any one means changing those methods too. All five
/// share one Accessors value and CreationPolicy.Shared.
/// </summary>
internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.HitActions"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[4]
          {
            "Project Text Content",
            "Project Object Content",
            "Project Files",
            "Reference"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.HitActions"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554535
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[4]
          {
            "Project Text Content",
            "Project Object Content",
            "Project Files",
            "Reference"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554535
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[4]
          {
            "Project Text Content",
            "Project Object Content",
            "Project Files",
            "Reference"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554535
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[4]
          {
            "Project Text Content",
            "Project Object Content",
            "Project Files",
            "Reference"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554535
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IHitActionsMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Categories",
          (object) new string[4]
          {
            "Project Text Content",
            "Project Object Content",
            "Project Files",
            "Reference"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IHitActionsMetadata"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554535
    }
  })
};

/// <summary>
/// Returns a single export for the IEnvoyLoader contract from the IndexPlugin content namespace,
/// with metadata limited to ExportTypeIdentity and no policy entry.
/// </summary>
internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader"
        }
      }
    },
    {
      "Accessors",
      (object) 33554538
    }
  })
};

/// <summary>
/// Builds the IndexGeneratorNonPersistent and IIndexMetadata pair for the Project Files category,
/// using the singular Category and DisplayName keys seen in av. Here DisplayName is a non-null
/// string. ClientIds holds the third identifier from aw. Weight is 0.4, written as a double literal
/// so its boxed type matches the 1d of the other index exports.
/// </summary>
internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Project Files"
        },
        {
          "DisplayName",
          (object) "파일"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.4
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554539
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IIndexMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Project Files"
        },
        {
          "DisplayName",
          (object) "파일"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
          }
        },
        {
          "Weight",
          (object) 0.4
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IIndexMetadata"
        }
      }
    },
    {
      "Accessors",
      (object) 33554539
    }
  })
};

/// <summary>
/// Returns a single Shared export whose contract is the concrete SearchableDirtyFileInfo type name,
/// repeated as its type identity.
/// </summary>
internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo"
        },
        {
          "System.ComponentModel.Composition.CreationPolicy",
          (object) CreationPolicy.Shared
        }
      }
    },
    {
      "Accessors",
      (object) 33554540
    }
  })
};

/// <summary>
/// Returns one IEnvoyServiceFactory export whose metadata values are all arrays. ProvidedInterface
/// has two string elements, the second naming IBindOnLoadedService. ImmediateBind and
/// MustSignalModelLoadedFromUIThread are each a one-element bool array holding true.
/// BindsToModelDefinitionType names ProjectDataManager. The arrays differ in length, so code that
/// reads them by position must not assume matching indexes.
/// </summary>
internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ProvidedInterface",
          (object) new string[2]
          {
            "",
            "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
          }
        },
        {
          "ImmediateBind",
          (object) new bool[1]
          {
            true
          }
        },
        {
          "MustSignalModelLoadedFromUIThread",
          (object) new bool[1]
          {
            true
          }
        },
        {
          "BindsToModelDefinitionType",
          (object) new string[1]
          {
            "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
        }
      }
    },
    {
      "Accessors",
      (object) 33554548
    }
  })
};

/// <summary>
/// Has the same metadata layout as bx, with the same ProvidedInterface, ImmediateBind and
/// MustSignalModelLoadedFromUIThread arrays. The difference is that the binding is expressed
/// through BindsToKeywords with the value DefinitionReference instead of
/// BindsToModelDefinitionType. Its distinct Accessors value keeps it apart from bx, although both
/// use the same contract name.
/// </summary>
internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ProvidedInterface",
          (object) new string[2]
          {
            "",
            "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
          }
        },
        {
          "ImmediateBind",
          (object) new bool[1]
          {
            true
          }
        },
        {
          "MustSignalModelLoadedFromUIThread",
          (object) new bool[1]
          {
            true
          }
        },
        {
          "BindsToKeywords",
          (object) new string[1]
          {
            "DefinitionReference"
          }
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
        }
      }
    },
    {
      "Accessors",
      (object) 33554550
    }
  })
};

/// <summary>
/// Builds the IndexGeneratorNonPersistent and IIndexMetadata pair for the Document Text Content
/// category, with Weight 1d. ClientIds holds the first identifier listed in aw. The DisplayName
/// string is identical to the one in cb, so the two document index exports share that text while
/// keeping separate categories and Accessors values.
/// </summary>
internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Document Text Content"
        },
        {
          "DisplayName",
          (object) "문서에서 찾기"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{823C210B-5109-4591-BD22-5BEBF4A381C0}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554554
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IIndexMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Document Text Content"
        },
        {
          "DisplayName",
          (object) "문서에서 찾기"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{823C210B-5109-4591-BD22-5BEBF4A381C0}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IIndexMetadata"
        }
      }
    },
    {
      "Accessors",
      (object) 33554554
    }
  })
};

/// <summary>
/// Mirrors ca for the Document Object Content category, with the same DisplayName, the same single
/// identifier in ClientIds and Weight 1d. Only the category and the Accessors value differ between
/// the two methods. Edits to the shared fields must therefore be made in both if they are to stay
/// alike.
/// </summary>
internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Document Object Content"
        },
        {
          "DisplayName",
          (object) "문서에서 찾기"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{823C210B-5109-4591-BD22-5BEBF4A381C0}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554555
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IIndexMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Document Object Content"
        },
        {
          "DisplayName",
          (object) "문서에서 찾기"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{823C210B-5109-4591-BD22-5BEBF4A381C0}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IIndexMetadata"
        }
      }
    },
    {
      "Accessors",
      (object) 33554555
    }
  })
};

/// <summary>
/// Builds the index-generator pair for the Project Text Content category. ClientIds holds the
/// second identifier from aw, the same one used by ba and cd. The DisplayName string is shared with
/// cd, and Weight is 1d, higher than the 0.4 of the Project Files index in bv.
/// </summary>
internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Project Text Content"
        },
        {
          "DisplayName",
          (object) "이 프로젝트에서"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554557
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IIndexMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Project Text Content"
        },
        {
          "DisplayName",
          (object) "이 프로젝트에서"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IIndexMetadata"
        }
      }
    },
    {
      "Accessors",
      (object) 33554557
    }
  })
};

/// <summary>
/// Mirrors cc for the Project Object Content category, with the same DisplayName, identifier and
/// Weight. Only the category string and the Accessors value set the two apart.
/// </summary>
internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Project Object Content"
        },
        {
          "DisplayName",
          (object) "이 프로젝트에서"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IndexGeneratorNonPersistent"
        }
      }
    },
    {
      "Accessors",
      (object) 33554558
    }
  }),
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.Search.IIndexMetadata"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "Category",
          (object) "Project Object Content"
        },
        {
          "DisplayName",
          (object) "이 프로젝트에서"
        },
        {
          "ClientIds",
          (object) new string[1]
          {
            "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
          }
        },
        {
          "Weight",
          (object) 1d
        },
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.Search.IIndexMetadata"
        }
      }
    },
    {
      "Accessors",
      (object) 33554558
    }
  })
};

/// <summary>
/// Returns a single export for the IProvideProjectInformation contract from the Envoys namespace,
/// with only a type-identity entry and no creation policy.
/// </summary>
internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"
        }
      }
    },
    {
      "Accessors",
      (object) 33554559
    }
  })
};

/// <summary>
/// Returns a single IProjectExplorerInitialization export whose metadata holds just
/// ExportTypeIdentity. Its Accessors value is the largest in this file, following the rising order
/// the values take from av downward.
/// </summary>
internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition partDefinition) => new List<ExportDefinition>()
{
  CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>()
  {
    {
      "ContractName",
      (object) "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"
    },
    {
      "Metadata",
      (object) new Dictionary<string, object>()
      {
        {
          "ExportTypeIdentity",
          (object) "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"
        }
      }
    },
    {
      "Accessors",
      (object) 33554560
    }
  })
};
}
