/*
 * Declares two data contracts for validator input: a named parameter with its value string,
 * optional source column, access path and code strings, and a relation step that records one hop
 * for a parameter through a relation, to-many or not, with distinct rows or not. Every member uses
 * EmitDefaultValue false, so empty Guids, false flags and null strings are left out when written
 * and come back as defaults when read.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos
{
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
	public class ValidatorParameterPoco : IValidatorParameterPoco
	{
        [DataMember(Order = 17, EmitDefaultValue = false)]
		public Guid ValidatorParameterId { get; set; }
        [DataMember(Order = 16, EmitDefaultValue = false)]
		public Guid ValidatorId { get; set; }
        [DataMember(Order = 6, EmitDefaultValue = false)]
		public string Name { get; set; }
        [DataMember(Order = 18, EmitDefaultValue = false)]
		public string ValueString { get; set; }
        /// <summary>
        /// Nullable, so no source column is null and is then omitted on write.
        /// </summary>
        [DataMember(Order = 11, EmitDefaultValue = false)]
		public Guid? SourceColumnId { get; set; }
        [DataMember(Order = 15, EmitDefaultValue = false)]
		public bool TagCells { get; set; }
        [DataMember(Order = 1, EmitDefaultValue = false)]
		public string AccessPathMan { get; set; }
        [DataMember(Order = 14, EmitDefaultValue = false)]
		public string Summary { get; set; }


        [DataMember(Order = 437, EmitDefaultValue = false)]
        public string ParameterTypeManCode { get; set; }

        [DataMember(Order = 500, EmitDefaultValue = false)]
        public string FunctionCsCode { get; set; }
    }

    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
	public class ValidatorParameterRelationStepPoco : IValidatorParameterRelationStepPoco
	{
		[DataMember(Order = 5, EmitDefaultValue = false)]
		public Guid ValidatorParameterRelationStepId { get; set; }
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public Guid ParameterId { get; set; }
		/// <summary>
		/// Nullable like SourceColumnId, so a step without a relation is stored as null.
		/// </summary>
		[DataMember(Order = 3, EmitDefaultValue = false)]
		public Guid? RelationId { get; set; }
		[DataMember(Order = 4, EmitDefaultValue = false)]
		public bool ToMany { get; set; }
		[DataMember(Order = 171, EmitDefaultValue = false)]
		public bool DistinctRow { get; set; }
	}
}
