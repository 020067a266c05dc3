/*
 * Describes one change to a fault repository. Instances are made only through four factories,
 * which fix which fault properties are set: Reset sets neither, Add sets NewFault, Remove sets
 * OldFault and Update sets both. The private constructor rules out any other combination.
 */
using System;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals {
	/// <summary>
	/// リポジトリに対して行われた変更の情報を表すデータを提供するクラス。
	/// </summary>
	class FaultRepositoryChangeEventArgs : EventArgs {
		public static FaultRepositoryChangeEventArgs Reset() => new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Reset, null, null);
		public static FaultRepositoryChangeEventArgs Add(BcfFault newFault) => new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Add, newFault, null);
		public static FaultRepositoryChangeEventArgs Remove(BcfFault oldFault) => new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Remove, null, oldFault);
		public static FaultRepositoryChangeEventArgs Update(BcfFault newFault, BcfFault oldFault) => new FaultRepositoryChangeEventArgs(FaultRepositoryChangeType.Update, newFault, oldFault);

		/// <summary>
		/// Private, so every instance comes from one of the factories above.
		/// </summary>
		private FaultRepositoryChangeEventArgs(FaultRepositoryChangeType changeType, [CanBeNull] BcfFault newFault, [CanBeNull] BcfFault oldFault) {
			ChangeType = changeType;
			NewFault = newFault;
			OldFault = oldFault;
		}

		/// <summary>
		/// 変更の種類を取得します。
		/// </summary>
		public FaultRepositoryChangeType ChangeType { get; }
		/// <summary>
		/// リポジトリに新たに追加された要素を取得します。
		/// <see cref="FaultRepositoryChangeType.Add"/> および <see cref="FaultRepositoryChangeType.Update"/> のときのみ有意義な値を保持します。
		/// </summary>
		[CanBeNull]
		public BcfFault NewFault { get; }
		/// <summary>
		/// リポジトリから削除される要素を取得します。
		/// <see cref="FaultRepositoryChangeType.Remove"/> および <see cref="FaultRepositoryChangeType.Update"/> のときのみ有意義な値を保持します。
		/// </summary>
		[CanBeNull]
		public BcfFault OldFault { get; }
	}
}
