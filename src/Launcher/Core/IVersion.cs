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

        void IncrementPatch();

        bool GreaterThan(IVersion other);

        bool LessThan(IVersion other);
    }

    public interface IVersionValue
    {
    }

    public interface IIncrementableVersion
    {
    }
}
