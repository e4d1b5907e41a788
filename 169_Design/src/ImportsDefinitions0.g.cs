#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    internal static IEnumerable<ImportDefinition> od(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> oe(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> of(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> og(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> oh(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> oi(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> oj(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> ok(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> ol(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> om(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> oo(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> op(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> oq(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> os(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> ot(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> ou(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
    internal static IEnumerable<ImportDefinition> ov(ComposablePartDefinition c)
    {
        return new ImportDefinition[]{
                CachingStub0.CreateImportDefinition(c, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
    }
}


#pragma warning restore 1591
