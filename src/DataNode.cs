using System.Collections.Generic;

public abstract partial class DataNode
{
	public partial struct Enumerator
	{
		public KeyValuePair<string, DataNode> EntryA
		{
			get
			{
				switch (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV)
				{
				case NodeKind.Array:
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				case (NodeKind)7:
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				default:
					return new KeyValuePair<string, DataNode>(string.Empty, null);
				}
			}
		}

		public KeyValuePair<string, DataNode> EntryB
		{
			get
			{
				switch (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV)
				{
				case NodeKind.Items:
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				case (NodeKind)8:
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				default:
					return new KeyValuePair<string, DataNode>(string.Empty, null);
				}
			}
		}

		public bool IsValid => WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0;

		public bool IsComposite => (uint)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;

		public KeyValuePair<string, DataNode> EntryC
		{
			get
			{
				switch (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV)
				{
				case NodeKind.Items:
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				case (NodeKind)7:
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				default:
					return new KeyValuePair<string, DataNode>(string.Empty, null);
				}
			}
		}

		public KeyValuePair<string, DataNode> EntryD
		{
			get
			{
				switch (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV)
				{
				case NodeKind.Items:
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				case (NodeKind)7:
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				default:
					return new KeyValuePair<string, DataNode>(string.Empty, null);
				}
			}
		}

		public bool MoveNextA()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Items)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (NodeKind)5 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public Enumerator(List<DataNode>.Enumerator arrayEnumerator)
		{
			WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV = NodeKind.Array;
			WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW = default(Dictionary<string, DataNode>.Enumerator);
			VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW = arrayEnumerator;
		}

		public bool IsCompositeB => (uint)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;

		public KeyValuePair<string, DataNode> EntryE
		{
			get
			{
				if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Array)
				{
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				}
				if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Array)
				{
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				}
				return new KeyValuePair<string, DataNode>(string.Empty, null);
			}
		}

		public bool MoveNextB()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Items)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != (NodeKind)4 || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public bool MoveNextC()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Array)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (NodeKind)5 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public bool MoveNextD()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Items)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != NodeKind.Items || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public bool MoveNextE()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Array)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (NodeKind)6 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public KeyValuePair<string, DataNode> EntryF
		{
			get
			{
				switch (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV)
				{
				case NodeKind.Items:
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				case (NodeKind)4:
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				default:
					return new KeyValuePair<string, DataNode>(string.Empty, null);
				}
			}
		}

		public bool MoveNextF()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Items)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != (NodeKind)5 || WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public KeyValuePair<string, DataNode> EntryG
		{
			get
			{
				if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Items)
				{
					return new KeyValuePair<string, DataNode>(string.Empty, VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.Current);
				}
				if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Object)
				{
					return WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.Current;
				}
				return new KeyValuePair<string, DataNode>(string.Empty, null);
			}
		}

		public bool IsCompositeC => (uint)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;

		public bool MoveNextG()
		{
			if (WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == NodeKind.Array)
			{
				return VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW.MoveNext();
			}
			return WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV == (NodeKind)7 && WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW.MoveNext();
		}

		public Enumerator(Dictionary<string, DataNode>.Enumerator objectEnumerator)
		{
			WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV = NodeKind.Object;
			WVVVVWWVWWVWWVVWVWVWVWWVVVWWVVWVVVVVVWWVWVWVWWW = objectEnumerator;
			VVVVVWWWVWVWVWVVVWVVVVWVWVWVVWWVWVVVWVVVWVWVWWW = default(List<DataNode>.Enumerator);
		}

		public bool IsValidB => WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV != 0;

		public bool IsCompositeD => (uint)WVWWVWWWWVVWVWWVWWVVWVVVVVWWVWVWWVVWWWWVVVVVWWV > 1u;
	}
}
