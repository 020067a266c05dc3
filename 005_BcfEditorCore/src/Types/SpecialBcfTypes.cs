/*
 * Gathers sixty BcfType values used across the project. Each is produced once in the constructor
 * by passing the matching ctx.SpecialTypes entry through ctx.CompileOpenGenericType, then kept in
 * a get-only property. The constructor is internal and the properties cannot be reassigned, so the
 * set stays as it was at construction even if ctx.SpecialTypes changes later. The entries cover
 * data set and table types, Forms and Wpf view types, setup and delegate types, column and cell
 * types, and collection interfaces.
 */
using System;
using System.Runtime.CompilerServices;

namespace BcfEditor.Core.Types {
  /// <summary>
  /// Only the constructor writes these values. No assignment reads another property of this class,
  /// so the order of the constructor's lines does not change what any property receives.
  /// </summary>
  public class SpecialBcfTypes {
    /// <summary>
    /// ctx must not be null. The first assignment dereferences it and throws NullReferenceException
    /// before any property is set.
    /// </summary>
    internal SpecialBcfTypes(BcfProject ctx) {
      // Every line follows one pattern: the same-named ctx.SpecialTypes entry is passed through
      // ctx.CompileOpenGenericType. Adding a special type therefore takes a new property below
      // plus one line of this form.
      SerializableAttribute = ctx.CompileOpenGenericType(ctx.SpecialTypes.SerializableAttribute);
      DataSet = ctx.CompileOpenGenericType(ctx.SpecialTypes.DataSet);
      DataSetSetup = ctx.CompileOpenGenericType(ctx.SpecialTypes.DataSetSetup);
      TableFactory = ctx.CompileOpenGenericType(ctx.SpecialTypes.TableFactory);
      Table = ctx.CompileOpenGenericType(ctx.SpecialTypes.Table);
      TableOf = ctx.CompileOpenGenericType(ctx.SpecialTypes.TableOf);
      TableBuilder = ctx.CompileOpenGenericType(ctx.SpecialTypes.TableBuilder);
      Row = ctx.CompileOpenGenericType(ctx.SpecialTypes.Row);
      RowBuilder = ctx.CompileOpenGenericType(ctx.SpecialTypes.RowBuilder);
      // The six Forms lines and the six Wpf lines that follow mirror each other one for one, in
      // the same order: view manager, table view builder, table view base, its Of form, row view
      // base and row view builder.
      FormsViewManager = ctx.CompileOpenGenericType(ctx.SpecialTypes.FormsViewManager);
      FormsTableViewBuilder = ctx.CompileOpenGenericType(ctx.SpecialTypes.FormsTableViewBuilder);
      FormsTableViewBase = ctx.CompileOpenGenericType(ctx.SpecialTypes.FormsTableViewBase);
      FormsTableViewBaseOf = ctx.CompileOpenGenericType(ctx.SpecialTypes.FormsTableViewBaseOf);
      FormsRowViewBase = ctx.CompileOpenGenericType(ctx.SpecialTypes.FormsRowViewBase);
      FormsRowViewBuilder = ctx.CompileOpenGenericType(ctx.SpecialTypes.FormsRowViewBuilder);
      WpfViewManager = ctx.CompileOpenGenericType(ctx.SpecialTypes.WpfViewManager);
      WpfTableViewBuilder = ctx.CompileOpenGenericType(ctx.SpecialTypes.WpfTableViewBuilder);
      WpfTableViewBase = ctx.CompileOpenGenericType(ctx.SpecialTypes.WpfTableViewBase);
      WpfTableViewBaseOf = ctx.CompileOpenGenericType(ctx.SpecialTypes.WpfTableViewBaseOf);
      WpfRowViewBase = ctx.CompileOpenGenericType(ctx.SpecialTypes.WpfRowViewBase);
      WpfRowViewBuilder = ctx.CompileOpenGenericType(ctx.SpecialTypes.WpfRowViewBuilder);
      BcfColumnUndoPersistenceSurrogateT2 = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfColumnUndoPersistenceSurrogateT2);
      FaultMessage = ctx.CompileOpenGenericType(ctx.SpecialTypes.FaultMessage);
      // The five setup types come in a run here, and the delegate types follow.
      // BcfUpdateCurrentCellDelegate, however, is assigned further down with the column and cell
      // types, so scan by name rather than by group.
      BcfParameterSetup = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfParameterSetup);
      BcfColumnSetup = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfColumnSetup);
      BcfTableSetup = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfTableSetup);
      BcfRelationSetup = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfRelationSetup);
      BcfRuleSetup = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfRuleSetup);
      BcfConvertDelegate = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfConvertDelegate);
      BcfFormatDelegate = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfFormatDelegate);
      BcfDiscardDelegate = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfDiscardDelegate);
      BcfTriggerDelegate = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfTriggerDelegate);
      BcfTypeConstraint = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfTypeConstraint);
      IEqualityComparer = ctx.CompileOpenGenericType(ctx.SpecialTypes.IEqualityComparer);
      BcfSurrogateConverter = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfSurrogateConverter);
      BcfUpdateCurrentCellDelegate = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfUpdateCurrentCellDelegate);
      BcfColumnT = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfColumnT);
      BcfCellT = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfCellT);
      ISequence = ctx.CompileOpenGenericType(ctx.SpecialTypes.ISequence);
      BcfCalculator = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfCalculator);
      BcfFunction = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfFunction);
      BcfRule = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfRule);
      BcfChildRelationCellT = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfChildRelationCellT);
      BcfFunc = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfFunc);
      BcfParameterAccessPath = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfParameterAccessPath);
      BcfRelationStep = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfRelationStep);
      BcfArrayHelper = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfArrayHelper);
      ISetT = ctx.CompileOpenGenericType(ctx.SpecialTypes.ISetT);
      IListT = ctx.CompileOpenGenericType(ctx.SpecialTypes.IListT);
      IReadOnlyListT = ctx.CompileOpenGenericType(ctx.SpecialTypes.IReadOnlyListT);
      IDictionaryT2 = ctx.CompileOpenGenericType(ctx.SpecialTypes.IDictionaryT2);
      IReadOnlyDictionaryT2 = ctx.CompileOpenGenericType(ctx.SpecialTypes.IReadOnlyDictionaryT2);
      ImmutableArrayT = ctx.CompileOpenGenericType(ctx.SpecialTypes.ImmutableArrayT);
      BcfReadOnlyArrayListT = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfReadOnlyArrayListT);
      BcfParameter = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfParameter);
      // This is the only entry that is built rather than copied. The BcfReadOnlyArrayListT entry
      // of ctx.SpecialTypes, not the property assigned above, is constructed with BcfParameter as
      // its argument. If that entry is null, the null-conditional passes null to
      // CompileOpenGenericType instead of throwing here.
      BcfReadOnlyArrayListOfBcfParameter = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfReadOnlyArrayListT?.Construct(ctx.SpecialTypes.BcfParameter));
      BcfReadOnlyArrayListExtensions = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfReadOnlyArrayListExtensions);
      SystemObject = ctx.CompileOpenGenericType(ctx.SpecialTypes.SystemObject);
      Enumerable = ctx.CompileOpenGenericType(ctx.SpecialTypes.Enumerable);
      BcfTupleFunc = ctx.CompileOpenGenericType(ctx.SpecialTypes.BcfTupleFunc);
    }

    /// <summary>
    /// These are get-only auto-properties, so each is assigned exactly once, in the constructor.
    /// Their order here differs from the constructor's order, so look entries up by name.
    /// </summary>
    internal BcfType ISetT { get; }
    internal BcfType IListT { get; }
    internal BcfType IReadOnlyListT { get; }
    internal BcfType IDictionaryT2 { get; }
    internal BcfType IReadOnlyDictionaryT2 { get; }
    internal BcfType ImmutableArrayT { get; }
    internal BcfType WpfRowViewBuilder { get; }
    internal BcfType WpfRowViewBase { get; }
    internal BcfType WpfTableViewBaseOf { get; }
    internal BcfType WpfTableViewBase { get; }
    internal BcfType WpfTableViewBuilder { get; }
    internal BcfType WpfViewManager { get; }
    internal BcfType FormsRowViewBuilder { get; }
    internal BcfType FormsRowViewBase { get; }
    internal BcfType FormsTableViewBaseOf { get; }
    internal BcfType FormsTableViewBase { get; }
    internal BcfType FormsTableViewBuilder { get; }
    internal BcfType FormsViewManager { get; }
    internal BcfType Row { get; }
    internal BcfType RowBuilder { get; }
    internal BcfType TableOf { get; }
    internal BcfType Table { get; }
    internal BcfType TableBuilder { get; }
    internal BcfType DataSet { get; }
    internal BcfType DataSetSetup { get; }
    internal BcfType TableFactory { get; }
    /// <summary>
    /// Inside this class the name binds to this property, not to System.SerializableAttribute from
    /// the using System import. Code here that needs the framework type must write it in full.
    /// </summary>
    internal BcfType SerializableAttribute { get; }
    internal BcfType BcfColumnUndoPersistenceSurrogateT2 { get; }
    internal BcfType FaultMessage { get; }
    internal BcfType BcfParameterSetup { get; }
    internal BcfType BcfColumnSetup { get; }
    internal BcfType BcfTableSetup { get; }
    internal BcfType BcfRelationSetup { get; }
    internal BcfType BcfRuleSetup { get; }
    internal BcfType BcfConvertDelegate { get; }
    internal BcfType BcfFormatDelegate { get; }
    internal BcfType BcfDiscardDelegate { get; }
    internal BcfType BcfTriggerDelegate { get; }
    internal BcfType BcfUpdateCurrentCellDelegate { get; }
    internal BcfType IEqualityComparer { get; }
    internal BcfType BcfSurrogateConverter { get; }
    internal BcfType BcfColumnT { get; }
    internal BcfType BcfCellT { get; }
    internal BcfType BcfTypeConstraint { get; }
    internal BcfType ISequence { get; }
    internal BcfType BcfCalculator { get; }
    internal BcfType BcfFunction { get; }
    internal BcfType BcfRule { get; }
    internal BcfType BcfChildRelationCellT { get; }
    internal BcfType BcfFunc { get; }
    internal BcfType BcfParameterAccessPath { get; }
    internal BcfType BcfRelationStep { get; }
    internal BcfType BcfArrayHelper { get; }
    internal BcfType BcfReadOnlyArrayListT { get; }
    internal BcfType BcfParameter { get; }
    internal BcfType BcfReadOnlyArrayListOfBcfParameter { get; }
    internal BcfType BcfReadOnlyArrayListExtensions { get; }
    internal BcfType SystemObject { get; }
    internal BcfType Enumerable { get; }
    internal BcfType BcfTupleFunc { get; }
  }
}
