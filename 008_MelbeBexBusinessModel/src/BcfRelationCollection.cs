/*
 * Holds a fixed array of relations and finds them by name through a name-to-position dictionary
 * built once in the constructor. The string indexer throws when no relation matches, while
 * TryGetRelation and Contains report a miss, treating a null name as a miss.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using MelbeBex.BusinessModel.Internals;

using JetBrains.Annotations;

#endregion

namespace MelbeBex.BusinessModel {

  [DebuggerDisplay ("Count = {Count}")]
  public sealed class BcfRelationCollection : BcfReadOnlyArrayList<BcfRelation> {

    internal static readonly BcfRelationCollection Empty = new BcfRelationCollection ( BcfArrayHelper.Empty <BcfRelation> ());


    private readonly Dictionary <string, int> _nameDictionary;

    internal BcfRelationCollection ( BcfRelation[] array ) : base (array) {
      // ToDictionary throws if two relations share a name or a name is null, so names must be
      // unique and non-null.
      _nameDictionary = this.Select ( ( r, i ) => new { r.Name, Index = i }).ToDictionary (  e => e.Name, e => e.Index );
    }

    [NotNull] 
    public BcfRelation this [ [NotNull] string relationName ] {
      [DebuggerStepThrough]
      get {
        if ( relationName == null )
          throw new ArgumentNullException ( nameof ( relationName ));

        BcfRelation r;
        if ( TryGetRelation ( relationName, out r ) == false )
          throw new ArgumentException ( Sr.RelationNameNotFound ( relationName ));

        return r;
      }
    }

    [ContractAnnotation ("relationName:null => false,relation:null;false <= relation:null;true <= relation:notnull", true )]
    [DebuggerStepThrough]
    public bool TryGetRelation ( string relationName, out BcfRelation relation ) {
      int i;
      if ( relationName != null && _nameDictionary.TryGetValue ( relationName, out i )) {
        // The stored value is the relation's position in the array, so the integer indexer returns
        // the relation the name was registered with.
        relation = this [ i ];
        return true;
      }

      relation = null;
      return false;
    }

    [ContractAnnotation ("null=>null; notnull=>canbenull")]
    public BcfRelation TryGetRelation ( string relationName ) {
      BcfRelation r;
      // Returns null both for a null name and for an unknown one.
      return TryGetRelation ( relationName, out r ) == false 
        ? null
        : r;
    }

    [ContractAnnotation ("null=>false")]
    [DebuggerStepThrough]
    public bool Contains ( string relationName ) {
      return relationName != null && _nameDictionary.ContainsKey ( relationName );
    }
  }

}
