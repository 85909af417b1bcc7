/*
 * Declares the shared contracts of the launcher: sets of text entries and record fields, a source
 * of data chunks, HTTP status access, connection checks, lookups that return IVersion, an
 * elapsed-time counter and JSON conversion. Two enums name an on/off switch and the outcome codes
 * of a transfer. These types declare only shapes, so every behavior comes from the types that
 * implement them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.GZip;
using Launcher.Core;
using UnityEngine;
using UnityEngine.Networking;

public interface ITextEntries
{
    string Entry01 { get; }
    string Entry02 { get; }
    string Entry03 { get; }
    string Entry04 { get; }
    string Entry05 { get; }
    string Entry06 { get; }
    string Entry07 { get; }
    string Entry08 { get; }
    string Entry09 { get; }
    string Entry10 { get; }
    string Entry11 { get; }
    string Entry12 { get; }
    string Entry13 { get; }
    string Entry14 { get; }
    string Entry15 { get; }
    string Entry16 { get; }
    string Entry17 { get; }
    string Entry18 { get; }
    string Entry19 { get; }
    string Entry20 { get; }
    string Entry21 { get; }
    string Entry22 { get; }
    string Entry23 { get; }
    string Entry24 { get; }
    string Entry25 { get; }
}

internal interface IChunkSource
{
    byte[] Data { get; }
    IHashAlgorithm Chunk { get; }
    /// <summary>
    /// Read hands data to the caller through onData and reports progress through onProgress as a
    /// pair of long values.
    /// </summary>
    void Read(Action<byte[]> onData, Action<long, long> onProgress);
}

public interface IHttpStatus
{
    int StatusCode { get; }
}

public interface IRecord
{
    string Field01 { get; set; }
    string Field02 { get; set; }
    string Field03 { get; set; }
    /// <summary>
    /// Field04 and Field05 have no setter, unlike every other field in the record, so they can only
    /// be read through this interface.
    /// </summary>
    string Field04 { get; }
    string Field05 { get; }
    string Field06 { get; set; }
    string Field07 { get; set; }
    string Field08 { get; set; }
    string Field09 { get; set; }
    string Field10 { get; set; }
    string Field11 { get; set; }
    string Field12 { get; set; }
    string Field13 { get; set; }
    string Field14 { get; set; }
    string Field15 { get; set; }
    string Field16 { get; set; }
    string Field17 { get; set; }
    string Field18 { get; set; }
    string Field19 { get; set; }
    string Field20 { get; set; }
    string Field21 { get; set; }
    string Field22 { get; set; }
    string Field23 { get; set; }
    string Field24 { get; set; }
    string Field25 { get; set; }
    string Field26 { get; set; }
    int Count { get; }
    string BuildText();
    string BuildKey();
    bool IsEnabled { get; set; }
    string BuildSummary();
}

public interface IConnectionChecker
{
    NetworkCredential Credentials { get; set; }
    IWebProxy Proxy { get; set; }
    bool CheckConnection();
    bool CheckConnection(long timeout);
    /// <summary>
    /// Returns success as a bool and gives the failure through the out parameter rather than
    /// throwing it.
    /// </summary>
    bool TryConnect(string url, out Exception error);
}

public enum SwitchState
{
    /// <summary>
    /// Off is 0, so a default or uninitialized SwitchState reads as Off.
    /// </summary>
    Off = 0,
    On = 1,
}

public enum TransferErrorCode
{
    /// <summary>
    /// Success is 1, not 0, so default(TransferErrorCode) is 0, which matches no named code.
    /// Unknown is 255, the largest value a byte can hold.
    /// </summary>
    Success = 1,
    NotFound = 2,
    Timeout = 3,
    Cancelled = 4,
    InvalidData = 5,
    NetworkError = 6,
    ServerError = 7,
    Unknown = 255,
}

public interface IResultProvider
{
    /// <summary>
    /// Each overload returns an IVersion: from three ints, from text, from an existing IVersion,
    /// with no input, or by name.
    /// </summary>
    IVersion Get(int first, int second, int third);
    IVersion Get(string text);
    IVersion Get(IVersion result);
    IVersion Get();
    IVersion GetByName(string name);
}

internal interface ITextSettingsProvider
{
    TextLayoutSettings GetTextSettings();
}

public interface IElapsedTimer
{
    void Reset();
    long GetElapsed();
}

public interface IJsonModel
{
    string ToJson();
    JSONNode ToJsonNode();
    /// <summary>
    /// FromJsonNode fills the existing instance from a node, the reverse direction of ToJsonNode.
    /// </summary>
    void FromJsonNode(JSONNode node);
}

// What ITextSettingsProvider hands out; nothing reads a member of it.
internal sealed class TextLayoutSettings
{
}
