/*
 * Holds the enumerator's state: a kind tag and one enumerator for each container shape, of which
 * only the one matching the tag is read or moved. The Kind values fix the meaning of the numeric
 * tests used across the struct: 0 is None, 1 is Array, 2 is Object. The Advance methods call
 * MoveNext on the chosen enumerator, the IsValid letters test for a nonzero tag, the IsObjectKind
 * methods reject only None and Array, and most pair readers return the current child. Because
 * Enumerator is a struct holding struct enumerators, copying it copies the tag and both positions,
 * so moving a copy leaves the original where it was.
 */
namespace SimpleJSON;

public abstract partial class JSONNode
{
    public partial struct Enumerator
    {
        /// <summary>
        /// Chooses which of the two enumerators below is active; its default value 0 (None) makes
        /// every reader return an empty key with a null node and every advancing method return
        /// false.
        /// </summary>
        private JSONNode.Enumerator.Kind kind;
        /// <summary>
        /// Position within a list of child nodes, used only when kind is Array. It is moved in
        /// place through this field; List&lt;T&gt;.Enumerator.MoveNext throws
        /// InvalidOperationException if the list was changed after the enumerator was created.
        /// </summary>
        private System.Collections.Generic.List<JSONNode>.Enumerator arrayEnumerator;
        /// <summary>
        /// Position within a string-keyed map of children, used only when kind is Object; its
        /// Current already carries the key, so readers return it as is.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, JSONNode>.Enumerator objectEnumerator;

        /// <summary>
        /// The numeric values matter: the (uint)kind &gt; 1 and kind != 0 tests elsewhere rely on
        /// None being 0 and Array being 1.
        /// </summary>
        private enum Kind
        {
            /// <summary>
            /// Also the default of the kind field, so a default-initialized enumerator has no
            /// source and reports the end on its first move.
            /// </summary>
            None = 0,
            Array = 1,
            Object = 2
        }

        /// <summary>
        /// Array and Object each move their own enumerator; any other kind returns false, and the
        /// &amp;&amp; leaves the dictionary enumerator untouched unless kind is Object.
        /// </summary>
        public bool Advance21()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Excludes only None and Array, so it always agrees with (uint)kind &gt; 1: Object (2)
        /// gives true, and so does any raw value other than 0 and 1, negative ones included.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsObjectKind()
        {
            return kind != Kind.None && kind != Kind.Array;
        }

        public bool Advance22()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Advance23()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// default here is Kind.None (0), so this is the same nonzero test as IsValid.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsValidC()
        {
            return kind != default;
        }

        /// <summary>
        /// Same nonzero test as IsValidC.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsValidD()
        {
            return kind != default;
        }

        public bool Advance24()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Advance25()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Array wraps the list node with an empty key, Object returns the dictionary pair
        /// unchanged, and any other kind gives an empty key with a null node.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<System.String, JSONNode> CurrentPair9()
        {
            if (kind == Kind.Array)
            {
                return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, arrayEnumerator.Current);
            }

            if (kind == Kind.Object)
            {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, null);
        }

        /// <summary>
        /// Moves one step on the selected enumerator, with the same result as MoveNext.
        /// </summary>
        public bool Advance26()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<System.String, JSONNode> CurrentPair10()
        {
            if (kind == Kind.Array)
            {
                return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, arrayEnumerator.Current);
            }

            if (kind == Kind.Object)
            {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<System.String, JSONNode> CurrentPair11()
        {
            if (kind == Kind.Array)
            {
                return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, arrayEnumerator.Current);
            }

            if (kind == Kind.Object)
            {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, null);
        }

        /// <summary>
        /// Advances like the other Advance methods; the end of the container shows as false.
        /// </summary>
        public bool Advance27()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        public bool Advance28()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsValidE()
        {
            return kind != default;
        }

        /// <summary>
        /// Same two exclusions as IsObjectKind, so the results match for every kind value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsObjectKind2()
        {
            return kind != Kind.None && kind != Kind.Array;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsObjectKind3()
        {
            return kind != Kind.None && kind != Kind.Array;
        }

        /// <summary>
        /// Same selection as Current, so reading it between moves returns the same pair each time.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<System.String, JSONNode> GetEntry()
        {
            if (kind == Kind.Array)
            {
                return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, arrayEnumerator.Current);
            }

            if (kind == Kind.Object)
            {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<System.String, JSONNode> GetPair()
        {
            if (kind == Kind.Array)
            {
                return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, arrayEnumerator.Current);
            }

            return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, null);
        }

        /// <summary>
        /// Since every advancing method acts on the same fields, alternating this with MoveNext
        /// still advances once per call.
        /// </summary>
        public bool Advance29()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Nonzero test on the tag, the same as IsValidC and IsValidE.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsValidF()
        {
            return kind != default;
        }

        public bool Advance30()
        {
            if (kind == Kind.Array)
            {
                return arrayEnumerator.MoveNext();
            }

            return kind == Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Same three-way selection as GetEntry; it reads the position without moving it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<System.String, JSONNode> GetItem()
        {
            if (kind == Kind.Array)
            {
                return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, arrayEnumerator.Current);
            }

            if (kind == Kind.Object)
            {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<System.String, JSONNode>(System.String.Empty, null);
        }
    }
}
