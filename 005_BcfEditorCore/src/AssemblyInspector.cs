/*
 * Runs a separate type-loader executable over a list of assembly files, waits for it to exit, and
 * reads back the types it wrote to a temporary file as a TypeLoaderOutput. LoadFile builds the
 * command line, starts the process and polls it with a two-minute limit. It then hands the temp
 * file to LoadTypeLoaderOutput, which deserializes it, deletes it and relinks type references by
 * id. Every failure path returns a TypeLoaderOutput holding only the default types plus an error
 * text instead of throwing. StartLoadingTypes and EndLoadingTypes bracket each load with a shared
 * Guid so a client can pair them.
 */
using BcfEditor.Core.Reflector;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace BcfEditor.Core
{
	/// <summary>
	/// This class loads the parameter and function types that can be used in the project.
	/// Types are loaded from assemblies (dll:s and exe:s) in a separate process.
	///
	/// Read more about assemblies here: http://msdn.microsoft.com/en-us/library/ms256272.aspx
	/// and about reflection here: http://msdn.microsoft.com/en-us/library/ms173183.aspx
	/// </summary>
	public static class AssemblyInspector
	{
		/// <summary>
		/// Informs the client that the loop is started.
		/// The parameter is a unique ID that also is sent to the corresponding EndLoadingTypes event.
		/// </summary>
		public static event EventHandler<Guid> StartLoadingTypes;
		static void OnStartLoadingTypes(Guid e)
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// instance, so an unsubscribe on another thread between them cannot lead to a null
			// call. The sender is null because the event is static.
			EventHandler<Guid> handler = StartLoadingTypes;
			if (handler != null)
				handler(null, e);
		}

		/// <summary>
		/// Informs the client that the loop has ended.
		/// The parameter is the same unique ID that is sent to the corresponding StartLoadingTypes event.
		/// </summary>
		public static event EventHandler<Guid> EndLoadingTypes;
		static void OnEndLoadingTypes(Guid e)
		{
			// Same local-copy pattern as OnStartLoadingTypes; the Guid lets subscribers match this
			// end to its start.
			EventHandler<Guid> handler = EndLoadingTypes;
			if (handler != null)
				handler(null, e);
		}

		/// <summary>
		/// Load types from the assemblies into a TypeLoaderOutput instance.
		/// </summary>
		/// <param name="fileFullNames">This array of full file names is sent to the other process, responsible for loading the types.</param>
		public static TypeLoaderOutput LoadFile(string[] fileFullNames)
		{
			if (fileFullNames == null)
				throw new ArgumentNullException("fileFullNames");

			// An empty list skips both the loader process and the temp file and returns only the
			// default types with no load errors.
			if (fileFullNames.Length == 0)
				return new TypeLoaderOutput(DefaultTypes(), new AssemblyLoadErrors[0], null);

			// Get full file name of the other process which is responsible for loading the types
			string sourceApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BcfEditor.TypeLoader.exe");

			// Create process info
			ProcessStartInfo psi = new ProcessStartInfo(sourceApp);

			// Create a temp file used by the other process
			string tempFile = Path.GetTempFileName();

			// First argument is the temp file, then the filenames, each with quotation marks,
			// so that a path with a space reaches the loader as one argument.
			psi.Arguments = string.Join(" ", (new string[] { tempFile }).Union(fileFullNames).Select(f => "\"" + f + "\""));

			// No reason to create a standard window
			psi.UseShellExecute = false;
			psi.CreateNoWindow = true;

			// Inform client that we start waiting for type loading
			Guid guid = Guid.NewGuid();
			// The start event fires before the try, and the finally below raises the end event
			// with the same Guid on every return path, including a failed start or an unreadable
			// result.
			OnStartLoadingTypes(guid);

			try
			{
				Process process;
				try
				{
					// Start application
					process = Process.Start(psi);
				}
				catch (Exception ex)
				{
					// A start failure, such as the executable missing from the application base
					// directory, comes back as an error output rather than an exception, and the
					// end event still fires.
					return TypeLoaderErrorOutput("Failed to start type loader from " + psi.FileName, ex);
				}

				// Should never fail, but...
				if (process == null)
					return TypeLoaderErrorOutput("Failed to start type loader", null);

				// Wait for the process to exit
				while (!process.HasExited)
				{
					// Read the time to kill the child process
					if ((DateTime.Now - process.StartTime).TotalSeconds > 120)
					{
						// Try to kill it, can only happen if the proces is hanging.                
						try
						{
							// Once the process has run more than 120 seconds since its StartTime,
							// Kill is tried on every pass, and polling every 500 ms continues
							// until HasExited is true. The two swallowed exceptions cover a
							// process that exited in the meantime and one that could not be
							// terminated.
							process.Kill();
						}
						catch (System.InvalidOperationException) { }
						catch (System.ComponentModel.Win32Exception) { }
					}

					// Half a second should be enough ...
					Thread.Sleep(500);
				}

				process.Dispose();

				// Return value is in the temp file we created
				return LoadTypeLoaderOutput(tempFile);
			}
			finally
			{
				// Remove the temp file if it is still there
				try { File.Delete(tempFile); }
				catch { }

				// Inform client that waiting has ended
				OnEndLoadingTypes(guid);
			}
		}

		/// <summary>
		/// Loads the type loader output from the temp file.
		/// </summary>
		/// <param name="returnFile">Full file name of temporary file with type data serialized.</param>
		public static TypeLoaderOutput LoadTypeLoaderOutput(string returnFile)
		{
			// The loader process and this method both depend on the DataContract shape of
			// TypeLoaderOutput, so the two sides must agree on it.
			DataContractSerializer ser = new DataContractSerializer(typeof(TypeLoaderOutput));

			FileStream fileReader;
			try
			{
				// An open failure returns an error output that carries the exception message.
				fileReader = File.OpenRead(returnFile);
			}
			catch (Exception ex)
			{
				return TypeLoaderErrorOutput("Failed to open type loader return file", ex);
			}

			TypeLoaderOutput result;
			try
			{
				result = (TypeLoaderOutput)ser.ReadObject(fileReader);
				// The stream is closed in both the try and the catch so the file is released
				// before the finally deletes it.
				fileReader.Close();
			}
			catch
			{
				fileReader.Close();

				// Failed to parse return file as TypeLoaderOutput. Read it as a string and return it.
				try
				{
					// Content that does not parse as a TypeLoaderOutput, for example plain text,
					// is passed on wrapped in braces. File.ReadAllText runs before the finally
					// deletes the file, because a return expression is evaluated before finally
					// blocks run.
					return TypeLoaderErrorOutput("{" + File.ReadAllText(returnFile) + "}", null);
				}
				catch (Exception ex)
				{
					return TypeLoaderErrorOutput("Failed to read type loaders error file", ex);
				}
			}
			finally
			{
				// Delete the file
				try
				{
					// The file is deleted whether parsing succeeded or not, and a failed delete is
					// ignored.
					File.Delete(returnFile);
				}
				catch { }
			}

			// Create a register to map id:s to RegisteredType instances
			Dictionary<Guid, RegisteredType> register = result.Types.ToDictionary(t => t.Id);

			// Use the register to update references
			foreach (RegisteredType type in result.Types)
				type.InitRefs(register);

			// References between types travel as Guid ids (see TypeData and PropertyData), so the
			// Id-keyed dictionary lets InitRefs turn them back into object references before
			// returning. ToDictionary throws on a duplicate Id.
			return result;
		}

		/// <summary>
		/// Returns a typeloader output which has an error message in the XmlLoadException property, which is loaded as a text file.
		/// </summary>
		internal static TypeLoaderOutput TypeLoaderErrorOutput(string msg, Exception ex)
		{
			// When an exception is given, its message is appended on its own line. The output
			// still carries the default types so the editor has something to list.
			if (ex != null)
				msg = msg + Environment.NewLine + ex.Message;

			return new TypeLoaderOutput(DefaultTypes(), new AssemblyLoadErrors[0], null) { XmlLoadException = msg };
		}

		/// <summary>
		/// This is used in order to return the most important default types, to list them immiediately
		/// when application is loaded.
		/// </summary>
		static RegisteredType[] DefaultTypes()
		{
			// Fills a fresh TypeRegister from every exported type of the assembly that defines
			// string and returns whatever ended up in its dictionary. This is the type list for an
			// empty file list and for every error output.
			TypeRegister register = new TypeRegister();
			foreach (Type type in typeof(string).Assembly.ExportedTypes)
				register.GetRegisteredType(type);

			return register.Dictionary.Values.ToArray();
		}
	}
}
