/*
 * Builds a workspace from a fixed setup and reports its problems as text, or the exception text if
 * construction throws.
 */
using System;
using System.Linq;
using BcfEditor.Core.Types;

namespace BcfEditor.Core {
    static public class MsBuildCheck {
        public static string Check() {
            var setup = Util.WorkspaceSetup(null, false, true, null, false, true, null, false, true, null);
            try {
                var ws = new BcfWorkspace(setup);
                var diagnostics = ws.Diagnostics;
                // Null means success: there are no errors and no diagnostics.
                if(diagnostics.Count == 0 && ws.Errors.Count == 0) return null;
                // Errors come first, then diagnostic messages, one per line.
                return string.Join(Environment.NewLine, ws.Errors.Concat(diagnostics.Select(d => d.GetMessage())));
            } catch(Exception ex) {
                return ex.ToString();
            }
        }


    }
}
