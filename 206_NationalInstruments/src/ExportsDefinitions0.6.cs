/*
 * Lists, as literal data, the exports of 34 composable parts for MEF. Each
 * GeneratedComposablePartN method takes the owning ComposablePartDefinition and returns an array
 * of ExportDefinition objects, with one entry per contract the part offers. Every entry is
 * whatever CachingStub0.CreateExportDefinition returns when given that part and a set of key/value
 * pairs: a ContractName, a Metadata set and an int under Accessors, plus a MembertType for the
 * exports marked as methods. The methods share no state and need no call order. The metadata keys
 * ExportTypeIdentity and System.ComponentModel.Composition.CreationPolicy are the names MEF uses
 * for an export's type identity and its part creation policy.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;



#region Definitions
internal static partial class ExportsDefinitions0 {

        /// <summary>
        /// Part 0 offers two contracts, IApplicationFeatureSet and IPushCommandContent, and both
        /// entries pass the same Accessors value. Both are marked CreationPolicy.Shared, which in
        /// MEF means importers share one instance of the part rather than each getting its own.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart0(ComposablePartDefinition part) {
            // A new array is allocated on every call, and its order follows the order of the
            // entries here. The part argument is passed straight through with no check of its own.
            // In this file, each call to StandardDictionaryGeneratorStub.b, c, d, e or f receives
            // one, two, three, four or five key/value argument pairs respectively. Adding or
            // removing a pair therefore means choosing the helper with the matching letter.
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Core.IApplicationFeatureSet","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Core.IApplicationFeatureSet","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557053 /*0x2000A3D*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557053 /*0x2000A3D*/))
            };
        }

        /// <summary>
        /// Part 1 is the only part in this file whose metadata is written as a Dictionary
        /// initializer rather than passed through a StandardDictionaryGeneratorStub helper. It
        /// holds exactly 13 entries, which matches the capacity of 13 given to the constructor, so
        /// the dictionary does not need to resize while it is filled. Adding a key without raising
        /// that number loses this property.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart1(ComposablePartDefinition part) {
            // The DefaultCreationTime, DefaultCreationMode, DefaultLocation and
            // VisibleInApplicationMenu values are stored boxed as their NationalInstruments.Shell
            // enum types, and the trailing numbers are only comments. Weight is stored as the
            // double 0.7, and ForceOpenPinned as the boolean false.
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IToolWindowType","Metadata",new Dictionary<string, object>(13)
{
{"UniqueID" , "{72562866-AA95-49b2-BE38-4C78FE7C2B1A}" },
{"Name" , "错误和警告" },
{"MenuName" , "错误和警告(_E)" },
{"SmallImagePath" , "Shell/Images/ErrorPane_16X16.png" },
{"LargeImagePath" , "" },
{"DefaultCreationTime" , NationalInstruments.Shell.ToolWindowCreationTime.SelectionOrDoubleClick  /*1*/},
{"DefaultCreationMode" , NationalInstruments.Shell.ToolWindowCreationMode.Auto  /*1*/},
{"DefaultLocation" , NationalInstruments.Shell.ToolWindowLocation.Bottom  /*4*/},
{"AssociatedDocumentType" , "" },
{"Weight" , 0.7 },
{"ForceOpenPinned" , false },
{"VisibleInApplicationMenu" , NationalInstruments.Shell.VisibilityOption.Visible  /*3*/},
{"ExportTypeIdentity" , "NationalInstruments.Shell.IToolWindowType" }
},"Accessors",33557056 /*0x2000A40*/))
            };
        }

        /// <summary>
        /// Part 2 exports IUserInterface with ExportTypeIdentity as its only metadata entry.
        /// Because there is no creation-policy entry, MEF treats the export as CreationPolicy.Any,
        /// the enum's zero value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart2(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserInterface","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.IUserInterface"),"Accessors",33557065 /*0x2000A49*/))
            };
        }

        /// <summary>
        /// Part 3 is the only part in this file marked CreationPolicy.NonShared. In MEF, this means
        /// each import of the StudioWindow contract receives its own instance rather than a shared
        /// one.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart3(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Shell.StudioWindow","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Restricted.Shell.StudioWindow","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared  /*2*/),"Accessors",33557066 /*0x2000A4A*/))
            };
        }

        /// <summary>
        /// Part 4 passes four metadata pairs. FileExtensions is a one-element string array, IsOwner
        /// is the boolean false, and DynamicCompositionType is a type name held as a plain string
        /// rather than a Type object.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart4(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Composition.IDynamicComposition","Metadata",StandardDictionaryGeneratorStub.e("FileExtensions",new string[]{".contentdef"},"DynamicCompositionType","NationalInstruments.Restricted.Shell.Launcher.LauncherCompositionManager","IsOwner",false,"ExportTypeIdentity","NationalInstruments.Composition.IDynamicComposition"),"Accessors",33557072 /*0x2000A50*/))
            };
        }

        /// <summary>
        /// Parts 5, 7, 11 and 13 share one shape: a HitActions export and an IHitActionsMetadata
        /// export. Their metadata differ only in ExportTypeIdentity, both are Shared, and both
        /// carry the same Accessors value. In this part the category is Lobby::Lessons, the same
        /// category that part 9 indexes.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart5(ComposablePartDefinition part) {
            // Each entry builds its own Categories array, so the two exports hold separate arrays
            // with equal contents. Changing the category means editing both lines to keep the pair
            // consistent.
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Lessons"},"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557073 /*0x2000A51*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Lessons"},"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557073 /*0x2000A51*/))
            };
        }

        /// <summary>
        /// Part 6 exports SubpageFactory with a TopLevelPageIdentifier string equal to the
        /// Identifier of part 14's ILauncherPageFactory export, and both use Weight 0.1. Editing
        /// one of these GUID strings without the other breaks that match.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart6(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.View.SubpageFactory","Metadata",StandardDictionaryGeneratorStub.d("TopLevelPageIdentifier","{CAE9A952-83A3-4055-B413-D446F971A8F2}","Weight",0.1,"ExportTypeIdentity","NationalInstruments.Shell.Launcher.View.SubpageFactory"),"Accessors",33557074 /*0x2000A52*/))
            };
        }

        /// <summary>
        /// Part 7 has the same shape as part 5, but its category is Lobby::Templates, matching the
        /// Category that part 8 indexes.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart7(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Templates"},"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557075 /*0x2000A53*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Templates"},"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557075 /*0x2000A53*/))
            };
        }

        /// <summary>
        /// Parts 8, 9, 10 and 12 share one shape: an IndexGeneratorNonPersistent export paired with
        /// an IIndexMetadata export. Their five metadata pairs differ only in ExportTypeIdentity.
        /// In this part, Category is Lobby::Templates, DisplayName is a localized label and Weight
        /// is 0.2.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart8(ComposablePartDefinition part) {
            // ClientIds is a one-element string array, and parts 8 and 12 both use this same
            // value.
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Templates","DisplayName","模板","ClientIds",new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"},"Weight",0.2,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33557076 /*0x2000A54*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Templates","DisplayName","模板","ClientIds",new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"},"Weight",0.2,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33557076 /*0x2000A54*/))
            };
        }

        /// <summary>
        /// Part 9 indexes Lobby::Lessons with DisplayName set to null, so a reader of this metadata
        /// must handle a missing label. Its Weight of 1.0 ties with part 10 as the highest of the
        /// four index parts, whose weights are 0.2, 1.0, 1.0 and 0.3.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart9(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Lessons","DisplayName",null,"ClientIds",new string[]{"{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}"},"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33557077 /*0x2000A55*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Lessons","DisplayName",null,"ClientIds",new string[]{"{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}"},"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33557077 /*0x2000A55*/))
            };
        }

        /// <summary>
        /// Part 10 matches part 9 except for its Category, Lobby::Examples, and its Accessors
        /// value. Both parts list the same ClientIds string, while parts 8 and 12 share a different
        /// one.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart10(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Examples","DisplayName",null,"ClientIds",new string[]{"{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}"},"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33557078 /*0x2000A56*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Examples","DisplayName",null,"ClientIds",new string[]{"{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}"},"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33557078 /*0x2000A56*/))
            };
        }

        /// <summary>
        /// Part 11 has the same shape as part 5 with the category Lobby::Examples, pairing it with
        /// the category part 10 indexes.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart11(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Examples"},"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557079 /*0x2000A57*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Examples"},"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557079 /*0x2000A57*/))
            };
        }

        /// <summary>
        /// Part 12 indexes Lobby::Learning with a localized DisplayName and Weight 0.3. Its
        /// ClientIds value matches part 8.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart12(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Learning","DisplayName","学习","ClientIds",new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"},"Weight",0.3,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33557080 /*0x2000A58*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Lobby::Learning","DisplayName","学习","ClientIds",new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"},"Weight",0.3,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33557080 /*0x2000A58*/))
            };
        }

        /// <summary>
        /// Part 13 has the same shape as part 5 with the category Lobby::Learning. With this part,
        /// each of the four Lobby categories has both an index part (8, 9, 10, 12) and a
        /// hit-actions part (7, 5, 11, 13).
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart13(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Learning"},"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557081 /*0x2000A59*/)),
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Lobby::Learning"},"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557081 /*0x2000A59*/))
            };
        }

        /// <summary>
        /// Parts 14, 15 and 16 each export ILauncherPageFactory with a distinct Identifier GUID
        /// string and weights of 0.1, 0.3 and 0.0. Part 14's Identifier is the
        /// TopLevelPageIdentifier that part 6 names.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart14(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.ILauncherPageFactory","Metadata",StandardDictionaryGeneratorStub.d("Identifier","{CAE9A952-83A3-4055-B413-D446F971A8F2}","Weight",0.1,"ExportTypeIdentity","NationalInstruments.Shell.Launcher.ILauncherPageFactory"),"Accessors",33557082 /*0x2000A5A*/))
            };
        }

        /// <summary>
        /// Part 15 differs from part 14 only in its Identifier string, its Weight of 0.3 and its
        /// Accessors value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart15(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.ILauncherPageFactory","Metadata",StandardDictionaryGeneratorStub.d("Identifier","{8B6BE161-DF25-4FEA-88F4-3307019192DB}","Weight",0.3,"ExportTypeIdentity","NationalInstruments.Shell.Launcher.ILauncherPageFactory"),"Accessors",33557083 /*0x2000A5B*/))
            };
        }

        /// <summary>
        /// Weight is written as the double literal 0.0. Writing 0 would store a boxed int, and
        /// unboxing that value as a double throws InvalidCastException.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart16(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.ILauncherPageFactory","Metadata",StandardDictionaryGeneratorStub.d("Identifier","{CB3649AC-99B1-4BC5-895A-FC779E49F5F1}","Weight",0.0,"ExportTypeIdentity","NationalInstruments.Shell.Launcher.ILauncherPageFactory"),"Accessors",33557084 /*0x2000A5C*/))
            };
        }

        /// <summary>
        /// Parts 17 and 18 both export IWelcomeCardViewModel and differ only in Weight (0.3 and
        /// 0.1) and in their Accessors values. An import of that contract can therefore see two
        /// exports that are told apart by Weight.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart17(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel","Metadata",StandardDictionaryGeneratorStub.c("Weight",0.3,"ExportTypeIdentity","NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel"),"Accessors",33557087 /*0x2000A5F*/))
            };
        }

        /// <summary>
        /// Part 18 has the lower weight of the two, 0.1 against part 17's 0.3.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart18(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel","Metadata",StandardDictionaryGeneratorStub.c("Weight",0.1,"ExportTypeIdentity","NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel"),"Accessors",33557088 /*0x2000A60*/))
            };
        }

        /// <summary>
        /// Parts 19, 25 and 26 export IUserPreferencesProvider with Image set to null and
        /// HasIncompleteFeatureToggles set to false. Their weights are 0.999, 0.8 and 1.0, so part
        /// 26 carries the highest weight of the three.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart19(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserPreferencesProvider","Metadata",StandardDictionaryGeneratorStub.e("Image",null,"Weight",0.999,"HasIncompleteFeatureToggles",false,"ExportTypeIdentity","NationalInstruments.Shell.IUserPreferencesProvider"),"Accessors",33557129 /*0x2000A89*/))
            };
        }

        /// <summary>
        /// Part 20 exports IRecentProjectsManager with CreationPolicy.Shared.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart20(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IRecentProjectsManager","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Shell.IRecentProjectsManager","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557134 /*0x2000A8E*/))
            };
        }

        /// <summary>
        /// Parts 21, 30, 31 and 32 are marked as method exports. Each uses the ContractName
        /// XmlParserFactoryMethod and passes MembertType as MemberTypes.Method (8 in
        /// System.Reflection) as a fourth outer pair, which is why these calls use e instead of d.
        /// Their ExportTypeIdentity is a signature-like string that takes IElementCreateInfo, and
        /// their XmlLocalName and XmlNamespace values are one-element string arrays. In this part,
        /// XmlLocalName is SplitViewOrientationSettingCache.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart21(ComposablePartDefinition part) {
            // The outer pairs are ContractName, Metadata, MembertType and Accessors, spelled
            // exactly as they stand here.
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"SplitViewOrientationSettingCache"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.Shell.SplitViewOrientationSettingCache(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method  /*8*/,"Accessors",100692454 /*0x60071E6*/))
            };
        }

        /// <summary>
        /// Parts 22, 23 and 24, like part 2, carry ExportTypeIdentity as their only metadata and no
        /// creation-policy entry.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart22(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.SourceModel.IProjectMutationManager","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Restricted.SourceModel.IProjectMutationManager"),"Accessors",33557143 /*0x2000A97*/))
            };
        }

        internal static IEnumerable<ExportDefinition> GeneratedComposablePart23(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IOperatingSystemManager","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.IOperatingSystemManager"),"Accessors",33557152 /*0x2000AA0*/))
            };
        }

        internal static IEnumerable<ExportDefinition> GeneratedComposablePart24(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.ProjectExplorer.IProjectExplorerInitialization","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"),"Accessors",33557166 /*0x2000AAE*/))
            };
        }

        internal static IEnumerable<ExportDefinition> GeneratedComposablePart25(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserPreferencesProvider","Metadata",StandardDictionaryGeneratorStub.e("Weight",0.8,"Image",null,"HasIncompleteFeatureToggles",false,"ExportTypeIdentity","NationalInstruments.Shell.IUserPreferencesProvider"),"Accessors",33557182 /*0x2000ABE*/))
            };
        }

        internal static IEnumerable<ExportDefinition> GeneratedComposablePart26(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserPreferencesProvider","Metadata",StandardDictionaryGeneratorStub.e("Weight",1.0,"Image",null,"HasIncompleteFeatureToggles",false,"ExportTypeIdentity","NationalInstruments.Shell.IUserPreferencesProvider"),"Accessors",33557256 /*0x2000B08*/))
            };
        }

        /// <summary>
        /// Part 27 exports IPushCommandContent, the same contract part 0 offers. Part 27 has no
        /// creation-policy entry, while part 0 marks its export Shared.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart27(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",33557265 /*0x2000B11*/))
            };
        }

        /// <summary>
        /// Parts 28 and 29 export under their own contract names, and both are marked
        /// CreationPolicy.Shared.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart28(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.ProjectDocumentLanguageNameManager","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Shell.ProjectDocumentLanguageNameManager","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557285 /*0x2000B25*/))
            };
        }

        internal static IEnumerable<ExportDefinition> GeneratedComposablePart29(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.PresentationProviderController","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Shell.PresentationProviderController","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared  /*1*/),"Accessors",33557319 /*0x2000B47*/))
            };
        }

        /// <summary>
        /// Part 30 is a method export like part 21, with XmlLocalName OpenDocumentManager and the
        /// same XmlNamespace string.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart30(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"OpenDocumentManager"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.Shell.OpenDocumentManager(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method  /*8*/,"Accessors",100694379 /*0x600796B*/))
            };
        }

        /// <summary>
        /// Part 31 is a method export like part 21, with XmlLocalName OpenDocument and the same
        /// XmlNamespace string.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart31(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"OpenDocument"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.Shell.OpenDocument(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method  /*8*/,"Accessors",100694403 /*0x6007983*/))
            };
        }

        /// <summary>
        /// Part 32 is a method export like part 21, with XmlLocalName FloatingDocumentContainer and
        /// the same XmlNamespace string.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart32(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"FloatingDocumentContainer"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.Shell.FloatingDocumentContainer(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method  /*8*/,"Accessors",100694438 /*0x60079A6*/))
            };
        }

        /// <summary>
        /// Part 33 exports ILauncherProjectStatusManager with ExportTypeIdentity as its only
        /// metadata entry.
        /// </summary>
        internal static IEnumerable<ExportDefinition> GeneratedComposablePart33(ComposablePartDefinition part) {
            return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.Launcher.ILauncherProjectStatusManager","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.Launcher.ILauncherProjectStatusManager"),"Accessors",33557419 /*0x2000BAB*/))
            };
        }
}
#endregion
