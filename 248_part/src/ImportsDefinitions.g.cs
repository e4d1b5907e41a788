using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

internal static class ImportsDefinitions0
{
    internal static IEnumerable<ImportDefinition> cy(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"ImportType", "Parameter"}, {"Parameter", new System.Collections.Generic.Dictionary<string, object>{{"ParameterPosition", 0}, {"ParameterConstructor", 100663815}}}})
};    }

    internal static IEnumerable<ImportDefinition> cz(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHostManager"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHostManager"}, {"ImportType", "Parameter"}, {"Parameter", new System.Collections.Generic.Dictionary<string, object>{{"ParameterPosition", 0}, {"ParameterConstructor", 100664091}}}})
};    }

    internal static IEnumerable<ImportDefinition> da(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100695529}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100695530}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }

    internal static IEnumerable<ImportDefinition> db(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699047}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699048}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }

    internal static IEnumerable<ImportDefinition> dc(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699047}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699048}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }

    internal static IEnumerable<ImportDefinition> dd(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver"}, {"RequiredTypeIdentity", "NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver"}, {"Accessors", new int[]{100664619, 100664620}}})
};    }

    internal static IEnumerable<ImportDefinition> de(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100679153}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100679154}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }

    internal static IEnumerable<ImportDefinition> df(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"ImportType", "Parameter"}, {"Parameter", new System.Collections.Generic.Dictionary<string, object>{{"ParameterPosition", 0}, {"ParameterConstructor", 100664983}}}}), CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver"}, {"RequiredTypeIdentity", "NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver"}, {"ImportType", "Parameter"}, {"Parameter", new System.Collections.Generic.Dictionary<string, object>{{"ParameterPosition", 1}, {"ParameterConstructor", 100664983}}}})
};    }

    internal static IEnumerable<ImportDefinition> dg(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699047}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699048}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }

    internal static IEnumerable<ImportDefinition> dh(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699047}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699048}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }

    internal static IEnumerable<ImportDefinition> di(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new System.Collections.Generic.Dictionary<string, object>{{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699047}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100699048}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636883056249386820L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};    }
}

public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
