/*
 * Moves one update-definition entry's six values (patch operation, relative path, file attributes,
 * last write time, size and hash) between SimpleJSON nodes and the entry's own members. The
 * FromJson-style readers copy each value only when their guard key is present, so missing keys
 * leave the earlier value in place. The ToJsonNode writers build a fresh JSONObject and store the
 * two enums and the size as numbers and the other values as strings. The ToJsonString methods take
 * the node built by a ToJsonNode method and render it to text with a given indent and layout mode.
 */
using System.IO;
using System;

namespace Launcher.Core
{
	public partial class UpdaterDefinitionEntry : IJsonSerializable
	{
		/// <summary>
		/// Every key is optional. For example, a node holding only "Size": 1024 changes Size to
		/// 1024 and leaves the other five members untouched.
		/// </summary>
		public void FromJson(JSONNode node)
		{
			// AsLong reads the number and the cast turns it into the enum without checking it, so
			// a number that matches no named PatchOperation value is still stored.
			if (node.HasKey("Operation"))
				Operation = (PatchOperation) node["Operation"].AsLong;

			if (node.HasKey("RelativePath"))
				RelativePath = node["RelativePath"].Value;

			if (node.HasKey("Attributes"))
				Attributes = (FileAttributes) node["Attributes"].AsLong;

			// The text goes through DateTime.Parse under the current culture, and text it cannot
			// parse throws a FormatException after the earlier members have already been assigned.
			if (node.HasKey("LastWriting"))
				LastWriting = DateTime.Parse(node["LastWriting"].Value);

			if (node.HasKey("Size"))
				Size = node["Size"].AsLong;

			if (node.HasKey("Hash"))
				Hash = node["Hash"].Value;
		}
        
		/// <summary>
		/// Renders the node from ToJsonNode1 as indented text by passing it 8 and 1 as the indent
		/// numbers.
		/// </summary>
		public string ToJsonString1()
		{
			JSONNode node = ToJsonNode1();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			node.WriteToStringBuilder(builder, 8, 1, JSONTextMode.Indent);

			// Adding an empty string forces StringBuilder.ToString, so the caller gets the
			// finished text and not the builder.
			return builder + "";
		}


		/// <summary>
		/// Same pattern as FromJson, but each member is assigned only when its own guard key exists
		/// in node, and the key it reads from is a different string.
		/// </summary>
		public void FromJsonAlt1(JSONNode node)
		{
			if (node.HasKey("Deleting file: {0}"))
				Operation = (PatchOperation) node[""].AsLong;

			if (node.HasKey("true"))
				RelativePath = node["GetPatchesIndex"].Value;

			if (node.HasKey("Building delta"))
				Attributes = (FileAttributes) node["UpdateFailed"].AsLong;

			if (node.HasKey("\nRemote URL => "))
				LastWriting = DateTime.Parse(node["Update context completed initialization."].Value);

			if (node.HasKey("All retries have been tried for "))
				Size = node["\n"].AsLong;

			if (node.HasKey("null"))
				Hash = node["To"].Value;
		}

		/// <summary>
		/// Both enums are stored through an int cast, so each one is written as its underlying
		/// number.
		/// </summary>
		public JSONNode ToJsonNode1()
		{
			JSONObject json = new JSONObject();

			json.Add("Remote URL => ", new JSONNumber((int) Operation));
			json.Add("\nRemote URL => ", new JSONString(RelativePath));
			json.Add("Network is not available or connectivity is low/weak... Please check your connection.", new JSONNumber((int) Attributes));
			// LastWriting is written as text by DateTime.ToString with a custom format string.
			json.Add("The signature file appears to be corrupt; at least one chunk has data missing.", new JSONString(LastWriting.ToString("No update available. The Launcher is up to date.")));
			// Size goes through double, so sizes up to 2^53 come through exact and larger ones are
			// rounded.
			json.Add("Cannot find file download location", new JSONNumber(Size));
			json.Add("From", new JSONString(Hash));

			return json;
		}

		public void FromJsonAlt2(JSONNode node)
		{
			if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\LauncherBase.cs"))
				Operation = (PatchOperation) node["/"].AsLong;

			if (node.HasKey("\r\n            #!/bin/bash\r\n\r\n            OLD_APP_PATH='"))
				RelativePath = node["To"].Value;

			if (node.HasKey("https://api.downloads.example/downloads?type=TPV"))
				Attributes = (FileAttributes) node["["].AsLong;

			// Tests the same key as the RelativePath guard above, so both members are set together
			// or both are left as they were.
			if (node.HasKey("\r\n            #!/bin/bash\r\n\r\n            OLD_APP_PATH='"))
				LastWriting = DateTime.Parse(node["UpdateFailed"].Value);

			if (node.HasKey(".DS_Store"))
				Size = node["-d com.apple.quarantine \""].AsLong;

			if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs"))
				Hash = node["*"].Value;
		}

