/*
 * Gives JSONNode.Enumerator its constructors and the members that read and advance it. Each
 * constructor sets kind and wraps either a list enumerator for arrays or a dictionary enumerator
 * for objects, and leaves the other field at its default. The Entry properties return the current
 * pair: array items come with an empty key, object entries are returned as they are, and any other
 * kind gives an empty key with a null node. The Advance methods move whichever enumerator kind
 * selects. Because the struct holds struct enumerators, a copy keeps its own position, so
 * advancing a copy does not move the original.
 */
using System.Collections.Generic;

namespace SimpleJSON;

public abstract partial class JSONNode
{
	public partial struct Enumerator
	{
		/// <summary>
		/// Arrays have no keys, so array items are paired with string.Empty. The value is
		/// meaningful only after an Advance call has returned true.
		/// </summary>
		public KeyValuePair<string, JSONNode> EntryA
		{
			get
			{
				switch (kind)
				{
				case Kind.Array:
					return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
				case Kind.Object:
					return objectEnumerator.Current;
				default:
					return new KeyValuePair<string, JSONNode>(string.Empty, null);
				}
			}
		}

		public KeyValuePair<string, JSONNode> EntryB
		{
			get
			{
				switch (kind)
				{
				case Kind.Array:
					return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
				case Kind.Object:
					return objectEnumerator.Current;
				default:
					return new KeyValuePair<string, JSONNode>(string.Empty, null);
				}
			}
		}

		/// <summary>
		/// default(Enumerator) never runs a constructor, so its kind is 0 and this is false.
		/// </summary>
		public bool IsValidA => kind != 0;

		/// <summary>
		/// Compares the numeric value of kind, so it is true for any kind whose value is above 1.
		/// </summary>
		public bool IsComposite => (uint)kind > 1u;

		public KeyValuePair<string, JSONNode> EntryC
		{
			get
			{
				switch (kind)
				{
				case Kind.Array:
					return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
				case Kind.Object:
					return objectEnumerator.Current;
				default:
					return new KeyValuePair<string, JSONNode>(string.Empty, null);
				}
			}
		}

		public KeyValuePair<string, JSONNode> EntryD
		{
			get
			{
				switch (kind)
				{
				case Kind.Array:
					return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
				case Kind.Object:
					return objectEnumerator.Current;
				default:
					return new KeyValuePair<string, JSONNode>(string.Empty, null);
				}
			}
		}

		/// <summary>
		/// For an array this moves the list enumerator and for an object the dictionary enumerator;
		/// for any other kind it returns false and moves nothing.
		/// </summary>
		public bool Advance12()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		/// <summary>
		/// Every field of the struct is assigned, so the unused dictionary enumerator is set to its
		/// default.
		/// </summary>
		public Enumerator(List<JSONNode>.Enumerator arrayEnumerator)
		{
			kind = Kind.Array;
			objectEnumerator = default(Dictionary<string, JSONNode>.Enumerator);
			this.arrayEnumerator = arrayEnumerator;
		}

		public bool IsCompositeB => (uint)kind > 1u;

		public KeyValuePair<string, JSONNode> EntryE
		{
			get
			{
				// The same choice as EntryA, written with if statements: the array item, then the
				// object entry, then an empty key with null.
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

		public bool Advance13()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		public bool Advance14()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		public bool Advance15()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		public bool Advance16()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		public KeyValuePair<string, JSONNode> EntryF
		{
			get
			{
				switch (kind)
				{
				case Kind.Array:
					return new KeyValuePair<string, JSONNode>(string.Empty, arrayEnumerator.Current);
				case Kind.Object:
					return objectEnumerator.Current;
				default:
					return new KeyValuePair<string, JSONNode>(string.Empty, null);
				}
			}
		}

		public bool Advance17()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		public KeyValuePair<string, JSONNode> EntryG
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

		public bool IsCompositeC => (uint)kind > 1u;

		public bool Advance18()
		{
			if (kind == Kind.Array)
			{
				return arrayEnumerator.MoveNext();
			}
			return kind == Kind.Object && objectEnumerator.MoveNext();
		}

		/// <summary>
		/// Every field of the struct is assigned, so the unused list enumerator is set to its
		/// default.
		/// </summary>
		public Enumerator(Dictionary<string, JSONNode>.Enumerator objectEnumerator)
		{
			kind = Kind.Object;
			this.objectEnumerator = objectEnumerator;
			arrayEnumerator = default(List<JSONNode>.Enumerator);
		}

		/// <summary>
		/// Has the same test as IsValidA, so it is false for default(Enumerator).
		/// </summary>
		public bool IsValidB => kind != 0;

		public bool IsCompositeD => (uint)kind > 1u;
	}
}
