/*
 * Walks the children of a JSON node by dispatching every call on one stored kind value. For one
 * kind, a wrapped list enumerator supplies the items, and each item is paired with an empty key.
 * Other kinds read from or advance a wrapped key/value enumerator. The kind field only chooses
 * which enumerator is touched; the two enumerators hold the position. The pair-returning
 * properties only read the position and the bool methods move it. The many advancing methods
 * advance the list enumerator on the list kind and the key/value enumerator on the object kind;
 * the remaining kinds return false.
 */
using System.Collections.Generic;

namespace SimpleJSON;

public abstract partial class JSONNode
{
    public partial struct Enumerator
    {
        /// <summary>
        /// When the kind is Array, the list enumerator's current node comes
        /// back under an empty key. Any kind that matches neither test yields an empty key with a
        /// null node rather than throwing.
        /// </summary>
        public KeyValuePair<string, JSONNode> CurrentFromList
        {
            get
            {
                if (kind == Kind.Array)
                {
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                }
                if (kind == Kind.Object)
                {
                    return objectEnumerator.Current;
                }
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance1()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance2()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Uses the same selection as Current, so code that switches between the two reads the same
        /// pair. Reading it never advances either enumerator.
        /// </summary>
        public KeyValuePair<string, JSONNode> CurrentPairFromList
        {
            get
            {
                if (kind == Kind.Array)
                {
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                }
                if (kind == Kind.Object)
                {
                    return objectEnumerator.Current;
                }
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        /// <summary>
        /// The cast to uint makes this false only for kinds 0 and 1. Kind 2 gives 2 &gt; 1 and
        /// counts. A negative raw value wraps to a large unsigned number and also counts.
        /// </summary>
        public bool HasContent
        {
            get
            {
                return (uint)kind > 1u;
            }
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance3()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance4()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The array kind gives the list item under an empty key. The object kind passes the
        /// key/value enumerator's pair through. Anything else gives an empty key and a null node.
        /// </summary>
        public KeyValuePair<string, JSONNode> CurrentItemFromList
        {
            get
            {
                if (kind == Kind.Array)
                {
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                }
                if (kind == Kind.Object)
                {
                    return objectEnumerator.Current;
                }
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        /// <summary>
        /// The list kind reads the list enumerator and the object kind the key/value enumerator;
        /// every other kind falls back to an empty key with a null node.
        /// </summary>
        public KeyValuePair<string, JSONNode> CurrentElementFromList
        {
            get
            {
                if (kind == Kind.Array)
                {
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                }
                if (kind == Kind.Object)
                {
                    return objectEnumerator.Current;
                }
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance5()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Only a raw kind of 0 counts as invalid. Comparing the uint-cast value means any nonzero
        /// kind counts, including values outside the named members.
        /// </summary>
        public bool IsValidKind
        {
            get
            {
                return (uint)kind != 0u;
            }
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance6()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance7()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Applies the same unsigned test as HasContent: true for every kind except 0 and 1.
        /// </summary>
        public bool HasItems
        {
            get
            {
                return (uint)kind > 1u;
            }
        }

        /// <summary>
        /// Applies the same unsigned test as HasContent and HasItems, so all three always agree.
        /// </summary>
        public bool HasEntries
        {
            get
            {
                return (uint)kind > 1u;
            }
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance8()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance9()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The list kind pairs its item with an empty key. The object kind returns the
        /// key/value enumerator's pair. Every other kind yields an empty key and a null node.
        /// </summary>
        public KeyValuePair<string, JSONNode> CurrentValueFromList
        {
            get
            {
                if (kind == Kind.Array)
                {
                    return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
                }
                if (kind == Kind.Object)
                {
                    return objectEnumerator.Current;
                }
                return new KeyValuePair<string, JSONNode>(string.Empty, null);
            }
        }

        /// <summary>
        /// True for any nonzero raw kind, the same test as IsValid and IsSet.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return (uint)kind != 0u;
            }
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance10()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// The list kind advances the list enumerator and the object kind the key/value enumerator;
        /// every other kind returns false without moving.
        /// </summary>
        public bool Advance11()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }
            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Returns the same nonzero test as IsValid and IsActive.
        /// </summary>
        public bool IsSetKind
        {
            get
            {
                return (uint)kind != 0u;
            }
        }
    }
}
