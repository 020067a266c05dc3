/*
 * Builds, without throwing, the exceptions this view layer reports when it is locked or is asked
 * about a column or relation it does not cover; callers throw the returned object.
 */
using System;
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Windows.Internal
{
    internal static class ExceptionBuilder
    {
		/// <summary>
		/// Used for operations that are refused while the instance is locked; the message carries
		/// no further detail.
		/// </summary>
		public static InvalidOperationException InstanceIsLocked()
		{
			return new InvalidOperationException("instance is locked");
		}

        public static ArgumentException ColumnNotInTable(BcfColumn column)
        {
            return new ArgumentException("Specified column is not in table.", "column");
        }
        /// <summary>
        /// Each string overload and its object overload produce the same message text and differ
        /// only in the parameter name reported by the ArgumentException.
        /// </summary>
        public static ArgumentException ColumnNotReflected(string columnName)
        {
            return new ArgumentException(string.Format("Specified column '{0}' is not reflected in this view (check COLUMNS-VIEW-MANAGE in BCF Editor).", columnName), "columnName");
        }
        public static ArgumentException ColumnNotReflected(BcfColumn column)
        {
            return new ArgumentException(string.Format("Specified column '{0}' is not reflected in this view (check COLUMNS-VIEW-MANAGE in BCF Editor).", column.Name), "column");
        }

        public static ArgumentException ParentRelationNotReflected(string parentRelationName)
        {
            return new ArgumentException(string.Format("Specified parent relation '{0}' is not reflected in this view (check RELATION-VIEWMANAGER-MANAGE in BCF Editor).", parentRelationName), "parentRelationName");
        }
        public static ArgumentException ParentRelationNotReflected(BcfRelation parentRelation)
        {
            return new ArgumentException(string.Format("Specified parent relation '{0}' is not reflected in this view (check RELATION-VIEWMANAGER-MANAGE in BCF Editor).", parentRelation.Name), "parentRelation");
        }

        public static ArgumentException ChildRelationNotReflected(string childRelationName)
        {
            return new ArgumentException(string.Format("Specified child relation '{0}' is not reflected in this view (check RELATION-VIEWMANAGER-MANAGE in BCF Editor).", childRelationName), "childRelationName");
        }
        public static ArgumentException ChildRelationNotReflected(BcfRelation childRelation)
        {
            return new ArgumentException(string.Format("Specified child relation '{0}' is not reflected in this view (check RELATION-VIEWMANAGER-MANAGE in BCF Editor).", childRelation.Name), "childRelation");
        }
    }
}
