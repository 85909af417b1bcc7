using System.Collections;
using System.Collections.Generic;

namespace SimpleJSON;

public abstract partial class JSONNode
{
    public partial class LinqEnumerator : IEnumerator<KeyValuePair<string, JSONNode>>, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        private JSONNode VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV;
        private JSONNode.Enumerator WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV;

        internal LinqEnumerator(JSONNode node)
        {
            VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV = node;
            if (VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV != null)
            {
                WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV.GetEnumerator();
            }
        }

        public KeyValuePair<string, JSONNode> Current
        {
            get
            {
                return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV.Current;
            }
        }

        public void Dispose()
        {
            VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV = null;
            WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = default(JSONNode.Enumerator);
        }

        public void Reset()
        {
            if (VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV != null)
            {
                WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV.GetEnumerator();
            }
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            return new JSONNode.LinqEnumerator(VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new JSONNode.LinqEnumerator(VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV);
        }
    }
}
