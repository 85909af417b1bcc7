namespace SimpleJSON;

public abstract partial class JSONNode {

	public partial class LinqEnumerator : System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, JSONNode>>, System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, JSONNode>>, System.Collections.IEnumerable {

		/// <summary>
		/// Builds a new instance of this same class from the stored node, so the
		/// non-generic enumeration path gets its own object.
		/// </summary>
		private System.Collections.IEnumerator CreateEnumerator() {

			return new JSONNode.LinqEnumerator(node);

		}

		public bool MoveNext() {

			// Advancing is passed straight to the inner object, and its bool result tells the
			// caller whether another name and node pair is available.
			return enumerator.Advance23();

		}

		/// <summary>
		/// SpecialName marks this accessor as a special member for the runtime and tools.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.KeyValuePair<string, JSONNode> GetCurrent() {

			// Reads the current pair from the inner object, which is meaningful only after
			// MoveNext has returned true.
			return enumerator.CurrentPair11();

		}

		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.KeyValuePair<string, JSONNode> GetCurrent2() {

			// Makes the same call as the accessor above, so both always return the same current
			// pair.
			return enumerator.CurrentPair11();

		}
	}
}
