/*
 * Exposes a parameter row for reading: its id, types, source, owning column and table rows,
 * relation steps, position and the code strings used to build it.
 */
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using JetBrains.Annotations;

namespace BcfEditor.Core.Models
{
    public interface IParameterRow
    {
        System.Guid ParameterId { get; }

        AccessPathParserResult AccessPathParserResult { get; }

        /// <summary>
        /// Settable, as is ConcatValue; every other member is read only.
        /// </summary>
        string AccessPathString { get; set; }

        bool TagCells { get; }

        BcfType ParameterType { get; }

        BcfType SourceColumnTypeAlt { get; }

        bool ConcatValue { get; set; }

        ColumnRow ColumnRow { get; }

        TableRow TableRow { get; }

        bool AccessToMany { get; }

        int Position { get; }

        string Name { get; }

        string ValueString { get; }

        ColumnRow SourceColumnRow { get; }

        BcfRow[] RelationStepRowArray { get; }

        bool InitWithFallback { get; }

        string FunctionCsCode { get; }

        /// <summary>
        /// May be null, per the annotation, so check before use.
        /// </summary>
        [CanBeNull]
        string ParameterAccessPathCode { get; }
    }
}
