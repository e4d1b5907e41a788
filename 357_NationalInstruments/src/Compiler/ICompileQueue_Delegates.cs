namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Called while the DCAQ is loading to notify the user of progress.  Note that this only provides for a *rough* estimate
    /// of progress, because the DCAQ could have more added to it at any time.
    /// Items queued up refers to the number of items queued in DCAQ's workerQueue (not *all* of the values that are queued up in
    /// the DCAQ's own task queues).  Note that some queues might have known number of items in them but are not part of the workerQueue
    /// and thus won't be included in this initial queue length number.  The most noticeable instance is Compile complete OR failed, which
    /// don't get queued up until the compile returns.  This could potentially be very misleading informaiton, but the CompilerUtilities
    /// client doesn't call Wait while load progress is registered, so it shouldn't be as big of a problem there as in another location.
    /// </summary>
    public delegate void ProgressChangedEventHandler(object sender, System.EventArgs e);
}
