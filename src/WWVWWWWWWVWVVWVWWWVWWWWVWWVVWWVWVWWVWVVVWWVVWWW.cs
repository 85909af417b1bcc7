namespace SimpleJSON;

public abstract partial class JSONNode {
    public partial struct Enumerator {
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair1() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)4) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Poll() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair2() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.WVVWVWWVWWVVVWVVVWVWVVWVWWWWWVWVWVWWVWVWWVWVVWV) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair3() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)4) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Inspect() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair4() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)5) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Verify() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0u;
        }

        public bool Advance19() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)7 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Validate() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair5() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)8) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        public bool Advance20() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)6 || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }

        public bool Probe() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)6 || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }

        public bool Test() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)3 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Confirm() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0u;
        }

        public bool Check() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)7 || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair6() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Examine() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Scan() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair7() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)3) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Sense() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0u;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.KeyValuePair<string, JSONNode> CurrentPair8() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
            }
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)3) {
                return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
            }
            return new System.Collections.Generic.KeyValuePair<string, JSONNode>(string.Empty, null);
        }

        public bool Peek() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VWVWVWWWVWVVVVVWVVVVVWWVWWWVWWWVWWWVWWWVWWWWVWW) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)5 || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool Detect() {
            return (uint)(int)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0u;
        }

        public bool Query() {
            if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW.VVWWWWWVVWVWVWWVWWWVVVVVWVWWVVWWWVVWWWVWWWVWWVV) {
                return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
            }
            return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (JSONNode.Enumerator.VWVWWVVVVWWVWVWWWVVVVVWVVWVWWWVWWWWWWWVWVWWVWVW)4 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
        }
    }
}
