using System;
using System.Text;
using UnityEngine;

namespace Launcher.Core.Versioning {
    [Serializable]
    public class Version : IVersion, IComparable<IVersion>, IEquatable<IVersion>, IIncrementableVersion {
        public int Major;
        public int Minor;
        public int Patch;
        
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

        public IVersionRepresentation ToRepresentation() {
            return new VersionRepresentation($"{Major}.{Minor}.{Patch}");
        }
        
        public static Version FromString(string input) {
            var r = new Version();
            r.Parse(input);
            return r;
        }
        
        private void Parse(string input) {
            if (string.IsNullOrWhiteSpace(input)) {
                throw new ArgumentNullException(nameof(input));
            }

            var versions = input.Split('.');
            Major = int.Parse(versions[0]);
            Minor = int.Parse(versions[1]);
            Patch = int.Parse(versions[2]);
        }

        public void FromRepresentation(IVersionRepresentation representation) {
            Parse(representation.Value);
        }

        public Version(string version)
        {
            Parse(version);
        }

        public Version(IVersion other)
        {
            var ke = other as Version;
            if (ke == null)
            {
                Major = 0;
                Minor = 1;
                Patch = 0;
                return;
            }
            this.Major = ke.Major;
            this.Minor = ke.Minor;
            this.Patch = ke.Patch;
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
            if (ReferenceEquals(right, null)) {
                return ReferenceEquals(left, null);
            }

            return
                ReferenceEquals(right, left) || right.Equals((IVersion)left);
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
            if (ReferenceEquals(left, null)) {
                return !ReferenceEquals(right, null);
            }

            return left.CompareTo(right) < 0;
        }
        
        public static bool operator <=(Version left, Version right)
        {
            return
                ReferenceEquals(left, null) || left.CompareTo(right) <= 0;
        }
        
        public static bool operator >(Version left, Version right)
        {
            return right < left;
        }
        
        public static bool operator >=(Version left, Version right)
        {
            return right <= left;
        }
        
        public override int GetHashCode()
        {
            return
                (Major & 0x0000000F) << 20 | (Minor & 0x000000FF) << 12 | Patch & 0x00000FFF | 0;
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
            Version version = other as Version;
            return
                ReferenceEquals(version, this) ||
                    (
                        version != null && Major == version.Major
                        && Minor == version.Minor && Patch == version.Patch
                    );
        }

        public void IncrementMajor()
        {
            Major++;
            Minor = 0;
            Patch = 0;
        }
        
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
            var format = ToRepresentation();
            StringBuilder builder = new StringBuilder();
            format.AppendTo(builder, 2, 2, VersionFormat.Full);
            return builder.ToString();
        }
    }
}
