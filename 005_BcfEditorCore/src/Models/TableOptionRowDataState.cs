using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core.Models {

   /// <summary>
   /// 表オプションの状態をデータ化したクラス
   /// </summary>
   [DataContract(Namespace = "Project", Name = "T14")]
   internal sealed class TableOptionRowDataState {

      #region コンストラクター

      /// <summary>
      /// コンストラクター
      /// </summary>
      public TableOptionRowDataState() { }
      #endregion

      #region 公開プロパティー

      /// <summary>
      /// 表IDを取得または設定します。
      /// </summary>
      [DataMember(Name = "C0", EmitDefaultValue = false)]
      internal Guid TableId;

      /// <summary>
      /// 表オプションのプロパティーのIDを取得または設定します。
      /// </summary>
      [DataMember(Name = "C1", EmitDefaultValue = false)]
      internal Guid TableOptionsPropertyId;

      /// <summary>
      /// 表オプションの値の文字列を取得または設定します。
      /// </summary>
      [DataMember(Name = "C2", EmitDefaultValue = false)]
      internal string ValueCode;
      #endregion
   }
}
