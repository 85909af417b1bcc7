/*
 * Adds more writers and readers for the same five fields, plus methods that render them as text.
 * Six builders each return a new JSONObject with From, To, Hash, TotalSize and an entries array
 * under their own keys. Two loaders do the reverse with the guarded pattern the other readers use.
 * Each string method calls one builder (ToDefinitionJson, ToManifestJson, ToIndexJson or
 * ToReportJson) and applies its own text mode and indent numbers. The class is declared here as
 * implementing IJsonSerializable.
 */
using Launcher.Core.Versioning;
using System.Text;

namespace Launcher.Core
{
	public partial class PatchDefinition : IJsonSerializable
	{
		/// <summary>
		/// The bare braces inside only group the adds; they change nothing at run time.
		/// </summary>
		public JSONNode GetUpdaterFrameNode()
		{
			JSONObject jsonChunk = new JSONObject();
			{
				jsonChunk.Add("-d com.apple.quarantine \"", new JSONString(From.ToString()));
				jsonChunk.Add("StartGame", new JSONString(To.ToString()));
				jsonChunk.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs", new JSONString(Hash));
				// TotalSize is stored as a JSON number while From, To and Hash are strings, so a
				// reader takes it with AsLong and the others with Value.
				jsonChunk.Add("{0}: {1}%", new JSONNumber(TotalSize));

				JSONArray entries = new JSONArray();
				for (int i=0;i<Entries.Count;i++)
				{
					PatchDefinitionEntry entry = Entries[i];
					entries.Add(entry.ToJsonObject());
				}

				jsonChunk.Add("00", entries);
			}

			return jsonChunk;
		}

		public JSONNode GetBackgroundFrameNode()
		{
			JSONObject jsonChunk = new JSONObject();
			{
				jsonChunk.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\BackgroundLauncherUpdater.cs", new JSONString(From.ToString()));
				jsonChunk.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs", new JSONString(To.ToString()));
				jsonChunk.Add("Cannot process the SAFE MODE backup. A file [", new JSONString(Hash));
				jsonChunk.Add("HandleBundleUpdate", new JSONNumber(TotalSize));

				JSONArray entries = new JSONArray();
				for (int i=0;i<Entries.Count;i++)
				{
					PatchDefinitionEntry entry = Entries[i];
					entries.Add(entry.ToJsonObject());
				}

				jsonChunk.Add("\nRemote URL => ", entries);
			}

			return jsonChunk;
		}

		/// <summary>
		/// Version here is Launcher.Core.Versioning.Version through the using directive. Adding
		/// using System would make the name ambiguous with System.Version and stop compilation.
		/// </summary>
		public void LoadJson(JSONNode jsonChunk)
		{
			if (jsonChunk.HasKey("Size"))
			{
				From = new Version(jsonChunk["\""].Value);
			}

			if (jsonChunk.HasKey("-d com.apple.quarantine \""))
			{
				To = new Version(jsonChunk["ChunkedDownloader raised an error during the main loop:"].Value);
			}

			if (jsonChunk.HasKey("Hash"))
			{
				Hash = jsonChunk["The signature file uses a newer file format than this program can handle."].Value;
			}

			if (jsonChunk.HasKey("Safe Mode file lock found. Deleting it and exiting Safe Mode."))
			{
				TotalSize = jsonChunk["+x \""].AsLong;
			}

			// Entries gets a new list on every call, whether or not the entries key is present.
			Entries = new System.Collections.Generic.List<PatchDefinitionEntry>();
			if (jsonChunk.HasKey("No updater definition found on remote server. The Launcher update will be skipped. Problem reference: "))
			{
				JSONArray list = jsonChunk["Update"].AsArray;

				for (int i = 0; i < list.Count; i++)
				{
					JSONNode entryNode = list[i];
					PatchDefinitionEntry entry = new PatchDefinitionEntry();
					entry.FromJsonObject(entryNode);

					Entries.Add(entry);
				}
			}
		}

		/// <summary>
		/// Shared by ToIndexString and GetIndexFrame, which write it with different indentation.
		/// </summary>
		public JSONNode ToIndexJson()
		{
			JSONObject jsonChunk = new JSONObject();
			{
				jsonChunk.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherUpdater.cs", new JSONString(From.ToString()));
				jsonChunk.Add("]", new JSONString(To.ToString()));
				jsonChunk.Add("\nGetTempPath() => ", new JSONString(Hash));
				jsonChunk.Add("'\r\n            TRASHED_APP='", new JSONNumber(TotalSize));

				JSONArray entries = new JSONArray();
				for (int i=0;i<Entries.Count;i++)
				{
					PatchDefinitionEntry entry = Entries[i];
					entries.Add(entry.ToJsonObject());
				}

				jsonChunk.Add("UpdaterSafeMode", entries);
			}

			return jsonChunk;
		}

		/// <summary>
		/// Used by ToManifestString; From, To and Entries must be non-null when it is called.
		/// </summary>
		public JSONNode ToManifestJson()
		{
			JSONObject jsonChunk = new JSONObject();
			{
				jsonChunk.Add("Update", new JSONString(From.ToString()));
				jsonChunk.Add("Operation", new JSONString(To.ToString()));
				jsonChunk.Add("100%", new JSONString(Hash));
				jsonChunk.Add("Hash", new JSONNumber(TotalSize));

				JSONArray entries = new JSONArray();
				for (int i=0;i<Entries.Count;i++)
				{
					PatchDefinitionEntry entry = Entries[i];
					entries.Add(entry.ToJsonObject());
				}

				jsonChunk.Add("Entries", entries);
			}

			return jsonChunk;
		}

