/*
 * Checks tuple parameters: entries sharing a non-empty access path must all give the same
 * relation-step prefix. Any mismatch produces one fault message that marks those parameters'
 * AccessPath cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using BcfEditor.Core.Models;
using JetBrains.Annotations;

namespace BcfEditor.Core;

public static class ParameterTupelVUtil {

    [CanBeNull]
    public static ProjectFaultMessage? CheckTupelAccessPath(IEnumerable<(Guid ParameterId, String ParameterName, String? AccessPath)> info) {
        var groups = info.Where(i=>!string.IsNullOrEmpty(i.AccessPath)).GroupBy(i => i.AccessPath);
        var pids = new List<Guid>();
        foreach(var parameterGroup in groups) {
            // Keys are each ParameterName's prefix, so "A.B.x" and "A.C.y" give two keys and every
            // ID in that group is flagged.
            var stepStrings = parameterGroup.GroupBy(p => GetRelationStepsString(p.ParameterName));
            if(stepStrings.Count() != 1) {
                pids.AddRange(parameterGroup.Select(p=>p.ParameterId));
            }
        }
        if(pids.Count > 0) {
            return new ProjectFaultMessage(cell => cell.Column.Name == "AccessPath" && pids.Contains(((IParameterRow) cell.OwningRow).ParameterId), true, false, false, "Parameters in a tuple require same relation steps.");
        }
        return null;
    }

    /// <summary>
    /// Returns everything before the last dot, or empty for null or dot-free input; "A.B.C" gives
    /// "A.B".
    /// </summary>
    private static String GetRelationStepsString(String? accessPath) {
        if(accessPath == null) { return String.Empty; }
        var end = accessPath.LastIndexOf(".");
        if(end == -1) { return String.Empty; }
        return accessPath.Substring(0, end);
    }
}
