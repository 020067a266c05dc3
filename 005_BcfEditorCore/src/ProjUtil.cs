/*
 * Reads an MSBuild project document in the namespace the caller passes and extracts its assembly
 * and project references, its assembly name and its output directories. Paths taken from the file
 * are made absolute against the project file through MakeAbsolutePath. The methods share no state
 * and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using JetBrains.Annotations;

namespace BcfEditor.Core {
    public static class ProjUtil {
        /// <summary>
        /// Library references come first, then project references, in one list; the list is empty
        /// when no Project element has DefaultTargets build.
        /// </summary>
        public static IEnumerable<IProjectReferenceItem> GetProjReferences([NotNull] XDocument projXml, XNamespace ns, string ancorFile) {
            var projectReferenceItems = projXml
                .Descendants(ns + "Project").Where(
                    t => t.Attribute("DefaultTargets") != null &&
                         t.Attribute("DefaultTargets").Value.ToLowerInvariant() == "build")
                .Elements(ns + "ItemGroup").Elements(ns + "Reference")
                .Where(e => e.Attributes().Any(a => a.Name == "Include"));

            var libs = projectReferenceItems
                .Select(n => {
                    XElement hintPath = n.Element(ns + "HintPath");
                    string absHintPath = null;
                    if (hintPath != null) {
                        absHintPath = MakeAbsolutePath(hintPath.Value, ancorFile);
                    }
                    return new LibRef(new System.Reflection.AssemblyName(n.Attribute("Include").Value).Name, absHintPath);
                })
                .Cast<IProjectReferenceItem>().ToList();

            var projs = projXml.Descendants(ns + "Project").Where(
                t => t.Attribute("DefaultTargets") != null &&
                     t.Attribute("DefaultTargets").Value.ToLowerInvariant() == "build")
                .Elements(ns + "ItemGroup").Elements(ns + "ProjectReference")
                .Where(e => e.Attributes().Any(a => a.Name == "Include"))
                .Select(e => e.Attribute("Include").Value);

            // Only .csproj and .vbproj paths, compared case-insensitively, become ProjectRef
            // items.
            foreach (var projPath in projs.Where(r => IsSourceProj(r))) {
                var absProjPath = MakeAbsolutePath(projPath, ancorFile);
                if (!string.IsNullOrEmpty(absProjPath)) {
                    libs.Add(new ProjectRef(absProjPath));
                }
            }

            return libs;
        }

        private static bool IsSourceProj(string r) {
            var lower = r.ToLowerInvariant();
            return lower.EndsWith(".csproj") || lower.EndsWith(".vbproj");
        }

        [CanBeNull]
        public static string GetProjectAssemblyShortName([NotNull] XDocument projXml, XNamespace ns) {
            // The first PropertyGroup that holds ProjectGuid, AssemblyName and OutputType together
            // wins; the result is null when none does.
            var references = projXml.Descendants(ns + "Project").Where(
                t => t.Attribute("DefaultTargets") != null && 
                     t.Attribute("DefaultTargets").Value.ToLowerInvariant() == "build")
                .Elements(ns + "PropertyGroup")
                .Where(r => r.Element(ns + "ProjectGuid") != null &&
                            r.Element(ns + "AssemblyName") != null && r.Element(ns + "OutputType") != null);
            var firstOrDefault = references
                .Select(n => n.Element(ns + "AssemblyName").Value.ToString())
                .FirstOrDefault();
            return firstOrDefault;
        }

        [NotNull]
        public static DirectoryInfo[] GetOutputDirs([NotNull] XDocument projXml, XNamespace ns, string ancorFile) {
            // This filters on ToolsVersion rather than DefaultTargets and keeps every OutputPath,
            // so Debug and Release give one directory each; the array may be empty.
            var references = projXml.Descendants(ns + "Project").Where(t => t.Attribute("ToolsVersion") != null)
                .Elements(ns + "PropertyGroup")
                .Elements(ns + "OutputPath");
            var path = references
                          .Select(n => new DirectoryInfo(MakeAbsolutePath(n.Value.ToString(), ancorFile)))
                          .ToArray();

            return path;
        }

        public static string MakeAbsolutePath([NotNull] string rel, string anchorFile) {
            if (rel == null) throw new ArgumentNullException("rel");
            if (Path.IsPathRooted(rel)) {
                return rel;
            }
            var baseUri = new Uri(anchorFile);
            // Resolving against the anchor file's URI drops its file name: anchor
            // C:\src\App\App.csproj with ..\Lib\Lib.csproj gives C:\src\Lib\Lib.csproj. Rooted
            // inputs skip this step and come back unnormalised, and a relative anchor makes the
            // Uri constructor throw.
            var absoluteUri = new Uri(baseUri, rel);
            return Path.GetFullPath(absoluteUri.LocalPath);
        }
    }
}
