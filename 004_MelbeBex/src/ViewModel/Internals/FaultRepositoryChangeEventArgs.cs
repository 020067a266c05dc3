/*
 * Immutable event data describing one change to a collection of BcfFault values, created only
 * through factory methods that fix which fault references are set for each ChangeType.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    internal class FaultRepositoryChangeEventArgs : EventArgs
    {
        #region Factory

        /// <summary>
        /// Reset carries no fault, Add carries only NewFault, Remove carries only OldFault, and
        /// Update carries both.
        /// </summary>
        public static FaultRepositoryChangeEventArgs Reset() =>
                new FaultRepositoryChangeEventArgs(
                        FaultRepositoryChangeType.Reset, null, null);

        public static FaultRepositoryChangeEventArgs Add(BcfFault newFault) =>
                new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Add, newFault, null);

        public static FaultRepositoryChangeEventArgs Remove(BcfFault oldFault) =>
                new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Remove, null, oldFault);

        public static FaultRepositoryChangeEventArgs Update(BcfFault newFault, BcfFault oldFault) =>
                new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Update, newFault, oldFault);

        #endregion

        /// <summary>
        /// Reachable only through the factories, each of which passes null for any fault its change
        /// type does not carry.
        /// </summary>
        private FaultRepositoryChangeEventArgs(FaultRepositoryChangeType changeType, [CanBeNull] BcfFault newFault, [CanBeNull] BcfFault oldFault)
        {
            ChangeType = changeType;
            NewFault   = newFault;
            OldFault   = oldFault;
        }

        #region Properties

        /// <summary>
        ///     変更の種別を取得する。
        /// </summary>
        public FaultRepositoryChangeType ChangeType { get; }

        /// <summary>
        ///     推定原因の設定後の値を取得する。
        /// </summary>
        [CanBeNull]
        public BcfFault NewFault { get; }

        /// <summary>
        ///     推定原因の設定前の値を取得する。
        /// </summary>
        [CanBeNull]
        public BcfFault OldFault { get; }

        #endregion
    }
}
