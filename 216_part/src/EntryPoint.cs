using System;

    /// <summary>
    /// This is a stub file for a part of the MEF Lightweight Caching system.  Provided here is an entrypoint for the rest of the code.
    /// </summary>
public static class EntryPoint {
    /// <summary>
    /// Always returns the fixed key "0", so every caller gets the same root.
    /// </summary>
    public static String GetRootStub() { return "0"; }

}
