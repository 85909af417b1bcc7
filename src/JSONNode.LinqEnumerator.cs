/*
 * Lets LINQ and foreach read a JSON node's key-value pairs through the generic enumerator
 * interfaces. It wraps the node's own enumerator and passes its Current through. Each
 * GetEnumerator call builds a new LinqEnumerator on the same node, so separate enumerations keep
 * separate positions.
 */
using System.Collections;
using System.Collections.Generic;

namespace SimpleJSON;

public abstract partial class JSONNode
{
    public partial class LinqEnumerator : IEnumerator<KeyValuePair<string, JSONNode>>, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        private JSONNode node;
        private JSONNode.Enumerator enumerator;

        internal LinqEnumerator(JSONNode node)
        {
            this.node = node;
            // A null node leaves the enumerator at its default value.
            if (node != null)
            {
                enumerator = node.GetEnumerator();
            }
        }

        public KeyValuePair<string, JSONNode> Current
        {
            get
            {
                return enumerator.Current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return enumerator.Current;
            }
        }

        public void Dispose()
        {
            // Clearing the node makes any later Reset do nothing.
            node = null;
            enumerator = default(JSONNode.Enumerator);
        }

        public void Reset()
        {
            // Reset gets a fresh enumerator from the node to start again from the beginning.
            if (node != null)
            {
                enumerator = node.GetEnumerator();
            }
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            return new JSONNode.LinqEnumerator(node);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new JSONNode.LinqEnumerator(node);
        }
    }
}
