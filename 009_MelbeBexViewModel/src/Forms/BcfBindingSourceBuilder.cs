using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// <see cref="BcfBindingSource"/>を構成する情報を保持します。
	/// </summary>
	public sealed class BcfBindingSourceBuilder {
		/// <summary>
		/// Internal, so builders come only from inside this library and external code cannot set
		/// the parts of a binding source.
		/// </summary>
		internal BcfBindingSourceBuilder(BcfHierarchicalViewManager viewManager, string dataMember, string name, BcfBindingSource parentBindingSource) {
			_viewManager = viewManager;
			_dataMember = dataMember;
			_name = name;
			_parentBindingSource = parentBindingSource;
		}

		private readonly BcfHierarchicalViewManager _viewManager;
		/// <summary>
		/// バインディングソースを保持するビューマネージャを取得します。
		/// </summary>
		[NotNull]
		public BcfHierarchicalViewManager ViewManager => _viewManager;

		private readonly string _dataMember;
		/// <summary> データメンバ (親バインディングソースがない場合はテーブル名、ある場合は関連名) を取得します。 </summary>
		[NotNull]
		public string DataMember => _dataMember;

		readonly BcfBindingSource _parentBindingSource;
		/// <summary>
		/// このインスタンスが表わす <see cref="ViewModel.Forms.BcfBindingSource.List"/> の親となるバインディングソースを取得します。<para/>
		/// このプロパティが null である場合は、リストがテーブルから直接作成されることを表します。
		/// </summary>
		[CanBeNull]
		public BcfBindingSource ParentBindingSource => _parentBindingSource;

		readonly string _name;
		/// <summary>
		/// バインド ソースの名前を取得します。
		/// </summary>
		[NotNull]
		public string Name => _name;
	}
}
