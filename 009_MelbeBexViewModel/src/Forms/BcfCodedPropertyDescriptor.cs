using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// コード値を表す情報を提供する <see cref="PropertyDescriptor"/> の実装を提供します。
	/// </summary>
	public sealed class BcfCodedPropertyDescriptor : PropertyDescriptor {
		/// <summary>
		/// The name and attributes come from the inner descriptor, so binding sees the same
		/// property under the same name.
		/// </summary>
		internal BcfCodedPropertyDescriptor([NotNull] PropertyDescriptor innerPropertyDescriptor) : base((MemberDescriptor)innerPropertyDescriptor) {
			InnerPropertyDescriptor = innerPropertyDescriptor;
			// プロパティが IList を実装していない場合だけ object でなく実際の型を返すようにする。
			this.PropertyType = innerPropertyDescriptor.PropertyType.GetInterfaces().Any(i => i == typeof(IList)) ? typeof(object) : innerPropertyDescriptor.PropertyType;
		}

		/// <summary>
		/// 内部的な演算に用いられる <see cref="PropertyDescriptor"/> を取得します。
		/// </summary>
		[NotNull]
		public PropertyDescriptor InnerPropertyDescriptor { get; }

		/// <summary>
		/// 指定されたオブジェクトに対してこの <see cref="PropertyDescriptor"/> の既定値をリセットできるかどうかを示す値を返します。
		/// </summary>
		/// <returns>
		/// 指定したオブジェクトに対して既定値をリセットできる場合は true 。それ以外の場合は false。
		/// </returns>
		/// <param name="component">操作対象であるコンポーネント </param>
		/// <exception cref="ArgumentNullException"><paramref name="component"/> is null </exception>
		public override bool CanResetValue(object component) {
			if (component == null) throw new ArgumentNullException(nameof(component));
			// Virtual row views never reset; the inner descriptor is asked only for real rows.
			if (((BcfRowView)component).IsVirtual()) return false;
			return InnerPropertyDescriptor.CanResetValue(component);
		}

		/// <summary>
		/// 指定されたコンポーネントに関連付けられた値を取得します。
		/// </summary>
		/// <returns>
		/// 指定されたコンポーネントのプロパティ値。
		/// </returns>
		/// <param name="component">プロパティ値の取得元であるコンポーネント </param>
		/// <exception cref="ArgumentNullException"><paramref name="component"/> is null </exception>
		public override object GetValue(object component) {
			if (component == null) throw new ArgumentNullException(nameof(component));
			// Reads go through the row view's Imp with this wrapper rather than the inner
			// descriptor, so coded values get their own handling there.
			return ((BcfRowView)component).Imp.GetValue(this);
		}

		/// <summary>
		/// 指定されたコンポーネントのプロパティ値を既定値にリセットします。
		/// </summary>
		/// <param name="component">操作対象であるコンポーネント </param>
		/// <exception cref="ArgumentNullException"><paramref name="component"/> is null </exception>
		public override void ResetValue(object component) {
			if (component == null) throw new ArgumentNullException(nameof(component));
			if (((BcfRowView)component).IsVirtual()) return;
			InnerPropertyDescriptor.ResetValue(component);
		}

		/// <summary>
		/// 指定したオブジェクトのプロパティ値を、指定した値に設定します。
		/// </summary>
		/// <param name="component">プロパティの値を設定するオブジェクト </param>
		/// <param name="value">新しい値 </param>
		/// <exception cref="ArgumentNullException"><paramref name="component"/> is null </exception>
		public override void SetValue([NotNull] object component, object value) {
			// A null component throws here; a null value passes through ToNull as null.
			if (component == null) throw new ArgumentNullException(nameof(component));
			((BcfRowView)component).Imp.SetValue(this, value.ToNull());
		}

		/// <summary>
		/// 指定したオブジェクトのプロパティ値を永続化される必要があるかどうかを示す値を返します。
		/// </summary>
		/// <returns>
		/// プロパティ値を永続化する場合は true。それ以外の場合は false。
		/// </returns>
		/// <param name="component">チェック対象であるコンポーネント </param>
		/// <exception cref="ArgumentNullException"><paramref name="component"/> is null </exception>
		public override bool ShouldSerializeValue(object component) {
			if (component == null) throw new ArgumentNullException(nameof(component));
			// Virtual row views are never persisted, as with CanResetValue.
			if (((BcfRowView)component).IsVirtual()) return false;
			return InnerPropertyDescriptor.ShouldSerializeValue(component);
		}
		/// <summary>
		/// プロパティを所有しているオブジェクトの型を取得します。
		/// </summary>
		public override Type ComponentType => InnerPropertyDescriptor.ComponentType;
		/// <summary>
		/// バインドのためのプロパティが読み取り専用かどうかを示す値を取得します。
		/// </summary>
		public override bool IsReadOnly => InnerPropertyDescriptor.IsReadOnly;
		/// <summary>
		/// プロパティの型を取得します。
		/// </summary>
		[NotNull]
		public override Type PropertyType { get; }
	}
}
