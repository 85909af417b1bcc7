using System.Collections;
using System.Collections.Generic;

public abstract partial class JsonNode
{
    public partial class LinqEnumerator : IEnumerator<KeyValuePair<string, JsonNode>>, IEnumerable<KeyValuePair<string, JsonNode>>
    {
        internal LinqEnumerator(JsonNode node)
        {
            VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV = node;
            if (VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV != null)
            {
                WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV.GetEnumerator();
            }
        }

        public KeyValuePair<string, JsonNode> Current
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
            WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = default(JsonNode.Enumerator);
        }

        public void Reset()
        {
            if (VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV != null)
            {
                WVWVVVWVWWWWVVVVVWWWWWVWVVWWVVWWVWWWVWVVWWWVWVV = VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV.GetEnumerator();
            }
        }

        public IEnumerator<KeyValuePair<string, JsonNode>> GetEnumerator()
        {
            return new JsonNode.LinqEnumerator(VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new JsonNode.LinqEnumerator(VVVVVVVWWWWVWVVWVWVWVVVWWWWWVVVWWVVWWWWWWVVVWVV);
        }
    }
}
