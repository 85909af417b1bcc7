/*
 * Builds version objects for callers, handing each back through the IVersion interface. Every
 * method is a single call into Launcher.Core.Versioning.Version: either one of its four
 * constructors (no arguments, three integer components, a string, or another IVersion) or one of
 * its static parsers (Parse, ParseLoose, ParseStrict, ParseSemantic, ParseLegacy). Methods of the
 * same kind pass their arguments through unchanged to the same target, so for equal input they
 * make the same call. The factory keeps no state, so calls need no particular order and none
 * depends on another.
 */
using Launcher.Core;
using Launcher.Core.Versioning;

/// <summary>
/// Sealed, so no further subclass can change these methods. It declares no fields, so the outcome
/// of any call never depends on earlier calls made on the same factory instance.
/// </summary>
public sealed class VersionFactory : VersionFactoryBase {
    /// <summary>
    /// The arguments are passed through by position, so FromComponents01(1, 2, 3) reaches the
    /// constructor as major 1, minor 2, patch 3, and swapping two arguments changes the version
    /// built. No range check happens here; any limit on negative or large components is up to the
    /// Version constructor.
    /// </summary>
    public IVersion FromComponents01(int major, int minor, int patch) {
        // The type is spelled out in full so the call binds to Launcher.Core.Versioning.Version
        // and not to another type named Version that the usings could bring into scope.
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents02(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    /// <summary>
    /// Uses the parameterless constructor. Whatever components an empty version carries is decided
    /// inside Version, not here.
    /// </summary>
    public IVersion CreateEmpty01() {
        return new Launcher.Core.Versioning.Version();
    }
    /// <summary>
    /// Builds from text through the string constructor rather than the static Parse. Any difference
    /// between the two paths, such as in how bad input is reported, is defined by Version. Because
    /// text is typed string, this call can only bind to the string constructor and never to the
    /// copy constructor.
    /// </summary>
    public IVersion FromString01(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString02(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString03(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString04(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty02() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty03() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty04() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty05() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromString05(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromComponents03(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    /// <summary>
    /// Uses the copy constructor. Because the result comes from new, the returned reference is
    /// never the same object as other, even when other is already a Version. Any IVersion
    /// implementation is accepted, and what happens when other is null is up to the constructor.
    /// </summary>
    public IVersion CopyOf01(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    /// <summary>
    /// Delegates to the static Version.Parse and returns its result unchanged. Whether that result
    /// is a new object or shared is decided by Parse.
    /// </summary>
    public IVersion ParseVersion01(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromString06(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion ParseVersion02(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromString07(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion ParseVersion03(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion CopyOf02(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromComponents04(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromString08(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    /// <summary>
    /// This parameterless Create is one of four Create overloads that mirror the four Version
    /// constructors. The compiler picks among them by the number and types of the arguments.
    /// </summary>
    public IVersion Create() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseVersion04(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromComponents05(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion ParseVersion05(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromComponents06(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromString09(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CopyOf03(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromComponents07(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    /// <summary>
    /// Routes the text to ParseLoose. This is a different static entry point from Parse,
    /// ParseStrict, ParseSemantic and ParseLegacy, so the same string can give a different outcome
    /// depending on which family of methods the caller uses.
    /// </summary>
    public IVersion ParseLooseVersion01(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLoose(versionString);
    }
    public IVersion CopyOf04(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromString10(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CopyOf05(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromComponents08(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents09(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion CreateEmpty06() {
        return new Launcher.Core.Versioning.Version();
    }
    /// <summary>
    /// Routes the text to ParseStrict. This factory does no pre-checking, so any rejection comes
    /// straight from that method.
    /// </summary>
    public IVersion ParseStrictVersion01(string versionString) {
        return Launcher.Core.Versioning.Version.ParseStrict(versionString);
    }
    /// <summary>
    /// Routes the text to ParseSemantic with no trimming or other change, so leading or trailing
    /// whitespace reaches the parser exactly as given.
    /// </summary>
    public IVersion ParseSemanticVersion01(string versionString) {
        return Launcher.Core.Versioning.Version.ParseSemantic(versionString);
    }
    public IVersion CopyOf06(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromString11(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty07() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty08() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty09() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty10() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseStrictVersion02(string versionString) {
        return Launcher.Core.Versioning.Version.ParseStrict(versionString);
    }
    public IVersion FromString12(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty11() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseSemanticVersion02(string versionString) {
        return Launcher.Core.Versioning.Version.ParseSemantic(versionString);
    }
    public IVersion CreateEmpty12() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty13() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromString13(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString14(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty14() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty15() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CopyOf07(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromString15(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion ParseVersion06(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromComponents10(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion CreateEmpty16() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromComponents11(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromString16(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty17() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseStrictVersion03(string versionString) {
        return Launcher.Core.Versioning.Version.ParseStrict(versionString);
    }
    public IVersion CreateEmpty18() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseSemanticVersion03(string versionString) {
        return Launcher.Core.Versioning.Version.ParseSemantic(versionString);
    }
    public IVersion FromString17(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty19() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseVersion07(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromString18(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString19(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromComponents12(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents13(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents14(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents15(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents16(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents17(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion ParseLooseVersion02(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLoose(versionString);
    }
    public IVersion CreateEmpty20() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromString20(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CopyOf08(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion CreateEmpty21() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromString21(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty22() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromComponents18(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion CopyOf09(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion CopyOf10(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion CreateEmpty23() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromString22(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CopyOf11(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion CopyOf12(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromString23(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    /// <summary>
    /// Because the type name is given, the call goes to the static Version.Parse. An unqualified
    /// Parse(versionString) written here would bind to this instance method and call it again
    /// without end.
    /// </summary>
    public IVersion Parse(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion ParseSemanticVersion04(string versionString) {
        return Launcher.Core.Versioning.Version.ParseSemantic(versionString);
    }
    public IVersion FromString24(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString25(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CreateEmpty24() {
        return new Launcher.Core.Versioning.Version();
    }
    /// <summary>
    /// Both this overload and Create(IVersion) take a reference type, and neither string nor
    /// IVersion converts to the other, so a call written as Create(null) is ambiguous and does not
    /// compile. Callers must cast the null to the type they mean.
    /// </summary>
    public IVersion Create(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion CopyOf13(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion ParseLooseVersion03(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLoose(versionString);
    }
    public IVersion CreateEmpty25() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion FromString26(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromString27(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    /// <summary>
    /// Matches only when three int arguments are given. Arguments of other numeric types go through
    /// normal implicit conversion to int, so a long such as 1L does not convert and this overload
    /// will not be chosen.
    /// </summary>
    public IVersion Create(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion CreateEmpty26() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CreateEmpty27() {
        return new Launcher.Core.Versioning.Version();
    }
    /// <summary>
    /// Routes the text to ParseLegacy, the only ParseLegacy target here besides
    /// ParseLegacyVersion02. The input is passed through unchanged.
    /// </summary>
    public IVersion ParseLegacyVersion01(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLegacy(versionString);
    }
    public IVersion FromComponents19(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion ParseSemanticVersion05(string versionString) {
        return Launcher.Core.Versioning.Version.ParseSemantic(versionString);
    }
    public IVersion CopyOf14(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion CopyOf15(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion CreateEmpty28() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion ParseLooseVersion04(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLoose(versionString);
    }
    public IVersion ParseSemanticVersion06(string versionString) {
        return Launcher.Core.Versioning.Version.ParseSemantic(versionString);
    }
    public IVersion CreateEmpty29() {
        return new Launcher.Core.Versioning.Version();
    }
    public IVersion CopyOf16(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromComponents20(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromComponents21(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion CopyOf17(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromComponents22(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion FromString28(string text) {
        return new Launcher.Core.Versioning.Version(text);
    }
    public IVersion FromComponents23(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    public IVersion ParseLooseVersion05(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLoose(versionString);
    }
    public IVersion CopyOf18(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion ParseLegacyVersion02(string versionString) {
        return Launcher.Core.Versioning.Version.ParseLegacy(versionString);
    }
    public IVersion FromComponents24(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    /// <summary>
    /// Overload resolution sends a Version or any other IVersion argument here and a string
    /// argument to Create(string). A result from one of the parse methods can therefore be passed
    /// straight back in to get a separate copy.
    /// </summary>
    public IVersion Create(IVersion other) {
        return new Launcher.Core.Versioning.Version(other);
    }
    public IVersion FromComponents25(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    /// <summary>
    /// One more route to the static Version.Parse. It gives the same result for a given string as
    /// ParseVersion01 and the instance Parse.
    /// </summary>
    public IVersion ParseVersion08(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
    public IVersion FromComponents26(int major, int minor, int patch) {
        return new Launcher.Core.Versioning.Version(major, minor, patch);
    }
    /// <summary>
    /// Last of the Parse routes. Like the others, it adds nothing before or after the static call,
    /// so errors surface to the caller exactly as Version.Parse raises them.
    /// </summary>
    public IVersion ParseVersion09(string versionString) {
        return Launcher.Core.Versioning.Version.Parse(versionString);
    }
}

/// <summary>
/// Declares no members, so VersionFactory inherits only what object provides. Code that holds a
/// VersionFactoryBase reference cannot reach any of the factory methods without casting to
/// VersionFactory.
/// </summary>
public abstract class VersionFactoryBase {
}
