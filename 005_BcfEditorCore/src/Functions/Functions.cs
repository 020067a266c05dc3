/*
 * Defines computed column functions for the project model; each reads inputs from properties
 * marked with the framework's attributes and produces its value in Compute. The functions test
 * whether an id array is empty, and resolve a relative assembly path against the project file.
 * They also pick an element from parallel arrays by a matching key, build a model structure from
 * the owning data set, and compile a type name with an optional base-type check. Most return null,
 * false or default when a needed input is missing instead of throwing.
 */
using System;
using System.IO;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;
using JetBrains.Annotations;
using Mono.Cecil;

namespace BcfEditor.Core.Functions {

    /// <summary>
    /// Returns true if the array is non-empty. False otherwise.
    /// </summary>
    [UsedImplicitly]
    internal sealed class AnyFunction : BcfFunctionBase<bool> {

        #region IBcfComputedColumnProvider Members

        /// <summary>
        /// Returns true if the array is non-empty. False otherwise.
        /// </summary>
        public override bool Compute() {
            // A null array counts as empty, so null and zero length both give false.
            if (Elements == null) {
                return false;
            }
            return Elements.Length != 0;
        }

        #endregion

        [BcfMandatory, UsedImplicitly]
        public Guid[] Elements {
            get;
            set;
        }
    }

    [UsedImplicitly]
    public class AbsolutePathFunction : BcfFunctionBase<string> {
        public override string Compute() {
            // Empty paths, a missing project file and rooted paths are returned unchanged; only a
            // relative path with a known project file goes to MakeAbsolutePath.
            if (string.IsNullOrEmpty(AssemblyFilePath)) {
                return AssemblyFilePath;
            }
            if (string.IsNullOrEmpty(ProjectFileFullName)) {
                return AssemblyFilePath;
            }
            if (Path.IsPathRooted(AssemblyFilePath)) {
                return AssemblyFilePath;
            }

            var projectUri = new Uri(ProjectFileFullName);
            var fileUri = new Uri(projectUri, AssemblyFilePath);

            // >>> the above is just to check for example for dots in the path since as opposed to Uri result "Path.Combine" would let them be, we are not
            // using it
            var plainResult = ProjectDataSet.MakeAbsolutePath(AssemblyFilePath, ProjectFileFullName);
            return plainResult;
        }

        [BcfMandatory, UsedImplicitly]
        public string AssemblyFilePath{
            get; set;
        }

        [BcfProperty, UsedImplicitly]
        public string ProjectFileFullName {
            get; set;
        }
    }


    [UsedImplicitly]
    internal sealed class ElementXFunction<TElement, TSelector> : BcfFunctionBase<TElement> {
        #region IBcfComputedColumnProvider Members

        public override TElement Compute() {
            if (Elements == null || Choice == null) {
                return default(TElement);
            }
            // Choice and Elements are read as parallel arrays: the first index where Choice equals
            // Selector picks the element at the same index. Example: Choice {a, b, c} with
            // Selector b gives index 1 and returns Elements[1]; a Selector absent from Choice
            // gives default.
            var index = Array.IndexOf(Choice, Selector);
            if (index < 0) {
                return default(TElement);
            }
            return Elements[index];
        }
        #endregion

        [BcfMandatory, UsedImplicitly]
        public TElement[] Elements {
            get;
            set;
        }
        [BcfMandatory, UsedImplicitly]
        public TSelector[] Choice {
            get;
            set;
        }
        [BcfMandatory, UsedImplicitly]
        public TSelector Selector {
            get;
            set;
        }
    }

    [UsedImplicitly]
    internal class ModelAssemblyLocalPathFunction : BcfFunctionBase<string> {




        [BcfMandatory, UsedImplicitly]
        public String[] FileNames {
            get;
            set;
        }

        [BcfMandatory, UsedImplicitly]
        public Int32[] Positions {
            get; set;
        }


        [BcfMandatory, UsedImplicitly]
        public Int32 Position {
            get; set;
        }

        #region //methods region /////////////////////////////////////////////

        public override string Compute() {
            if (FileNames == null || Positions == null) {
                return null;
            }
            // Positions and FileNames are read as parallel arrays. Example: Positions {3, 7} with
            // Position 7 gives index 1 and returns FileNames[1]; no match gives null.
            var foundAt = Array.IndexOf(Positions, Position);
            if (foundAt >= 0) {
                return FileNames[foundAt];
            }
            return null;
        }
        #endregion methods ///////////////////////////////////////////////
    }

    [UsedImplicitly]
    public class ModelStructureFunction : BcfFunctionBase<ModelStructure> {
        public override ModelStructure Compute() {
            // Wraps the whole data set that owns this function's column table; the cast requires
            // that data set to be a ProjectDataSet.
            return new ModelStructure((ProjectDataSet)Column.Table.DataSet);
        }

        [BcfMandatory, UsedImplicitly]
        public AccessPathParserResult[] AccessPathParserResults {
            get; set;
        }
    }


    [UsedImplicitly]
    internal sealed class TypeCompilerResultFunction : BcfFunctionBase<CompiledType> {

        public override CompiledType Compute() {
            if (Context == null) {
                return null;
            }
            if (string.IsNullOrWhiteSpace(TypeName)) {
                return null;
            }
            // The main type honours AllowEmptyTypeArgument, while the base type is always compiled
            // with empty type arguments allowed.
            CompiledType compiledType = Context.Compile(TypeName, AllowEmptyTypeArgument);
            CompiledType basesOn = null;
            if (!string.IsNullOrEmpty(BasesOn)) {
                basesOn = Context.Compile(BasesOn, true);
            }
            // The base check runs only if the main name compiled to a type; otherwise its own
            // compile result and errors are returned as is. Example: TypeName System.String with
            // BasesOn System.IO.Stream fails CanAssignTo and yields the type mismatch error. A
            // BasesOn that does not compile to a type yields the base-not-found error.
            if (compiledType.IsType() && basesOn != null) {
                if (basesOn.IsType()) {
                    if (!compiledType.CanAssignTo(basesOn, false, false)) {
                        return new CompiledType(null, new[] {
                                                                string.Format("type mismatch: '{0}' is not '{1}'", TypeName, BasesOn)
                                                            },
                                                Context);
                    }
                } else {
                    return new CompiledType(null, new[] {
                                                            string.Format("base type '{0}' not found", BasesOn)
                                                        }, Context);
                }
            }
            return compiledType;
        }

        [BcfMandatory, UsedImplicitly]
        public CompilerContext Context {
            get;
            set;
        }
        [BcfMandatory, UsedImplicitly]
        public String TypeName {
            get;
            set;
        }
        [BcfProperty, UsedImplicitly]
        public String BasesOn {
            get;
            set;
        }
        [BcfProperty, UsedImplicitly]
        public bool AllowEmptyTypeArgument {
            get;
            set;
        }
    }
}
