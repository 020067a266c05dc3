/*
 * Builds a data set's relation collection, either from setup or by copying another data set, and
 * links each relation to its tables. From setup, each relation setup creates its relation from its
 * index and a shared RelationRegister. The register collects, per table, the relations the table
 * takes part in as parent or child, then hands those lists to the tables. The copy path rebuilds
 * relations from the original and maps each table's relation lists by index. Both paths end by
 * creating a relation key setter on every parent and child key column of every relation.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel.Design;
    using JetBrains.Annotations;

    #endregion

    internal static class DataSetRelationInitializer
    {
        internal static BcfRelationCollection InitRelations([NotNull] BcfDataSet dataSet, [NotNull] BcfDataSetSetup setup)
        {
            // Null or empty setup relations return the shared Empty collection, and no table gets
            // relation lists.
            if (setup.Relations == null || setup.Relations.Count == 0)
                return BcfRelationCollection.Empty;

            var relationsInternal = new BcfRelation[setup.Relations.Count];
            InitRelations(dataSet, setup, relationsInternal);
            return new BcfRelationCollection(relationsInternal);
        }

        private static void InitRelations([NotNull] BcfDataSet dataSet, [NotNull] BcfDataSetSetup setup, [NotNull] BcfRelation[] relationsInternal)
        {
            var relationRegister = new RelationRegister();

            // The short loop index is passed as the relation's index, matching its position in the
            // array.
            for (short i = 0; i < setup.Relations.Count; i++)
            {
                var relationSetup = setup.Relations[i];
                relationsInternal[i] = relationSetup.CreateRelation(dataSet, i, relationRegister);
            }
            // Applied only after all relations exist, so each table receives its complete lists in
            // one call.
            relationRegister.ApplyLists();

            // create key setter
            foreach (var relation in relationsInternal)
            {
                // A column that is a key in several relations gets CreateRelationKeySetter once
                // for each of them.
                foreach (var column in relation.ParentKeyColumns)
                {
                    column.CreateRelationKeySetter();
                }
                foreach (var column in relation.ChildKeyColumns)
                {
                    column.CreateRelationKeySetter();
                }
            }
        }
        [NotNull]
        internal static BcfRelationCollection CopyRelations([NotNull] BcfDataSet dataSet, [NotNull] BcfDataSet original)
        {
            // With no relations, the copy also returns Empty and leaves table relation lists
            // untouched.
            if (original.Relations.Count == 0)
                return BcfRelationCollection.Empty;

            var relationsInternal = new BcfRelation[original.Relations.Count];
            InitRelations(dataSet, original, relationsInternal);
            return new BcfRelationCollection(relationsInternal);
        }

        private static void InitRelations(BcfDataSet dataSet, BcfDataSet original, BcfRelation[] relationsInternal)
        {
            for (short i = 0; i < original.Relations.Count; i++)
            {
                var relation = original.Relations[i];
                relationsInternal[i] = new BcfRelation<object>(dataSet, relation);
            }

            foreach (var table in dataSet.Tables)
            {
                // Tables are matched to the original by Index, and relations by r.Index, so both
                // must equal positions in the original's collections.
                var originalTable = original.Tables[table.Index];
                // A table with no relations on one side gets no new collection for that side.
                if (originalTable.ToChildRelations.Any())
                    table.SetToChildRelations(new BcfRelationCollection(originalTable.ToChildRelations.Select(r => relationsInternal[r.Index]).ToArray()));
                if (originalTable.ToParentRelations.Any())
                    table.SetToParentRelations(new BcfRelationCollection(originalTable.ToParentRelations.Select(r => relationsInternal[r.Index]).ToArray()));
            }

            // create key setter
            foreach (var relation in relationsInternal)
            {
                foreach (var column in relation.ParentKeyColumns)
                {
                    column.CreateRelationKeySetter();
                }
                foreach (var column in relation.ChildKeyColumns)
                {
                    column.CreateRelationKeySetter();
                }
            }
        }
    }

    internal class RelationRegister
    {
        /// <summary>
        /// Keyed by table reference identity; each list keeps relations in registration order.
        /// </summary>
        private readonly Dictionary<BcfTable, LinkedList<BcfRelation>> _parentTables = new Dictionary<BcfTable, LinkedList<BcfRelation>>(ReferenceComparer<BcfTable>.Default);
        private readonly Dictionary<BcfTable, LinkedList<BcfRelation>> _childTables = new Dictionary<BcfTable, LinkedList<BcfRelation>>(ReferenceComparer<BcfTable>.Default);

        /// <summary>
        /// Returns the zero-based position of the relation in the table's parent list. For example,
        /// the third relation registered with the same parent table returns 2.
        /// </summary>
        public short AddParent(BcfTable table, BcfRelation relation)
        {
            LinkedList<BcfRelation> relationList;
            if (!_parentTables.TryGetValue(table, out relationList))
            {
                relationList = new LinkedList<BcfRelation>();
                _parentTables.Add(table, relationList);
            }
            relationList.AddLast(relation);
            return (short)(relationList.Count - 1);
        }

        /// <summary>
        /// Works like AddParent, but on the table's child list.
        /// </summary>
        public short AddChild(BcfTable table, BcfRelation relation)
        {
            LinkedList<BcfRelation> relationList;
            if (!_childTables.TryGetValue(table, out relationList))
            {
                relationList = new LinkedList<BcfRelation>();
                _childTables.Add(table, relationList);
            }
            relationList.AddLast(relation);
            return (short)(relationList.Count - 1);
        }

        /// <summary>
        /// Tables registered as child receive their list as to-parent relations, and tables
        /// registered as parent receive theirs as to-child relations.
        /// </summary>
        public void ApplyLists()
        {
            foreach (var pair in _childTables)
            {
                pair.Key.SetToParentRelations(new BcfRelationCollection(pair.Value.ToArray()));
            }
            foreach (var pair in _parentTables)
            {
                pair.Key.SetToChildRelations(new BcfRelationCollection(pair.Value.ToArray()));
            }
        }
    }
}
