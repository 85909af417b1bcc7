/*
 * Wraps a JSONNode.Enumerator in two views. KeyEnumerator is a struct that yields only the string
 * key of each pair. PairEnumerator is a class that yields whole key and node pairs through the
 * standard IEnumerator and IEnumerable interfaces. Both pass every advance call to the wrapped
 * enumerator and read the current pair from it, so a current value means something only after an
 * advance has returned true. PairEnumerator keeps its source node so Reset and GetEnumerator can
 * start a fresh pass over it, and Dispose drops both the node and the wrapped enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace SimpleJSON;

public abstract partial class JSONNode
{
    public partial struct KeyEnumerator
    {
        /// <summary>
        /// Returning this from a struct hands back a copy, so a foreach over the result advances
        /// the copy and leaves this value's position unchanged; the other GetEnumerator variants
        /// below behave the same way.
        /// </summary>
        public JSONNode.KeyEnumerator GetEnumerator21() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey() {
            // Takes the key from the pair the wrapped enumerator currently points at; only the key
            // half of that pair leaves this struct.
            return enumerator.CurrentPair1().Key;
        }
        public JSONNode.KeyEnumerator GetEnumerator2() {
            return this;
        }
        public string Current {
            get {
                // The key of the wrapped enumerator's current pair, which should be read only
                // after MoveNext has returned true.
                return enumerator.Current.Key;
            }
        }
        public JSONNode.KeyEnumerator GetEnumerator3() {
            return this;
        }
        public bool MoveNext() {
            // Advancing is handed entirely to the wrapped enumerator, whose result says whether a
            // key is available; the MoveNext variants below do the same through other advance
            // methods.
            return enumerator.MoveNext();
        }
        public JSONNode.KeyEnumerator GetEnumerator4() {
            return this;
        }
        public bool MoveNext2() {
            return enumerator.Advance2();
        }
        public JSONNode.KeyEnumerator GetEnumerator5() {
            return this;
        }
        public bool MoveNext3() {
            return enumerator.Advance3();
        }
        public JSONNode.KeyEnumerator GetEnumerator6() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey2() {
            return enumerator.CurrentPair2().Key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey3() {
            return enumerator.CurrentPair3().Key;
        }
        public JSONNode.KeyEnumerator GetEnumerator7() {
            return this;
        }
        public JSONNode.KeyEnumerator GetEnumerator8() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey4() {
            return enumerator.CurrentPair4().Key;
        }
        public JSONNode.KeyEnumerator GetEnumerator9() {
            return this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey5() {
            return enumerator.CurrentPair5().Key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey6() {
            return enumerator.CurrentPair6().Key;
        }
        public JSONNode.KeyEnumerator GetEnumerator10() {
            return this;
        }
        public JSONNode.KeyEnumerator GetEnumerator11() {
            return this;
        }
        /// <summary>
        /// The wrapped enumerator is this struct's only state, and every member reads or advances
        /// it.
        /// </summary>
        public KeyEnumerator(JSONNode.Enumerator parameter) {
            enumerator = parameter;
        }
        public bool MoveNext4() {
            return enumerator.Advance4();
        }
        public JSONNode.KeyEnumerator GetEnumerator12() {
            return this;
        }
        public JSONNode.KeyEnumerator GetEnumerator13() {
            return this;
        }
        public JSONNode.KeyEnumerator GetEnumerator14() {
            return this;
        }
        public bool MoveNext5() {
            return enumerator.Advance4();
        }
        public bool MoveNext6() {
            return enumerator.Advance3();
        }
        /// <summary>
        /// Chains to the other constructor after wrapping the list enumerator in a
        /// JSONNode.Enumerator, so a list source goes through the same wrapper as any other.
        /// </summary>
        public KeyEnumerator(List<JSONNode>.Enumerator listEnumerator) : this(new JSONNode.Enumerator(listEnumerator)) {
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey7() {
            return enumerator.CurrentPair2().Key;
        }
        public bool MoveNext7() {
            return enumerator.Advance5();
        }
        public bool MoveNext8() {
            return enumerator.Advance6();
        }
        public bool MoveNext9() {
            return enumerator.Advance7();
        }
        public JSONNode.KeyEnumerator GetEnumerator15() {
            return this;
        }
        public bool MoveNext10() {
            return enumerator.Advance8();
        }
        public bool MoveNext11() {
            return enumerator.Advance9();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey8() {
            return enumerator.CurrentPair7().Key;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey9() {
            return enumerator.CurrentPair8().Key;
        }
        public bool MoveNext12() {
            return enumerator.Advance10();
        }
        public JSONNode.KeyEnumerator GetEnumerator16() {
            return this;
        }
        public bool MoveNext13() {
            return enumerator.Advance5();
        }
        public bool MoveNext14() {
            return enumerator.Advance11();
        }
        public bool MoveNext15() {
            return enumerator.Advance12();
        }
        public bool MoveNext16() {
            return enumerator.Advance13();
        }
        public JSONNode.KeyEnumerator GetEnumerator17() {
            return this;
        }
        public bool MoveNext17() {
            return enumerator.Advance14();
        }
        public bool MoveNext18() {
            return enumerator.Advance5();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey10() {
            return enumerator.CurrentPair7().Key;
        }
        public JSONNode.KeyEnumerator GetEnumerator18() {
            return this;
        }
        public bool MoveNext19() {
            return enumerator.Advance15();
        }
        public bool MoveNext20() {
            return enumerator.Advance16();
        }
        public bool MoveNext21() {
            return enumerator.Advance17();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string CurrentKey11() {
            return enumerator.CurrentPair9().Key;
        }
        public bool MoveNext22() {
            return enumerator.Advance18();
        }
        public JSONNode.KeyEnumerator GetEnumerator19() {
            return this;
        }
        public JSONNode.KeyEnumerator GetEnumerator20() {
            return this;
        }
        public bool MoveNext23() {
            return enumerator.Advance19();
        }
    }

    public partial class PairEnumerator : IEnumerator<KeyValuePair<string, JSONNode>>, IEnumerator, IDisposable, IEnumerable<KeyValuePair<string, JSONNode>>, IEnumerable
    {
        /// <summary>
        /// The source node, kept so Reset and GetEnumerator can start over from it; it is null
        /// after Dispose.
        /// </summary>
        JSONNode node;
        /// <summary>
        /// The live position, rebuilt by Reset and cleared to its default by Dispose.
        /// </summary>
        JSONNode.Enumerator enumerator;
        internal PairEnumerator(JSONNode node)
        {
            this.node = node;
            // Reset takes a fresh enumerator from the node, so a new instance is ready for
            // MoveNext at once.
            Reset();
        }
        public void Reset()
        {
            // With a null node the enumerator is left as it is, so a Reset after Dispose keeps the
            // default value instead of throwing.
            if (node != null)
            {
                enumerator = node.GetEnumerator();
            }
        }
        object IEnumerator.Current
        {
            get
            {
                // The non-generic Current returns the pair boxed as an object.
                return enumerator.CurrentPair3();
            }
        }
        public void Dispose()
        {
            // Once the node is dropped, later GetEnumerator calls build instances over a null
            // node, and their enumerator stays at its default.
            node = null;
            enumerator = default(JSONNode.Enumerator);
        }
        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            // Each call returns a separate instance with its own position, so enumerating through
            // it does not move this object's enumerator.
            return new JSONNode.PairEnumerator(node);
        }
        public void Dispose2()
        {
            node = null;
            enumerator = default(JSONNode.Enumerator);
        }
        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator2()
        {
            return new JSONNode.PairEnumerator(node);
        }
        public bool MoveNext()
        {
            // Passed to the wrapped enumerator; the result tells whether Current now holds another
            // pair.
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
        public KeyValuePair<string, JSONNode> Current
        {
            get
            {
                // This is valid only after MoveNext has returned true; before that, the wrapped
                // enumerator decides what is returned.
                return enumerator.CurrentPair10();
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path also builds a new instance over the same node.
            return new JSONNode.PairEnumerator(node);
        }
        public void Dispose3()
        {
            node = null;
            enumerator = default(JSONNode.Enumerator);
        }
        [System.Runtime.CompilerServices.SpecialName]
        object CurrentObject()
        {
            return enumerator.CurrentPair8();
        }
    }
}