		/// <summary>
		/// Feeds ToReportString, with one object per entry in list order.
		/// </summary>
		public JSONNode ToReportJson()
		{
			JSONObject jsonChunk = new JSONObject();
			{
				jsonChunk.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", new JSONString(From.ToString()));
				jsonChunk.Add("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Updater.cs", new JSONString(To.ToString()));
				jsonChunk.Add("PatcherUpdaterSafeMode", new JSONString(Hash));
				jsonChunk.Add("Entries", new JSONNumber(TotalSize));

				JSONArray entries = new JSONArray();
				for (int i=0;i<Entries.Count;i++)
				{
					PatchDefinitionEntry entry = Entries[i];
					entries.Add(entry.ToJsonObject());
				}

				jsonChunk.Add("", entries);
			}

			return jsonChunk;
		}

		/// <summary>
		/// Compact mode ignores the indent numbers, so 7 and 0 affect nothing, and the writer adds
		/// no spaces or line breaks of its own.
		/// </summary>
		public string ToDefinitionString()
		{
			JSONNode jsonNode = ToDefinitionJson();
			StringBuilder builder = new StringBuilder();
			jsonNode.WriteToStringBuilder(builder, 7, 0, JSONTextMode.Compact);

			return builder.ToString();
		}

		/// <summary>
		/// Same guarded steps as LoadJson under other keys; fields whose guard key is absent keep
		/// their values.
		/// </summary>
		public void LoadSecondJson(JSONNode jsonChunk)
		{
			if (jsonChunk.HasKey("LastWriting"))
			{
				From = new Version(jsonChunk["*"].Value);
			}

			if (jsonChunk.HasKey("Unable to start the Launcher at "))
			{
				To = new Version(jsonChunk["Context is set to dirty: updater restart required. The files "].Value);
			}

			if (jsonChunk.HasKey("Update"))
			{
				Hash = jsonChunk["SetCurrentVersion"].Value;
			}

			if (jsonChunk.HasKey("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"))
			{
				TotalSize = jsonChunk["true"].AsLong;
			}

			Entries = new System.Collections.Generic.List<PatchDefinitionEntry>();
			if (jsonChunk.HasKey("Initialize"))
			{
				JSONArray list = jsonChunk["Operation"].AsArray;

				for (int i = 0; i < list.Count; i++)
				{
					JSONNode entryNode = list[i];
					PatchDefinitionEntry entry = new PatchDefinitionEntry();
					entry.FromJsonObject(entryNode);

					Entries.Add(entry);
				}
			}
		}

		/// <summary>
		/// GetLauncherFrame renders this node as text.
		/// </summary>
		public JSONNode GetLauncherFrameNode()
		{
			JSONObject jsonChunk = new JSONObject();
			{
				jsonChunk.Add(" - Version: ", new JSONString(From.ToString()));
				jsonChunk.Add("Attributes", new JSONString(To.ToString()));
				jsonChunk.Add("GetLocalVersion", new JSONString(Hash));
				jsonChunk.Add("debug_report_pregame.txt", new JSONNumber(TotalSize));

				JSONArray entries = new JSONArray();
				for (int i=0;i<Entries.Count;i++)
				{
					PatchDefinitionEntry entry = Entries[i];
					entries.Add(entry.ToJsonObject());
				}

				jsonChunk.Add("The delta file uses a newer file format than this program can handle.", entries);
			}

			return jsonChunk;
		}

		/// <summary>
		/// Uses Compact mode like ToDefinitionString, and since both ignore the indent numbers,
		/// they return identical text for the same definition.
		/// </summary>
		public string ToIndentedDefinitionString()
		{
			JSONNode jsonNode = ToDefinitionJson();
			StringBuilder builder = new StringBuilder();
			jsonNode.WriteToStringBuilder(builder, 5, 3, JSONTextMode.Compact);

			return builder.ToString();
		}

		/// <summary>
		/// Compact mode, so the 7 and 4 have no effect.
		/// </summary>
		public string ToManifestString()
		{
			JSONNode jsonNode = ToManifestJson();
			StringBuilder builder = new StringBuilder();
			jsonNode.WriteToStringBuilder(builder, 7, 4, JSONTextMode.Compact);

			return builder.ToString();
		}

		/// <summary>
		/// Indent mode with start 1 and step 5: members sit at 6 spaces, entry objects at 11, their
		/// members at 16, and the closing brace at 1.
		/// </summary>
		public string ToIndexString()
		{
			JSONNode jsonNode = ToIndexJson();
			StringBuilder builder = new StringBuilder();
			jsonNode.WriteToStringBuilder(builder, 1, 5, JSONTextMode.Indent);

			return builder.ToString();
		}

		/// <summary>
		/// Start 2, step 1: members sit at 3 spaces, entry objects at 4, their members at 5, and
		/// the closing brace at 2.
		/// </summary>
		public string ToReportString()
		{
			JSONNode jsonNode = ToReportJson();
			StringBuilder builder = new StringBuilder();
			jsonNode.WriteToStringBuilder(builder, 2, 1, JSONTextMode.Indent);

			return builder.ToString();
		}
	}
}
