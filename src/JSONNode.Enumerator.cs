/*
 * Gives the struct its enumerator surface: Current and MoveNext, both switching on the kind tag to
 * reach the list enumerator for arrays or the dictionary enumerator for objects. A caller moves
 * with MoveNext, or one of the step methods with the same body, and reads the child through
 * Current or one of the matching read properties. Two families of bool properties report on the
 * tag alone: one is true for any nonzero kind, the other only for kinds above 1 read as unsigned.
 */
using System.Collections;
using System.Collections.Generic;

namespace SimpleJSON;

public abstract partial class JSONNode
{
    #region Структуры
    /// <summary>
    /// Структура реализующая кастомный итератор
    /// </summary>
    public partial struct Enumerator
    {
        #region Публичные поля и свойства

        /// <summary>
        /// Текущий элемент итератора
        /// </summary>
        public KeyValuePair<string, JSONNode> Current
        {
            get
            {
                // Array gives the list node under an empty key, Object gives the dictionary's own
                // key and node, anything else gives ("", null); an object child "id" reads as
                // ("id", node), a list item as ("", node).
                switch(kind)
                {
                    case Kind.Array:
                        return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);

                    case Kind.Object:
                        return objectEnumerator.Current;

                    // None and any unnamed raw value land here, so a default-initialized
                    // enumerator reads as an empty key with a null node rather than throwing.
                    default:
                        return new KeyValuePair<string, JSONNode>(string.Empty, null);
                }
            }
        }

        /// <summary>
        /// Same selection as Current written with if tests; the four properties after it repeat it,
        /// so all of them and Current return the same pair at any position.
        /// </summary>
        public KeyValuePair<string, JSONNode> CurrentEntry
        {
            get
            {
                if (kind == Kind.Array)
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                if (kind == Kind.Object)
                    return objectEnumerator.Current;
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        public KeyValuePair<string, JSONNode> CurrentPair
        {
            get
            {
                if (kind == Kind.Array)
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                if (kind == Kind.Object)
                    return objectEnumerator.Current;
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        public KeyValuePair<string, JSONNode> CurrentItem
        {
            get
            {
                if (kind == Kind.Array)
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                if (kind == Kind.Object)
                    return objectEnumerator.Current;
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        public KeyValuePair<string, JSONNode> CurrentValue
        {
            get
            {
                if (kind == Kind.Array)
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                if (kind == Kind.Object)
                    return objectEnumerator.Current;
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        public KeyValuePair<string, JSONNode> CurrentElement
        {
            get
            {
                if (kind == Kind.Array)
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                if (kind == Kind.Object)
                    return objectEnumerator.Current;
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        /// <summary>
        /// The literal 0 converts to Kind.None, so this is false only for a None tag; HasType,
        /// IsSet, IsInitialized and HasValue run the same test.
        /// </summary>
        public bool IsValid
        {
            get { return kind != 0; }
        }

        public bool HasType
        {
            get { return kind != 0; }
        }

        public bool IsSet
        {
            get { return kind != 0; }
        }

        public bool IsInitialized
        {
            get { return kind != 0; }
        }

        public bool HasValue
        {
            get { return kind != 0; }
        }

        /// <summary>
        /// Unsigned compare: 0 and 1 give false, 2 (Object) gives true, and a negative raw value
        /// wraps above 1 and gives true; IsMapped and IsNamed match.
        /// </summary>
        public bool IsKeyed
        {
            get { return (uint)kind > 1u; }
        }

        public bool IsMapped
        {
            get { return (uint)kind > 1u; }
        }

        public bool IsNamed
        {
            get { return (uint)kind > 1u; }
        }

        /// <inheritdoc cref="IEnumerator"/>
        public bool MoveNext()
        {
            // Each call moves only the enumerator selected by kind, so the other one keeps
            // whatever position it had; false from the selected one means its container is
            // exhausted.
            switch(kind)
            {
                case Kind.Array:
                    return arrayEnumerator.MoveNext();

                case Kind.Object:
                    return objectEnumerator.MoveNext();

                // There is no source to move, so None reports the end at once; a loop driven by
                // MoveNext over a default enumerator runs zero times.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same dispatch as MoveNext, with &amp;&amp; so the dictionary enumerator is touched only
        /// when kind is Object; each method below through StepNext has this body and also moves the
        /// position.
        /// </summary>
        public bool Advance()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Step()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool StepForward()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Advances like MoveNext, so calling it only to inspect state skips a child.
        /// </summary>
        public bool Review()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Assess()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Gauge()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Measure()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Returns false at the end of the container or for a None tag.
        /// </summary>
        public bool TryAdvance()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Shares the fields with MoveNext, so over an object with two entries the third move in
        /// total, through any of these methods, returns false.
        /// </summary>
        public bool StepNext()
        {
            if (kind == Kind.Array)
                return arrayEnumerator.MoveNext();
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        #endregion Публичные поля и свойства
    }
    #endregion Структуры
}
