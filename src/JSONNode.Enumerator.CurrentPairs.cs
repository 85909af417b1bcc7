/*
 * Adds more ways to read and move the enumerator, all built on the same dispatch over the stored
 * kind tag. The pair readers wrap the list enumerator's current node under an empty key for Array,
 * pass the dictionary enumerator's pair through for Object, and give an empty key with a null node
 * otherwise; none of them moves the position. Poll, Inspect, Examine and Scan test (uint)kind > 1,
 * and Verify, Validate, Confirm, Sense and Detect test kind != 0; these read only the tag.
 * Advance19, Advance20, Probe, Test, Check, Peek and Query each call MoveNext on the selected
 * enumerator, so each call moves one child forward.
 */
namespace SimpleJSON;

public abstract partial class JSONNode {
    public partial struct Enumerator {
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair1() {
            // A list has no keys, so the current node is paired with string.Empty; over a list
            // holding nodes a, b, c, two successful moves leave this returning ("", b).
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            // The dictionary enumerator already yields the string key with its node, so its pair
            // is returned unchanged.
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            // None, or any raw value outside the named members, reaches this fallback instead of
            // throwing, so the Value of the returned pair is null here.
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        /// <summary>
        /// True only when the raw kind read as unsigned exceeds 1: None (0) and Array (1) give
        /// false, Object (2) gives true, and a negative raw value such as -1 becomes 4294967295 and
        /// also gives true.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Poll() {
            return (uint)kind > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair2() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair3() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        /// <summary>
        /// Same unsigned test as Poll; it reads the tag only and never moves either enumerator.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Inspect() {
            return (uint)kind > 1u;
        }

        /// <summary>
        /// Same three-way selection as CurrentPair1, so repeated reads between two moves return the
        /// same pair.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair4() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        /// <summary>
        /// False only for raw kind 0 (None); Array, Object and any other nonzero value give true,
        /// so this accepts Array where Poll rejects it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Verify() {
            return (uint)kind != 0u;
        }

        /// <summary>
        /// Moves the selected enumerator by one; the &amp;&amp; short-circuit leaves the dictionary
        /// enumerator untouched unless kind is Object, and None returns false without touching
        /// either field.
        /// </summary>
        public bool Advance19() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Same nonzero test as Verify.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Validate() {
            return (uint)kind != 0u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair5() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        public bool Advance20() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Calls MoveNext, so it moves the position; reading the current child without moving needs
        /// one of the pair readers instead.
        /// </summary>
        public bool Probe() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Moves exactly like Advance19; calling it and then MoveNext steps past two children.
        /// </summary>
        public bool Test() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Confirm() {
            return (uint)kind != 0u;
        }

        /// <summary>
        /// Also advances, and returns false once the selected enumerator has gone past its last
        /// child.
        /// </summary>
        public bool Check() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair6() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        /// <summary>
        /// Unsigned greater-than-one test, matching Poll and Inspect.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Examine() {
            return (uint)kind > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Scan() {
            return (uint)kind > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair7() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        /// <summary>
        /// Nonzero test, matching Verify; an enumerator created with default has kind 0 and gives
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Sense() {
            return (uint)kind != 0u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair8() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
            }
            if (kind == JSONNode.Enumerator.Kind.Object) {
                return objectEnumerator.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        /// <summary>
        /// Advances one step like MoveNext, so two calls in a row move two children forward.
        /// </summary>
        public bool Peek() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }

        /// <summary>
        /// Same nonzero test as Verify and Sense.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool Detect() {
            return (uint)kind != 0u;
        }

        /// <summary>
        /// All advancing methods work on the same stored enumerators, so mixing them still counts
        /// one move per call; over a three-node list the fourth move in total, through any of them,
        /// returns false.
        /// </summary>
        public bool Query() {
            if (kind == JSONNode.Enumerator.Kind.Array) {
                return arrayEnumerator.MoveNext();
            }
            return kind == JSONNode.Enumerator.Kind.Object && objectEnumerator.MoveNext();
        }
    }
}
