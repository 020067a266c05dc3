/*
 * Declares a single call through which the active project hands out all its definitions as data
 * transfer object sequences, with one out parameter for each kind.
 */
using System.Collections.Generic;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Interface defining a mechnism for accessing data from an active project as 
    /// a collection of data transfer objects.
    /// </summary>
    public interface IProjectTablePocoSource
    {
        /// <summary>
        /// An implementation must assign every out parameter before it returns. The results are
        /// separate flat sequences, so callers relate them through the id properties each POCO
        /// carries, such as TableId on columns or ParameterId on relation steps. Option values
        /// arrive apart from their options property definitions and are matched to them by options
        /// property id.
        /// </summary>
        void GetTablesPoco(out IEnumerable<IDataSetPoco> dataSetPoco,
            out IEnumerable<ITablePoco> tablePoco,out IEnumerable<IColumnPoco> columnPoco,
            out IEnumerable<IParameterPoco> parameterPoco,out IEnumerable<IRelationPoco> relationPoco,
            out IEnumerable<IRelationColumnPoco> relationColumnPoco, out IEnumerable<IValidatorPoco> validatorPoco,
            out IEnumerable<IValidatorParameterPoco> validatorParameterPoco, 
            out IEnumerable<IParameterRelationStepPoco> parameterRelationStepPoco, 
            out IEnumerable<IValidatorParameterRelationStepPoco> validatorParameterRelationStepPoco,
            out IEnumerable<ITypeInfoPoco> typeInfoPoco, 
            out IEnumerable<IColumnOptionsPropertyPoco> columnOptionsPropertyPoco,
            out IEnumerable<IColumnOptionPoco> columnOptionPoco,
            out IEnumerable<ITableOptionsPropertyPoco> tableOptionsPropertyPoco,
            out IEnumerable<ITableOptionPoco> tableOptionPoco,
            out IEnumerable<IRuleOptionsPropertyPoco> ruleOptionsPropertyPoco,
            out IEnumerable<IRuleOptionPoco> ruleOptionPoco,
            out IEnumerable<IRelationOptionsPropertyPoco> relationOptionsPropertyPoco,
            out IEnumerable<IRelationOptionPoco> relationOptionPoco);
    }
}
