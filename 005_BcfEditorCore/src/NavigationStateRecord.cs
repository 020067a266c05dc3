/*
 * Bundles a view-state dictionary, an array of navigation snapshots and a bit array into one undo
 * record. The first two are serialized through their private readonly fields and exposed
 * read-only. The bit array is a settable property.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BcfEditor.Core;

[DataContract(Name = "NSR", Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo")]
public class NavigationStateRecord {
    [DataMember(Name="VSR")]
    private readonly Dictionary<string, string> _viewState;
    [DataMember(Name = "NVV")]
    private readonly NavigationState[] _navigationStates;

    /// <summary>
    /// Keeps the given references as they are, so a caller that later changes the dictionary or
    /// arrays changes the record too.
    /// </summary>
    public NavigationStateRecord(Dictionary<string, string> viewState, NavigationState[] navigationStates, BitArray propForms) {
        _viewState = viewState;
        _navigationStates = navigationStates;
        PropForms = propForms;
    }

    public Dictionary<string, string> ViewState => _viewState;
    public NavigationState[] NavigationStates => _navigationStates;
    [DataMember(Name = "NPF")]
    public BitArray PropForms { get; set; }
}
