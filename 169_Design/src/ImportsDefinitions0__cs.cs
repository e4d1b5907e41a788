internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns the import list for one composable part: a single ImportDefinition built from the
    /// given part definition and a key/value description of an ICompositionHost import. The method
    /// holds no state and reads nothing but its argument, which it passes unchanged to
    /// CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The result is a one-element array exposed as IEnumerable, so callers see a sequence of one
      // import. Each call creates a new array, so two calls never share an array instance, and a
      // caller that writes into one cannot affect another.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Builds the same single-import description as lh, argument for argument. The two bodies are
    /// identical, so any change to the contract or accessor data has to be made in each of these
    /// methods to keep them in agreement.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> li(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // StandardDictionaryGeneratorStub.d and .c are each called with alternating key and value
      // arguments. In the outer call the keys are ContractName, RequiredTypeIdentity and
      // Accessors, so dropping or adding one argument would pair every later key with the wrong
      // value.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Like the methods above, this method takes the part definition only to pass it on. The
    /// description gives the same ICompositionHost string for both the contract name and the
    /// required type identity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The Accessors value maps the keys "0" and "1" to one accessor record each, so the
      // description lists two accessors. Those keys are passed as strings, not integers, and any
      // lookup into that map has to use the same text.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// The same import again. This method reads no field, so every call rebuilds the whole nested
    /// description from literals before handing it to CreateImportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // Each accessor record holds two keys: MetadataToken with an int literal, and Assembly with
      // a nested description. The two records differ only in their MetadataToken value, and their
      // Assembly descriptions are character-for-character the same.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// The signature takes a ComposablePartDefinition and returns
    /// IEnumerable&lt;ImportDefinition&gt;, which matches Func&lt;ComposablePartDefinition,
    /// IEnumerable&lt;ImportDefinition&gt;&gt;. So this static method, like the others beside it,
    /// can be passed as a method group wherever such a delegate is expected.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ll(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The Assembly description carries three keys: Location, TimeStamp and FullName. TimeStamp
      // is written with an L suffix and is larger than int.MaxValue, so it is held as a long, and
      // any reader has to treat it as Int64, not Int32.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Every key in this description is a plain string literal. A misspelled key in any of these
    /// methods therefore compiles without error and only shows up when the description is read.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The global:: prefix on CachingStub0 and StandardDictionaryGeneratorStub makes name lookup
      // start at the global namespace. A type of the same name declared in an enclosing namespace
      // therefore cannot take the place of either helper.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// No exception is caught here. If building the dictionaries or
    /// CachingStub0.CreateImportDefinition throws, the exception leaves this method and no array is
    /// returned.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ln(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The Location string is a regular C# literal, so each path separator is written as a
      // doubled backslash. Turning it into a verbatim @ string would mean halving them to keep the
      // same text.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// The definition argument decides nothing inside this method, so the import data is the same
    /// for any part definition passed in. Only CreateImportDefinition can make the result depend on
    /// which part is given.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // Arguments are evaluated left to right, and each nested call finishes before the call that
      // contains it. So accessor "0" is built before accessor "1", the Accessors map after both,
      // the outer description after that, and CreateImportDefinition runs last with the finished
      // tree.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Seventeen methods, lh through lx, share this same body. Each one builds its own copy of the
    /// ICompositionHost import description on every call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The array's element type is ImportDefinition, so whatever CreateImportDefinition returns
      // is stored under that static type. Callers see only ImportDefinition members unless they
      // cast.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// This method reads and writes no shared state of its own. Any question about concurrent calls
    /// therefore lies with the two helpers it calls, not with this code.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The FullName value is an assembly display name made of name, version, culture and public
      // key token parts. It appears once in each accessor record, so both records name the same
      // assembly.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Identical to lh in every argument. Nothing about the part definition, such as its exports or
    /// metadata, is inspected before the import list is produced.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // The outer d call receives three key/value pairs and the Accessors call receives two. The
      // description therefore has three levels below its root: the Accessors map, each accessor
      // record, and each Assembly description.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// The value from CreateImportDefinition is stored in the array without any check. If it came
    /// back null, the sequence would hold one null element rather than being empty.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ls(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      // Enumerating the returned sequence more than once yields the same element each time,
      // because the array is built once per call and then only read. Calling the method again,
      // however, runs CreateImportDefinition again and gives a new array.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Here, as in the other methods, ContractName and RequiredTypeIdentity hold the same text. A
    /// change to the contract type means editing both values in every one of these methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Returns the same single ICompositionHost import as the methods above. Only the method name
    /// tells these methods apart, so whichever one a caller picks, the import data is the same.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Because the method is static and internal, any code in the same assembly can call it without
    /// an instance, and no setup call is needed first.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Another method with the same body. The order of the nested calls and keys matches every
    /// other copy, so a text comparison between any two of these methods shows no difference
    /// besides the name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Last of the seventeen methods in this class body. Like the others, it returns a new
    /// one-element array whose only item comes from CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> lx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
      {
        global::CachingStub0.CreateImportDefinition(definition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
}
