/*
 * Serializable column definition that stores its optional flags as nullable bools, so unset values
 * are left out when written, while explicit IColumnPoco members expose them as plain bools with a
 * fixed default. Internal fields carry further settings, and several string members ending in
 * CsCode hold code text. Each member's Order value, not its place in the class, decides where its
 * element is written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos {
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
    public sealed class ColumnPoco : IColumnPoco {
        /// <summary>
        /// Internal fields are still serialized because DataMember is honoured on non-public
        /// members; Order 12 puts this between DefaultValueString at 7 and IsPrimaryKey at 16.
        /// </summary>
        [DataMember(Order = 12, EmitDefaultValue = false)]
        internal string FunctionTypeName;

        /// <summary>並行計算を行うか</summary>
        [DataMember(Order = 156, EmitDefaultValue = false)]
        internal bool? AllowComputeParallel;

        [DataMember(Order = 7, EmitDefaultValue = false)]
        internal string DefaultValueString;
        [DataMember(Order = 24, EmitDefaultValue = false)]
        internal bool? OmitRowProperty;
        [DataMember(Order = 25, EmitDefaultValue = false)]
        internal bool? OmitRowViewProperty;
        [DataMember(Order = 23, EmitDefaultValue = false)]
        internal bool? OmitPocoField;

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public Guid ColumnId { get; set; }

        [DataMember(Order = 35, EmitDefaultValue = false)]
        public Guid TableId { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string PropertyTypeName { get; set; }


        [DataMember(Order = 1, EmitDefaultValue = false)]
        public bool? AllowNull { get; set; }
        /// <summary>
        /// Reading through IColumnPoco turns an unset AllowNull into false, so a stored null and an
        /// explicit false look the same there; the setter passes the value to ToNullable with that
        /// same default.
        /// </summary>
        bool IColumnPoco.AllowNull {
            get { return this.AllowNull.GetValueOrDefault(false); }
            set { this.AllowNull = value.ToNullable(false); }
        }

        /// <summary>
        /// A non-nullable bool with EmitDefaultValue false means false is never written, and a
        /// missing element leaves the property false when read back.
        /// </summary>
        [DataMember(Order = 16, EmitDefaultValue = false)]
        public bool IsPrimaryKey { get; set; }

        [DataMember(Order = 19, EmitDefaultValue = false)]
        public bool IsReadOnlyMan { get; set; }

        [DataMember(Order = 329, EmitDefaultValue = false)]
        public bool? AddRowProperty { get; set; }
        bool IColumnPoco.AddRowProperty {
            get { return this.AddRowProperty.GetValueOrDefault(false); }
            set { this.AddRowProperty = value.ToNullable(false); }
        }

        [DataMember(Order = 330, EmitDefaultValue = false)]
        public bool? AddRowViewProperty { get; set; }
        bool IColumnPoco.AddRowViewProperty {
            get { return this.AddRowViewProperty.GetValueOrDefault(false); }
            set { this.AddRowViewProperty = value.ToNullable(false); }
        }

        [DataMember(Order = 324, EmitDefaultValue = false)]
        public bool? ManageViewPropertyMan { get; set; }
        bool IColumnPoco.ManageViewPropertyMan {
            get { return this.ManageViewPropertyMan.GetValueOrDefault(false); }
            set { this.ManageViewPropertyMan = value.ToNullable(false); }
        }

        [DataMember(Order = 337, EmitDefaultValue = false)]
        public bool? AddPoco { get; set; }
        bool IColumnPoco.AddPoco {
            get { return this.AddPoco.GetValueOrDefault(false); }
            set { this.AddPoco = value.ToNullable(false); }
        }

        [DataMember(Order = 34, EmitDefaultValue = false)]
        public string Summary { get; set; }

        [DataMember(Order = 167, EmitDefaultValue = false)]
        public string ColumnPropertyNameMan { get; set; }

        [DataMember(Order = 385, EmitDefaultValue = false)]
        public bool? IncludeInUndoMan { get; set; }
        /// <summary>
        /// Unlike the other flags, the interface default here is true: a null IncludeInUndoMan
        /// reads as true through IColumnPoco, and a null is not written, so a missing element also
        /// ends up reading as true.
        /// </summary>
        bool IColumnPoco.IncludeInUndoMan
        {
            get { return IncludeInUndoMan.GetValueOrDefault(true); }
            set { IncludeInUndoMan = value.ToNullable(true); }
        }

        [DataMember(Order = 398, EmitDefaultValue = false)]
        public string AltFunction { get; set; }

        [DataMember(Order = 429, EmitDefaultValue = false)]
        public BcfAsyncOption AsyncOption { get; set; }

        [DataMember(Order = 441, EmitDefaultValue = false)]
        public string DefaultValueCodeMan { get; set; }

        /// <summary>
        /// Five members share Order 501, and within one Order value the serializer sorts by name.
        /// They are therefore written as ConverterCsCode, DiscardCsCode, EqualityComparerCsCode,
        /// FormatterCsCode, SetterCsCode, before TypeConstraintCsCode at 502.
        /// </summary>
        [DataMember(Order = 501, EmitDefaultValue = false)]
        public string ConverterCsCode { get; set; }

        [DataMember(Order = 501, EmitDefaultValue = false)]
        public string FormatterCsCode { get; set; }

        [DataMember(Order = 501, EmitDefaultValue = false)]
        public string SetterCsCode { get; set; }

        [DataMember(Order = 501, EmitDefaultValue = false)]
        public string DiscardCsCode { get; set; }

        [DataMember(Order = 501, EmitDefaultValue = false)]
        public string EqualityComparerCsCode { get; set; }

        [DataMember(Order = 502, EmitDefaultValue = false)]
        public string TypeConstraintCsCode { get; set; }

        [DataMember(Order = 503, EmitDefaultValue = false)]
        public string SequenceCsCode { get; set; }

        [DataMember(Order = 505, EmitDefaultValue = false)]
        public string ContentComparerCsCodeMan { get; set; }
    }
}