		/// <summary>
		/// Same as ToJsonString1, but with 1 and 4 as the indent numbers.
		/// </summary>
		public string ToJsonString2()
		{
			JSONNode node = ToJsonNode2();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			node.WriteToStringBuilder(builder, 1, 4, JSONTextMode.Indent);

			return builder + "";
		}

		public void FromJsonAlt3(JSONNode node)
		{
			if (node.HasKey("Verifying"))
				Operation = (PatchOperation) node["*"].AsLong;

			if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs"))
				RelativePath = node["===> ["].Value;

			if (node.HasKey("[{0}] [{1}] [{2}::{3}@{4}] {5}"))
				Attributes = (FileAttributes) node["] process INCOMPLETE: restart is needed! <==="].AsLong;

			if (node.HasKey("\\f"))
				LastWriting = DateTime.Parse(node["Initialize"].Value);

			if (node.HasKey("GetLocalVersion"))
				Size = node["PatcherUpdaterSafeMode"].AsLong;

			// Reads the same key as the RelativePath assignment, so when both guards pass,
			// RelativePath and Hash get the same text.
			if (node.HasKey("Attributes"))
				Hash = node["===> ["].Value;
		}

		public void FromJsonAlt4(JSONNode node)
		{
			if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Utilities\\ValidatorHelper.cs"))
				Operation = (PatchOperation) node["Downloaded patch archive {0}_{1}."].AsLong;

			if (node.HasKey("To"))
				RelativePath = node["Found running "].Value;

			if (node.HasKey("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs"))
				Attributes = (FileAttributes) node["No patches index found on the remote server. The Update process will be skipped."].AsLong;

			if (node.HasKey(""))
				LastWriting = DateTime.Parse(node["D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\Repairer.cs"].Value);

			if (node.HasKey("Repairing process completed. Checked {0} files, repaired {1} files, skipped {2} files."))
				Size = node["DownloadEx"].AsLong;

			if (node.HasKey("\nGetRemoteUpdaterIndexUrl() => "))
				Hash = node["No current version found. A full repair may be required."].Value;
		}
		public string ToJsonString3()
		{
			JSONNode node = ToJsonNode1();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Compact mode puts the whole object on one line, so these indent numbers have no
			// visible effect.
			node.WriteToStringBuilder(builder, 4, 5, JSONTextMode.Compact);

			return builder + "";
		}

		public string ToJsonString4()
		{
			JSONNode node = ToJsonNode2();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			node.WriteToStringBuilder(builder, 1, 1, JSONTextMode.Compact);

			return builder + "";
		}

		public string ToJsonString5()
		{
			JSONNode node = ToJsonNode1();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			node.WriteToStringBuilder(builder, 7, 3, JSONTextMode.Indent);

			return builder + "";
		}

		public string ToJsonString6()
		{
			JSONNode node = ToJsonNode2();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			node.WriteToStringBuilder(builder, 2, 8, JSONTextMode.Indent);

			return builder + "";
		}

		public string ToJsonString7()
		{
			JSONNode node = ToJsonNode1();
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			node.WriteToStringBuilder(builder, 6, 7, JSONTextMode.Compact);

			return builder + "";
		}

		/// <summary>
		/// Builds a new object with the same six values and conversions as ToJsonNode1, stored under
		/// a different set of keys.
		/// </summary>
		public JSONNode ToJsonNode2()
		{
			JSONObject json = new JSONObject();

			json.Add("Commandline arguments: ", new JSONNumber((int) Operation));
			json.Add("+x \"", new JSONString(RelativePath));
			json.Add("D:\\UnityProjects\\Git\\TPVirtual\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\DownloaderHelper.cs", new JSONNumber((int) Attributes));
			// The custom format string here differs from ToJsonNode1, so this date text only reads
			// back through FromJson if DateTime.Parse accepts that format.
			json.Add("[", new JSONString(LastWriting.ToString("MHz (")));
			json.Add("GetPatchesIndex", new JSONNumber(Size));
			json.Add("===================== START DEBUG REPORT =====================\n", new JSONString(Hash));

			return json;
		}
	}
}
