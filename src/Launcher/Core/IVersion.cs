/*
 * Declares a version that can be ordered, checked for equality, raised one component at a time and
 * turned into text.
 */
using System;

namespace Launcher.Core
{
    public interface IVersion : IComparable<IVersion>, IEquatable<IVersion>, IVersionValue
    {
        string ToString();

        void IncrementMajor();

        void IncrementMinor();

        void IncrementBuild();

        bool IsNewerThan(IVersion other);

        bool IsOlderThan(IVersion other);
    }
}
