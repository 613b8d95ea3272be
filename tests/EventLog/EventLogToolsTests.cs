/*
 * Checks two event-log programs by loading their assemblies and invoking their entry points in
 * this process, so their exit codes can be asserted directly. Each test gets its own folder-backed
 * store, named through MONO_EVENTLOG_TYPE in the constructor. Dispose puts the earlier value of
 * that variable back and deletes the folder. Setup must end with 0, a second uninstall with 1, and
 * setup against a store that is a plain file with -1.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Connections.Tests.EventLog
{
	// Runs the programs' own Main against Mono's local event-log store in a temporary folder.
	[Collection("process environment")]
	public class EventLogToolsTests : IDisposable
	{
		private readonly string store = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Read before the constructor overwrites the variable; it is null when the variable was
		/// unset, and setting null in Dispose then removes the variable again.
		/// </summary>
		private readonly string previous = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");

		public EventLogToolsTests()
		{
			Directory.CreateDirectory(store);
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + store);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", previous);
			Directory.Delete(store, true);
		}

		/// <summary>
		/// The assembly is loaded by name, so it must be resolvable from the test's load context;
		/// Main gets an empty argument array, and the cast to int assumes Main returns int.
		/// </summary>
		private static int Run(string assemblyName)
		{
			MethodInfo main = Assembly.Load(assemblyName).EntryPoint;
			return (int)main.Invoke(null, new object[] { new string[0] });
		}

		[Fact]
		public void SetupRegistersTheSourceInItsLog()
		{
			Assert.Equal(0, Run("LpuEventLogSetup"));
			Assert.True(System.Diagnostics.EventLog.Exists("Evritra-Evritra Patch Utility/Admin"));
			// The test expects the local store to keep the log name's parts and then the source as
			// nested folders under the store.
			Assert.True(Directory.Exists(Path.Combine(store, "Evritra-Evritra Patch Utility", "Admin", "Evritra Patch Utility")));
		}

		[Fact]
		public void UninstallRemovesTheLogThenReportsNothingLeft()
		{
			Assert.Equal(0, Run("LpuEventLogSetup"));
			Assert.Equal(0, Run("LpuEventLogUninstall"));
			Assert.False(System.Diagnostics.EventLog.Exists("Evritra-Evritra Patch Utility/Admin"));
			// With the log already removed, a second uninstall is expected to report 1, not 0.
			Assert.Equal(1, Run("LpuEventLogUninstall"));
		}

		[Fact]
		public void SetupEndsWithMinusOneWhereTheStoreCannotBeWritten()
		{
			// A regular file where the store folder should be makes the store unwritable; Dispose
			// still removes it, because it lies inside the store folder.
			string file = Path.Combine(store, "not-a-folder");
			File.WriteAllText(file, "");
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + file);
			Assert.Equal(-1, Run("LpuEventLogSetup"));
		}
	}
}
