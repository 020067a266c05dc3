/*
 * Defines an in-memory data set named "SchemaImport" with three tables, Root, Entity and Prop,
 * joined parent to child by the relations EntitiesInRoot and PropsInEntity. Several columns are
 * computed rather than stored. Each computed column has a function setup whose parameters are read
 * through access paths, either from the same row or by stepping through a relation to parent or
 * child rows. At evaluation, the function unpacks the parameters by position and hands plain
 * values to a matching *Bcf method that holds the actual rule. The constructor must run InitSetup
 * before the instance is used, because that is where Name, Tables and Relations get assigned.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace BcfEditor.Core.Models {
    /// <summary>
    /// Holds no state of its own beyond what the base setup exposes; each instance is filled with
    /// the same fixed schema by InitSetup.
    /// </summary>
    public class SchemaImportDataSetSetup : BcfDataSetSetup {
        /// <summary>
        /// Passing the new instance into the static initializer means every
        /// SchemaImportDataSetSetup carries an identical definition, with nothing left to configure
        /// afterwards.
        /// </summary>
        public SchemaImportDataSetSetup() {
            InitSetup(this);
        }

        /// <summary>
        /// Assigns the set name, all three tables and both relations in one pass. Tables are listed
        /// before relations because the relations refer to tables and key columns by name.
        /// </summary>
        private static void InitSetup ( [NotNull] SchemaImportDataSetSetup dss ) {
            dss.Name = "SchemaImport";
            // The column names come from nameof on the row members. A row member rename
            // therefore changes the column name too.
            dss.Tables = new[] {
                new BcfTableSetup<object> {
                    // Root is keyed by RootId. Its AllEntityNames column is derived from the
                    // root's own Project value and from the EntityName and Load values of its
                    // Entity children, which are reached through EntitiesInRoot.
                    Name = "Root",
                    PrimaryKeyColumns = new[] { nameof ( RootRow.RootId ) },
                    Columns = new BcfColumnSetup[] {
                        new BcfNotNullableValueTypeColumnSetup<Guid, object> {
                            // RootId is also the parent key of EntitiesInRoot. An Entity row
                            // belongs to a root by holding that same Guid in EntityRow.RootId.
                            Name = nameof ( RootRow.RootId ),
                            DefaultValue = Guid.Empty,
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( RootRow.FileName ),
                            AllowNull = true
                        },
                        new BcfReferenceTypeColumnSetup<string [], object> {
                            Name = nameof ( RootRow.AllEntityNames ),
                            AllowNull = true,
                            Function = new BcfFunctionSetup<string[]> {
                                Func = RootTableAllEntityNamesFunction,
                                Parameters = new BcfParameterSetup[] {
                                    new BcfLinkedParameterSetup<ProjectDataSet> {
                                        // Index 0 is the same-row Project value, index 1 the child
                                        // EntityName values, and index 2 the child Load values.
                                        // RootTableAllEntityNamesFunction casts in exactly this
                                        // order.
                                        Name = "projectDataSet",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( RootRow.Project ) ),
                                    },
                                    new BcfLinkedParameterSetup<string> {
                                        Name = "entityNames",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( EntityRow.EntityName ), new BcfRelationStep( false, "EntitiesInRoot", false ) ),
                                    },
                                    new BcfLinkedParameterSetup<bool> {
                                        Name = "entityImports",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( EntityRow.Load ), new BcfRelationStep( false, "EntitiesInRoot", false ) ),
                                    },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<ProjectDataSet, object> {
                            Name = nameof ( RootRow.Project ),
                            AllowNull = true
                        },
                    },
                },
                new BcfTableSetup<object> {
                    Name = "Entity",
                    PrimaryKeyColumns = new[] { nameof ( EntityRow.EntityId ) },
                    Columns = new BcfColumnSetup[] {
                        new BcfNotNullableValueTypeColumnSetup<Guid, object> {
                            // EntityId is the parent key of PropsInEntity, and the following
                            // RootId column is the child key back to Root. Both default to
                            // Guid.Empty until a real id is assigned.
                            Name = nameof ( EntityRow.EntityId ),
                            DefaultValue = Guid.Empty,
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, object> {
                            Name = nameof ( EntityRow.RootId ),
                            DefaultValue = Guid.Empty,
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( EntityRow.EntityName ),
                            AllowNull = true
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, object> {
                            Name = nameof ( EntityRow.Load ),
                            DefaultValue = false,
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( EntityRow.FullName ),
                            AllowNull = true
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( EntityRow.EntityNameAs ),
                            AllowNull = true,
                            Function = new BcfFunctionSetup<string> {
                                Func = EntityTableEntityNameAsFunction,
                                AsyncOption = BcfAsyncOption.Synchron,
                                Parameters = new BcfParameterSetup[] {
                                    new BcfLinkedParameterSetup<string> {
                                        // Reference reads the manual override EntityNameAsMan and
                                        // DefaultValue reads EntityName. The function prefers the
                                        // override whenever it is not null. Example: override null
                                        // and EntityName "Order" gives "Order"; override "Orders"
                                        // gives "Orders".
                                        Name = "Reference",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( EntityRow.EntityNameAsMan ) )
                                    },
                                    new BcfLinkedParameterSetup<string> {
                                        Name = "DefaultValue",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( EntityRow.EntityName ) )
                                    },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( EntityRow.EntityNameAsMan ),
                            AllowNull = true,
                            Formatter = TrimStringConverter.Trim,
                        },
                    },
                },
                new BcfTableSetup<object> {
                    Name = "Prop",
                    PrimaryKeyColumns = new[] { nameof ( PropRow.PropId ) },
                    Columns = new BcfColumnSetup[] {
                        new BcfNotNullableValueTypeColumnSetup<Guid, object> {
                            // PropId keys the Prop table, and EntityId ties each property to
                            // exactly one parent Entity row through PropsInEntity.
                            Name = nameof ( PropRow.PropId ),
                            DefaultValue = Guid.Empty,
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, object> {
                            Name = nameof ( PropRow.EntityId ),
                            DefaultValue = Guid.Empty,
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( PropRow.PropName ),
                            AllowNull = true
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, object> {
                            Name = nameof ( PropRow.Load ),
                            DefaultValue = false,
                            Function = new BcfFunctionSetup<bool> {
                                Func = PropTableLoadFunction,
                                AsyncOption = BcfAsyncOption.Synchron,
                                Parameters = new BcfParameterSetup[] {
                                    new BcfNullableLinkedParameterSetup<bool> {
                                        // This parameter goes through PropsInEntity to the owning
                                        // Entity row's Load value. Because it is set up as
                                        // nullable, the function receives bool? and treats a
                                        // missing value like false. LoadMan defaults to true, so
                                        // by default a property's Load simply follows its entity's
                                        // Load.
                                        Name = "EntityLoad",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( EntityRow.Load ), new BcfRelationStep( true, "PropsInEntity", false ) ),
                                    },
                                    new BcfLinkedParameterSetup<bool> {
                                        Name = nameof ( PropRow.LoadMan ),
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( PropRow.LoadMan ) )
                                    },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( PropRow.TypeName ),
                            AllowNull = true
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, object> {
                            Name = nameof ( PropRow.LoadMan ),
                            DefaultValue = true
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( PropRow.EnumerableOf ),
                            AllowNull = true
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( PropRow.EntityName ),
                            AllowNull = true,
                            Function = new BcfFunctionSetup<string> {
                                Func = PropTableEntityNameFunction,
                                AsyncOption = BcfAsyncOption.Synchron,
                                Parameters = new BcfParameterSetup[] {
                                    new BcfLinkedParameterSetup<string> {
                                        // The only parameter is the parent entity's EntityName,
                                        // fetched through PropsInEntity. PropRow.EntityName
                                        // therefore mirrors the parent's name and changes whenever
                                        // that name changes.
                                        Name = "Reference",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( EntityRow.EntityName ), new BcfRelationStep( true, "PropsInEntity", false ) )
                                    },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( PropRow.PropNameAs ),
                            AllowNull = true,
                            Function = new BcfFunctionSetup<string> {
                                Func = PropTablePropNameAsFunction,
                                AsyncOption = BcfAsyncOption.Synchron,
                                Parameters = new BcfParameterSetup[] {
                                    new BcfLinkedParameterSetup<string> {
                                        // Same override pattern as EntityNameAs: the trimmed
                                        // manual PropNameAsMan wins over PropName unless it is
                                        // null.
                                        Name = "Reference",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( PropRow.PropNameAsMan ) )
                                    },
                                    new BcfLinkedParameterSetup<string> {
                                        Name = "DefaultValue",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( PropRow.PropName ) )
                                    },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, object> {
                            Name = nameof ( PropRow.PropNameAsMan ),
                            AllowNull = true,
                            Formatter = TrimStringConverter.Trim,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, object> {
                            Name = nameof ( PropRow.LoadAsRelation ),
                            DefaultValue = false,
                            Function = new BcfFunctionSetup<bool> {
                                Func = PropTableLoadAsRelationFunction,
                                Parameters = new BcfParameterSetup[] {
                                    new BcfLinkedParameterSetup<string[]> {
                                        // This path takes two relation steps, from Prop up to
                                        // Entity and then up to Root, to read the root's computed
                                        // AllEntityNames. LoadAsRelation thus depends on another
                                        // computed column, which in turn depends on every sibling
                                        // entity's EntityName and Load.
                                        Name = "allEntityNames",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( RootRow.AllEntityNames ), new BcfRelationStep( true, "PropsInEntity", false ), new BcfRelationStep( true, "EntitiesInRoot", false ) ),
                                    },
                                    new BcfLinkedParameterSetup<string> {
                                        Name = "enumerablePropType",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( PropRow.EnumerableOf ) ),
                                    },
                                    new BcfLinkedParameterSetup<string> {
                                        Name = "propType",
                                        ParameterAccessPath = new BcfParameterAccessPath( nameof ( PropRow.TypeName ) ),
                                    },
                                },
                            },
                        },
                    },
                },
            };
            // The relation names are also the relation steps of the ParameterAccessPaths above.
            // Renaming a relation requires updating those steps.
            dss.Relations = new[] {
                new BcfRelationSetup<object> {
                    // Both relations cascade updates and deletes. Changing a RootId carries the
                    // new value into its entities' RootId. Deleting a root removes its entities
                    // and, through PropsInEntity, their properties too.
                    Name = "EntitiesInRoot",
                    ParentTable = "Root",
                    ChildTable = "Entity",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new[] { nameof ( RootRow.RootId ) },
                    ChildKeyColumns = new[] { nameof ( EntityRow.RootId ) },
                },
                new BcfRelationSetup<object> {
                    Name = "PropsInEntity",
                    ParentTable = "Entity",
                    ChildTable = "Prop",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new[] { nameof ( EntityRow.EntityId ) },
                    ChildKeyColumns = new[] { nameof ( PropRow.EntityId ) },
                },
            };
        }

        /// <summary>
        /// Unpacks the linked parameters by position: parameters[i] is read for the row and
        /// follows the order of the Parameters array in the column setup. Reordering that array
        /// without changing these indexes and casts breaks the call.
        /// </summary>
        private static string[] RootTableAllEntityNamesFunction ( BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row ) {
            // The two collection parameters are read as arrays, one entry per child
            // entity row. entityNames and entityImports are read from the same rows, so they line
            // up index by index.
            return RootTableAllEntityNamesFunctionBcf(
                ( ( IBcfParameter<ProjectDataSet> )parameters[ 0 ] ).GetValueUnchecked( row ),
                ( ( IBcfParameter<string> )parameters[ 1 ] ).GetValueArrayUnchecked( row ), ( ( IBcfParameter<bool> )parameters[ 2 ] ).GetValueArrayUnchecked( row ) );
        }

        /// <summary>
        /// Forwards the project data set and the two aligned arrays to Util.EntityNames. The result
        /// is materialized with ToArray because the column is typed string[].
        /// </summary>
        private static string[] RootTableAllEntityNamesFunctionBcf ( ProjectDataSet projectDataSet,
            string[] entityNames, bool[] entityImports ) {
            return Util.EntityNames( projectDataSet, entityNames, entityImports ).ToArray();
        }

        /// <summary>
        /// Index 0 is the override (Reference) and index 1 the fallback (DefaultValue), matching
        /// the Parameters array of the EntityNameAs column.
        /// </summary>
        private static string EntityTableEntityNameAsFunction ( BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row ) {
            return EntityTableEntityNameAsFunctionBcf(
                ( ( IBcfParameter<string> )parameters[ 0 ] ).GetValueUnchecked( row ),
                ( ( IBcfParameter<string> )parameters[ 1 ] ).GetValueUnchecked( row ) );
        }

        /// <summary>
        /// Only null falls through to DefaultValue. An empty string in Reference is returned as is,
        /// so an override that the Trim formatter left as "" still replaces EntityName.
        /// </summary>
        private static string EntityTableEntityNameAsFunctionBcf ( string Reference, string DefaultValue ) {
            return Reference ?? DefaultValue;
        }

        /// <summary>
        /// Parameter 0 must be read as IBcfParameter&lt;bool?&gt; to match its nullable setup. A
        /// non-nullable cast here would throw.
        /// </summary>
        private static bool PropTableLoadFunction ( BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row ) {
            return PropTableLoadFunctionBcf(
                ( ( IBcfParameter<bool?> )parameters[ 0 ] ).GetValueUnchecked( row ),
                ( ( IBcfParameter<bool> )parameters[ 1 ] ).GetValueUnchecked( row ) );
        }

        /// <summary>
        /// Returns true only when the parent entity's Load is true and LoadMan is true. EntityLoad
        /// null gives false, EntityLoad false gives false, and EntityLoad true with LoadMan false
        /// gives false.
        /// </summary>
        private static bool PropTableLoadFunctionBcf ( bool? EntityLoad, bool LoadMan ) {
            return EntityLoad == true && LoadMan;
        }

        /// <summary>
        /// Reads the single parent EntityName parameter at index 0 and passes it on unchanged.
        /// </summary>
        private static string PropTableEntityNameFunction ( BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row ) {
            return PropTableEntityNameFunctionBcf(
                ( ( IBcfParameter<string> )parameters[ 0 ] ).GetValueUnchecked( row ) );
        }

        /// <summary>
        /// Identity mapping: the value reached through PropsInEntity is the column value, so a null
        /// parent name yields null.
        /// </summary>
        private static string PropTableEntityNameFunctionBcf ( string Reference ) {
            return Reference;
        }

        /// <summary>
        /// Index 0 is the trimmed PropNameAsMan override and index 1 is PropName, in the order
        /// declared in the PropNameAs column setup.
        /// </summary>
        private static string PropTablePropNameAsFunction ( BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row ) {
            return PropTablePropNameAsFunctionBcf(
                ( ( IBcfParameter<string> )parameters[ 0 ] ).GetValueUnchecked( row ),
                ( ( IBcfParameter<string> )parameters[ 1 ] ).GetValueUnchecked( row ) );
        }

        /// <summary>
        /// Same null-only fallback as EntityNameAs: an override of "" is kept, while null gives
        /// PropName. Example: PropNameAsMan null and PropName "Id" gives "Id".
        /// </summary>
        private static string PropTablePropNameAsFunctionBcf ( string Reference, string DefaultValue ) {
            return Reference ?? DefaultValue;
        }

        /// <summary>
        /// Reads the root's AllEntityNames array at index 0, then EnumerableOf at index 1 and
        /// TypeName at index 2, matching the order of the LoadAsRelation column's parameters.
        /// </summary>
        private static bool PropTableLoadAsRelationFunction ( BcfReadOnlyArrayList<BcfParameter> parameters, BcfRow row ) {
            return PropTableLoadAsRelationFunctionBcf(
                ( ( IBcfParameter<string[]> )parameters[ 0 ] ).GetValueUnchecked( row ),
                ( ( IBcfParameter<string> )parameters[ 1 ] ).GetValueUnchecked( row ),
                ( ( IBcfParameter<string> )parameters[ 2 ] ).GetValueUnchecked( row ) );
        }

        private static bool PropTableLoadAsRelationFunctionBcf ( string[] allEntityNames, string enumerablePropType,
            string
                propType ) {
            // The null-conditional passes null on when the root has no name array. Otherwise the
            // names become an immutable hash set using the default string comparer, so duplicate
            // names collapse to one entry and lookups are case-sensitive. A new set is built on
            // every evaluation of this column for each Prop row.
            return Util.LoadAsRelation( allEntityNames?.ToImmutableHashSet(), enumerablePropType, propType );
        }
    }
}
