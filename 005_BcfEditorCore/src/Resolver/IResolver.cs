/*
 * Declares how assembly files are located for a configured target framework. Callers resolve
 * either a bare short name or a Cecil AssemblyNameReference to a FileInfo and get null when
 * nothing is found. They can also list absent framework directories and load a default assembly
 * set.
 */
using JetBrains.Annotations;
using Mono.Cecil;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Versioning;

namespace BcfEditor.Core.Resolver
{
  /// <summary>
  /// Both Resolve overloads share the null-on-failure contract. The JetBrains NotNull and CanBeNull
  /// attributes state it for static analysis only and add no runtime check.
  /// </summary>
  internal interface IResolver
  {
    /// <summary>
    /// The currently configured framework name instance
    /// </summary>
    FrameworkName FrameworkName
    {
      get;
    }

    /// <summary>
    /// Resolves the assembly.
    /// </summary>
    /// <param name="assemblyShortName">Short name (without extension and version, just a-simple-name), not null</param>
    /// <returns>File instance, null if unable to resolve.</returns>
    [CanBeNull]
    FileInfo Resolve([NotNull] string assemblyShortName);

    /// <summary>
    /// Resolves the assembly by name.
    /// </summary>
    /// <param name="assemblyName">Assembly for resolving, not null</param>
    /// <returns>File instance, null if unable to resolve.</returns>
    [CanBeNull]
    FileInfo Resolve([NotNull] AssemblyNameReference assemblyName);

    /// <summary>
    /// Gets an IEnumerable of missing directories
    /// </summary>
    IEnumerable<DirectoryInfo> MissingFrameworkDirectories
    {
      get;
    }

    /// <summary>
    /// Load the default assemblies
    /// </summary>
    IEnumerable<FileInfo> LoadDefaults();
  }
}
