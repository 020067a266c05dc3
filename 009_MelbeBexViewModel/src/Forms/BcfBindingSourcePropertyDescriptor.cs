using System;
using System.ComponentModel;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// <see cref="ViewModel.Forms.BcfHierarchicalViewManager"/> の <see cref="BcfBindingSource"/> を表す <see cref="PropertyDescriptor"/> です。
	/// </summary>
	public sealed class BcfBindingSourcePropertyDescriptor : PropertyDescriptor {
		/// <summary>
		/// Named after the binding source, so hierarchical binding can address a child list by its
		/// Name.
		/// </summary>
		internal BcfBindingSourcePropertyDescriptor(BcfBindingSource bindingSource) : base(bindingSource.Name, BcfArrayHelper.Empty<Attribute>()) {
			BindingSource = bindingSource;
		}

		/// <summary>
		/// プロパティを所有しているオブジェクトの型を取得します。
		/// </summary>
		public override Type ComponentType => BindingSource.List.RowViewType;
		/// <summary>
		/// プロパティが読み取り専用かどうかを示す値を取得します。
		/// </summary>
		public override bool IsReadOnly => true;
		/// <summary>
		/// プロパティの型を取得します。
		/// </summary>
		public override Type PropertyType => BindingSource.List.GetType();
		/// <summary>
		/// バインド ソースを取得します。
		/// </summary>
		[NotNull]
		public BcfBindingSource BindingSource { get; }

		/// <summary>
		/// 常に false。
		/// </summary>
		public override bool CanResetValue(object component) {
			return false;
		}

		/// <summary>
		/// プロパティを取得する際は、呼び出しは BindingSource の List プロパティへの転送されます。
		/// </summary>
		public override object GetValue(object component) {
			// Ignores component and always returns this source's current list.
			return BindingSource.List;
		}

		/// <summary>
		/// 常に何もしません。
		/// </summary>
		public override void ResetValue(object component) { }

		/// <summary>
		/// 常に何もしません。
		/// </summary>
		public override void SetValue(object component, object value) { }
		/// <summary>
		/// 常に false。
		/// </summary>
		public override bool ShouldSerializeValue(object component) {
			return false;
		}
	}
}
