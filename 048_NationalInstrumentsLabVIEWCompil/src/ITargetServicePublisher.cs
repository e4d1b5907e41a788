// Written new: declared in no part. The contract under which a target's publisher is exported
// (TargetModelAttribute exports under it; TargetManager imports every publisher with its ITargetModel
// metadata); the publishers (CLRTargetPublisher, 192's LvmTargetPublisher) have no members.
namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// A target's publisher, exported with its <see cref="ITargetModel"/> metadata by <see cref="TargetModelAttribute"/>.
    /// </summary>
    public interface ITargetServicePublisher
    {
    }
}
