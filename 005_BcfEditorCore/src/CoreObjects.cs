/*
 * Supplies two small hooks into the business model framework. The first is a default value source
 * that gives a column a new, empty two-level assembly cache keyed by strings. The second is a
 * transaction builder for user-code transactions that carries a display name and turns key
 * constraint enforcement off.
 */
using System;
using System.Collections.Generic;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;
using JetBrains.Annotations;
using Mono.Cecil;

namespace BcfEditor.Core {

    [UsedImplicitly]
    public class SharedAssemblyCacheInit : BcfColumnDefaultValueSourceBase<object> {
        #region IBcfColumnDefaultValueSource Members

        /// <summary>
        /// Each call builds a new, empty dictionary; the outer and inner keys are strings and the
        /// values are Cecil assembly definitions.
        /// </summary>
        protected override object GetDefaultValue() {
            return new Dictionary<string, Dictionary<string, AssemblyDefinition>>();
        }
        #endregion
    }

    [UsedImplicitly]
    public class EditorTransactionBuilder : BcfTransactionBuilder {

        public EditorTransactionBuilder(string name)
            : base(BcfTransactionCreationReason.UserCode) {
            nameField = name;
            EnforceKeyConstraints = false;
        }

        #region //members region ///////////////////////////////////////////

        /// <summary>
        /// Set once in the constructor and exposed read-only through Name.
        /// </summary>
        private readonly string nameField;
        #endregion members ///////////////////////////////////////////////

        #region //properties region ///////////////////////////////////////////

        public String Name {
            get {
                return nameField;
            }
        }
        #endregion properties ///////////////////////////////////////////////
    }
}
