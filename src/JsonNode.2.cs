using System.Collections;
using System.Collections.Generic;
using System;

public abstract partial class JsonNode
{
    public partial struct KeyEnumerator
    {
        public JsonNode.KeyEnumerator GetEnumerator() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair1().Key;
        }
        public JsonNode.KeyEnumerator GetEnumerator2() {
            return this;
        }
        public string Current {
            get {
                return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Current.Key;
            }
        }
        public JsonNode.KeyEnumerator GetEnumerator3() {
            return this;
        }
        public bool MoveNext() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance1();
        }
        public JsonNode.KeyEnumerator GetEnumerator4() {
            return this;
        }
        public bool MoveNext2() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance2();
        }
        public JsonNode.KeyEnumerator GetEnumerator5() {
            return this;
        }
        public bool MoveNext3() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance3();
        }
        public JsonNode.KeyEnumerator GetEnumerator6() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey2() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair2().Key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey3() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair3().Key;
        }
        public JsonNode.KeyEnumerator GetEnumerator7() {
            return this;
        }
        public JsonNode.KeyEnumerator GetEnumerator8() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey4() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair4().Key;
        }
        public JsonNode.KeyEnumerator GetEnumerator9() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey5() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair5().Key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey6() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair6().Key;
        }
        public JsonNode.KeyEnumerator GetEnumerator10() {
            return this;
        }
        public JsonNode.KeyEnumerator GetEnumerator11() {
            return this;
        }
        public KeyEnumerator(JsonNode.Enumerator parameter) {
            WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = parameter;
        }
        public bool MoveNext4() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance4();
        }
        public JsonNode.KeyEnumerator GetEnumerator12() {
            return this;
        }
        public JsonNode.KeyEnumerator GetEnumerator13() {
            return this;
        }
        public JsonNode.KeyEnumerator GetEnumerator14() {
            return this;
        }
        public bool MoveNext5() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance4();
        }
        public bool MoveNext6() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance3();
        }
        public KeyEnumerator(List<JsonNode>.Enumerator listEnumerator) : this(new JsonNode.Enumerator(listEnumerator)) {
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey7() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair2().Key;
        }
        public bool MoveNext7() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance5();
        }
        public bool MoveNext8() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance6();
        }
        public bool MoveNext9() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance7();
        }
        public JsonNode.KeyEnumerator GetEnumerator15() {
            return this;
        }
        public bool MoveNext10() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance8();
        }
        public bool MoveNext11() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance9();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey8() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair7().Key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey9() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair8().Key;
        }
        public bool MoveNext12() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance10();
        }
        public JsonNode.KeyEnumerator GetEnumerator16() {
            return this;
        }
        public bool MoveNext13() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance5();
        }
        public bool MoveNext14() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance11();
        }
        public bool MoveNext15() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance12();
        }
        public bool MoveNext16() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance13();
        }
        public JsonNode.KeyEnumerator GetEnumerator17() {
            return this;
        }
        public bool MoveNext17() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance14();
        }
        public bool MoveNext18() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance5();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey10() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair7().Key;
        }
        public JsonNode.KeyEnumerator GetEnumerator18() {
            return this;
        }
        public bool MoveNext19() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance15();
        }
        public bool MoveNext20() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance16();
        }
        public bool MoveNext21() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance17();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey11() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.CurrentPair9().Key;
        }
        public bool MoveNext22() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance18();
        }
        public JsonNode.KeyEnumerator GetEnumerator19() {
            return this;
        }
        public JsonNode.KeyEnumerator GetEnumerator20() {
            return this;
        }
        public bool MoveNext23() {
            return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Advance19();
        }
    }

    public partial class PairEnumerator : IEnumerator<KeyValuePair<string, JsonNode>>, IEnumerator, IDisposable, IEnumerable<KeyValuePair<string, JsonNode>>, IEnumerable
    {
        JsonNode node;
        JsonNode.Enumerator enumerator;
        public void Reset()
        {
            if (JsonNode.NotEqual(node, null))
            {
                enumerator = node.GetEnumerator();
            }
        }
        object IEnumerator.Current
        {
            get
            {
                return enumerator.CurrentPair3();
            }
        }
        public void Dispose()
        {
            node = null;
            enumerator = default(JsonNode.Enumerator);
        }
        public IEnumerator<KeyValuePair<string, JsonNode>> GetEnumerator()
        {
            return new JsonNode.PairEnumerator(node);
        }
        public void Dispose2()
        {
            node = null;
            enumerator = default(JsonNode.Enumerator);
        }
        public IEnumerator<KeyValuePair<string, JsonNode>> GetEnumerator2()
        {
            return new JsonNode.PairEnumerator(node);
        }
        public bool MoveNext()
        {
            return enumerator.Advance20();
        }
        public bool MoveNext2()
        {
            return enumerator.Advance17();
        }
        public bool MoveNext3()
        {
            return enumerator.Advance8();
        }
        public KeyValuePair<string, JsonNode> Current
        {
            get
            {
                return enumerator.CurrentPair10();
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new JsonNode.PairEnumerator(node);
        }
        public void Dispose3()
        {
            node = null;
            enumerator = default(JsonNode.Enumerator);
        }
        [System.Runtime.CompilerServices.SpecialName]
        object CurrentObject()
        {
            return enumerator.CurrentPair8();
        }
    }
}
