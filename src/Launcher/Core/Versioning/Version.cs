/*
 * Holds a three-part numeric version (major, minor, patch) and provides several text parsers, JSON
 * round-tripping, ordering and in-place increments. Every parser ends in either ParseInto or the
 * range-checked int constructor, so the strict, loose, semantic and legacy forms differ only in
 * how they cut and check the text first. Ordering is defined once in CompareTo, and the relational
 * methods and operators all reach it, with the operators adding their own null rules. The fields
 * are public and mutable, so changing them after a version is placed in a hashed collection
 * changes its hash.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Launcher.Core.Versioning {
    [Serializable]
    public class Version : IVersion, IComparable<IVersion>, IEquatable<IVersion>, IIncrementableVersion {
        /// <summary>
        /// Public fields, together with [Serializable], let Unity's serializer store the three
        /// parts.
        /// </summary>
        public int Major;
        public int Minor;
        public int Patch;
        
        /// <summary>
        /// Compares numerically by Major, then Minor, then Patch. For example, 1.10.0 against 1.9.5
        /// ties on Major, and then 10 &gt; 9 gives 1. A null other, or an IVersion that is not a
        /// Version, gives 1, so this version sorts after it.
        /// </summary>
        public int CompareTo(IVersion other) {
            Version version = other as Version;

            if (!ReferenceEquals(version, this)) {
                if (version != null) {
                    if (Major == version.Major) {
                        if (Minor == version.Minor) {
                            if (Patch == version.Patch) {
                                return 0;
                            }
                            else if (Patch < version.Patch) {
                                return -1;
                            }
                            else {
                                return 1;
                            }
                        }
                        else if (Minor < version.Minor) {
                            return -1;
                        }
                        else {
                            return 1;
                        }
                    }
                    else if (Major < version.Major) {
                        return -1;
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                return 0;
            }
        }

        public bool GreaterThan(IVersion other) {
            return CompareTo(other) > 0;
        }

        /// <summary>
        /// Writes the dotted text as a JSON string node, which FromJson reads back through
        /// ParseInto.
        /// </summary>
        public JSONNode ToJson() {
            return new JSONString($"{Major}.{Minor}.{Patch}");
        }
        
        public static Version FromString(string input) {
            var version = new Version();
            version.ParseInto(input);
            return version;
        }
        
        /// <summary>
        /// Overwrites the fields in place, so FromJson and the string constructor can share it. The
        /// text needs at least three dot-separated parts, and any after the third are not read.
        /// Null, empty or whitespace text throws ArgumentNullException before splitting.
        /// </summary>
        private void ParseInto(string input) {
            if (string.IsNullOrWhiteSpace(input)) {
                throw new ArgumentNullException(nameof(input));
            }

            var parts = input.Split('.');
            Major = int.Parse(parts[0]);
            Minor = int.Parse(parts[1]);
            Patch = int.Parse(parts[2]);
        }

        public static Version Parse(string input) {
            return new Version(input);
        }

        /// <summary>One to three parts; the missing ones are 0.</summary>
        public static Version ParseLoose(string input) {
            // Null becomes empty and surrounding spaces are trimmed. "2.5" splits into two parts
            // and leaves numbers[2] at 0, giving 2.5.0. An empty text yields one empty part, which
            // int.Parse rejects. A negative part passes int.Parse, but then the constructor
            // throws.
            var parts = (input ?? "").Trim().Split('.');
            if (parts.Length > 3) {
                throw new FormatException(input);
            }
            var numbers = new int[3];
            for (int i = 0; i < parts.Length; i++) {
                numbers[i] = int.Parse(parts[i]);
            }
            return new Version(numbers[0], numbers[1], numbers[2]);
        }

        /// <summary>Exactly three parts of digits.</summary>
        public static Version ParseStrict(string input) {
            var parts = (input ?? "").Split('.');
            // Each part must be non-empty and all digits, so signs, spaces and "1..2" are refused
            // before int.Parse runs.
            if (parts.Length != 3 || Array.Exists(parts, p => p.Length == 0 || !p.All(char.IsDigit))) {
                throw new FormatException(input);
            }
            return new Version(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
        }

        /// <summary>A semantic version: the pre-release and build parts ("-beta", "+42") are dropped.</summary>
        public static Version ParseSemantic(string input) {
            // Cuts at the first '-' or '+'. For example, "1.2.3-beta+42" finds '-' at index 5 and
            // parses "1.2.3". Null gives -1 and reaches ParseStrict, which throws FormatException.
            int end = (input ?? "").IndexOfAny(new[] { '-', '+' });
            return ParseStrict(end < 0 ? input : input.Substring(0, end));
        }

        /// <summary>An old-style version text, which may start with "v".</summary>
        public static Version ParseLegacy(string input) {
            // Drops one leading "v" or "V", so "v1.2.3" parses as "1.2.3" through Parse. Null
            // passes through unchanged, and ParseInto then throws ArgumentNullException.
            return Parse(input != null && (input.StartsWith("v") || input.StartsWith("V")) ? input.Substring(1) : input);
        }

        public void FromJson(JSONNode json) {
            ParseInto(json.Value);
        }

        public Version(string version)
        {
            ParseInto(version);
        }

        public Version(IVersion other)
        {
            // Only another Version is copied. Any other IVersion, or null, yields the same 0.1.0
            // as the parameterless constructor.
            var version = other as Version;
            if (version == null)
            {
                Major = 0;
                Minor = 1;
                Patch = 0;
                return;
            }
            this.Major = version.Major;
            this.Minor = version.Minor;
            this.Patch = version.Patch;
        }
        
        public Version()
        {
            Major = 0;
            Minor = 1;
            Patch = 0;
        }
        
        public Version(int major, int minor, int patch) {
            if(major  < 0) {
                throw new ArgumentOutOfRangeException(nameof(major));
            }

            if(minor  < 0) {
                throw new ArgumentOutOfRangeException(nameof(minor));
            }

            if(patch  < 0) {
                throw new ArgumentOutOfRangeException(nameof(patch));
            }
            
            this.Major = major;
            this.Minor = minor;
            this.Patch = patch;
        }
        
        public override bool Equals(System.Object obj) {
            return Equals(obj as Version);
        }
        
        public static bool operator ==(Version left, Version right)
        {
            // Two nulls are equal, and null against non-null is not. Otherwise, equality is field
            // by field through Equals(IVersion).
            if (ReferenceEquals(right, null)) {
                return ReferenceEquals(left, null);
            }

            return
                ReferenceEquals(right, left) || right.Equals(left);
        }
        
        public static bool operator !=(Version left, Version right)
        {
            return
                !(
                    left == right
                );
        }
        
        public static bool operator <(Version left, Version right)
        {
            // A null left is below any non-null right but not below another null, which matches
            // CompareTo returning 1 against null.
            if (ReferenceEquals(left, null)) {
                return !ReferenceEquals(right, null);
            }

            return left.CompareTo(right) < 0;
        }
        
        public static bool operator <=(Version left, Version right)
        {
            // A null left counts as less than or equal to anything, including null.
            return
                ReferenceEquals(left, null) || left.CompareTo(right) <= 0;
        }
        
        public static bool operator >(Version left, Version right)
        {
            // Swaps the arguments into operator <, so its null rules carry over: a non-null
            // version is greater than null.
            return right < left;
        }
        
        public static bool operator >=(Version left, Version right)
        {
            // Swaps the arguments into operator <=, so any value, null included, is greater than
            // or equal to null.
            return right <= left;
        }
        
        public override int GetHashCode()
        {
            // Packs the low 4 bits of Major at bit 20, the low 8 bits of Minor at bit 12, and the
            // low 12 bits of Patch. For example, 1.2.3 gives (1<<20)|(2<<12)|3 = 1056771. Versions
            // differing only above those bits, such as majors 1 and 17, share a hash.
            return
                (Major & 0x0000000F) << 20 | (Minor & 0x000000FF) << 12 | Patch & 0x00000FFF;
        }

        public override string ToString()
        {
            return $"{Major}.{Minor}.{Patch}";
        }

        public bool LessThan(IVersion other) {
            return CompareTo(other) < 0;
        }

        public bool LessThanOrEqualTo(IVersion other) {
            return CompareTo(other) <= 0;
        }

        public bool Equals(IVersion other)
        {
            // An IVersion that is not a Version casts to null and is unequal.
            Version version = other as Version;
            return
                ReferenceEquals(version, this) ||
                    (
                        version != null && Major == version.Major
                        && Minor == version.Minor && Patch == version.Patch
                    );
        }

        /// <summary>
        /// Resets the lower parts, so 1.4.7 becomes 2.0.0.
        /// </summary>
        public void IncrementMajor()
        {
            Major++;
            Minor = 0;
            Patch = 0;
        }
        
        /// <summary>
        /// Resets only Patch, so 1.4.7 becomes 1.5.0.
        /// </summary>
        public void IncrementMinor() {
            Minor++;
            Patch = 0;
        }

        public void IncrementPatch()
        {
            Patch++;
        }

        public string ToFormattedString()
        {
            StringBuilder builder = new StringBuilder();
            // Serializes the ToJson string node in compact mode, so the result is the JSON string
            // literal with its quotes, unlike ToString.
            ToJson().WriteToStringBuilder(builder, 2, 2, JSONTextMode.Compact);
            return builder.ToString();
        }
    }
}
