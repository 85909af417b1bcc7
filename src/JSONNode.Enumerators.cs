/*
 * Wraps a node's child iterator in two structs: ValueEnumerator yields child nodes and
 * KeyEnumerator yields entry names. Each constructor turns a dictionary or list iterator into one
 * Enumerator field. Every other member forwards to that field: it returns the wrapper itself,
 * passes a bool check through, or picks the Value or Key from an item the field returns.
 */
using System.Collections.Generic;

namespace SimpleJSON;

public abstract partial class JSONNode
{
	public partial struct ValueEnumerator
	{
		private Enumerator enumerator;

		public ValueEnumerator(Enumerator enumerator)
		{
			this.enumerator = enumerator;
		}

		/// <summary>
		/// Wraps the dictionary iterator and chains to the constructor taking an Enumerator, so
		/// both sources are read through the same field.
		/// </summary>
		public ValueEnumerator(Dictionary<string, JSONNode>.Enumerator dictEnumerator) : this(new Enumerator(dictEnumerator))
		{
		}

		/// <summary>
		/// The list source takes the same route, so later members need not know which kind of node
		/// they walk.
		/// </summary>
		public ValueEnumerator(List<JSONNode>.Enumerator listEnumerator) : this(new Enumerator(listEnumerator))
		{
		}

		public JSONNode Current
		{
			get
			{
				// Only the Value half of the wrapped enumerator's current item is returned; its
				// key is dropped.
				return enumerator.Current.Value;
			}
		}

		public ValueEnumerator GetEnumerator()
		{
			// Returns this struct by value, so the caller gets a copy; the As... members below do
			// the same.
			return this;
		}

		public ValueEnumerator AsEnumerator()
		{
			return this;
		}

		public ValueEnumerator AsValues()
		{
			return this;
		}

		public ValueEnumerator AsSequence()
		{
			return this;
		}

		public ValueEnumerator AsIterator()
		{
			return this;
		}

		public ValueEnumerator AsCursor()
		{
			return this;
		}

		public ValueEnumerator AsWalker()
		{
			return this;
		}

		public ValueEnumerator AsStream()
		{
			return this;
		}

		public ValueEnumerator AsSource()
		{
			return this;
		}

		public ValueEnumerator AsView()
		{
			return this;
		}

		public ValueEnumerator AsRange()
		{
			return this;
		}

		public ValueEnumerator AsSet()
		{
			return this;
		}

		public ValueEnumerator AsFlow()
		{
			return this;
		}

		public ValueEnumerator AsChain()
		{
			return this;
		}

		public ValueEnumerator AsLoop()
		{
			return this;
		}

		public bool MoveNext()
		{
			// Each check returns the wrapped enumerator's answer unchanged; Probe and RetryProbe
			// call the same method, as do TryTest and RetryTest, so each pair gives identical
			// results.
			return enumerator.MoveNext();
		}

		public bool RetryProbe()
		{
			return enumerator.Probe();
		}

		public bool TryTest()
		{
			return enumerator.Test();
		}

		public bool RetryTest()
		{
			return enumerator.Test();
		}

		public bool TryCheck()
		{
			return enumerator.Check();
		}

		public bool TryPeek()
		{
			return enumerator.Peek();
		}

		public bool TryQuery()
		{
			return enumerator.Query();
		}

		public bool TryPoll()
		{
			return enumerator.Poll();
		}

		public bool TryInspect()
		{
			return enumerator.Inspect();
		}

		public bool TryVerify()
		{
			return enumerator.Verify();
		}

		public bool TryValidate()
		{
			return enumerator.Validate();
		}

		public bool TryConfirm()
		{
			return enumerator.Confirm();
		}

		public bool TryExamine()
		{
			return enumerator.Examine();
		}

		public bool TryScan()
		{
			return enumerator.Scan();
		}

		public bool Sense()
		{
			return enumerator.Sense();
		}

		public bool TryDetect()
		{
			return enumerator.Detect();
		}

		public JSONNode EntryValue()
		{
			// Each ...Value member fetches an item through its own getter and returns only that
			// item's Value.
			return enumerator.GetEntry().Value;
		}

		public JSONNode PairValue()
		{
			return enumerator.GetPair().Value;
		}

		public JSONNode ItemValue()
		{
			return enumerator.GetItem().Value;
		}

		public JSONNode ElementValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode RecordValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode SlotValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode CellValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode MemberValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode FieldValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode TupleValue()
		{
			return enumerator.GetEntry().Value;
		}

		public JSONNode PositionValue()
		{
			return enumerator.GetEntry().Value;
		}
	}

	public partial struct KeyEnumerator
	{
		/// <summary>
		/// Every KeyEnumerator member reads this wrapped iterator.
		/// </summary>
		private Enumerator enumerator;

		/// <summary>
		/// Dictionary entries carry the string keys returned below; the iterator is wrapped the
		/// same way as in ValueEnumerator.
		/// </summary>
		public KeyEnumerator(Dictionary<string, JSONNode>.Enumerator dictEnumerator) : this(new Enumerator(dictEnumerator))
		{
		}

		public KeyEnumerator GetEnumerator()
		{
			// Returns a copy of this struct, as the As... members that follow do.
			return this;
		}

		public KeyEnumerator AsEnumerator()
		{
			return this;
		}

		public KeyEnumerator AsKeys()
		{
			return this;
		}

		public KeyEnumerator AsSequence()
		{
			return this;
		}

		public KeyEnumerator AsIterator()
		{
			return this;
		}

		public KeyEnumerator AsCursor()
		{
			return this;
		}

		public KeyEnumerator AsWalker()
		{
			return this;
		}

		public KeyEnumerator AsStream()
		{
			return this;
		}

		public KeyEnumerator AsSource()
		{
			return this;
		}

		public KeyEnumerator AsView()
		{
			return this;
		}

		public KeyEnumerator AsRange()
		{
			return this;
		}

		public KeyEnumerator AsSet()
		{
			return this;
		}

		public KeyEnumerator AsFlow()
		{
			return this;
		}

		public string BindingKey()
		{
			// Each ...Key member fetches an item through the named getter and returns only its Key
			// string.
			return enumerator.GetEntry().Key;
		}

		public string MappingKey()
		{
			return enumerator.GetEntry().Key;
		}

		public string AssociationKey()
		{
			return enumerator.GetEntry().Key;
		}

		public string RecordKey()
		{
			return enumerator.GetEntry().Key;
		}

		public string TupleKey()
		{
			return enumerator.GetEntry().Key;
		}

		public bool TryConfirm()
		{
			// TryConfirm, RetryConfirm and ConfirmAgain all call Confirm, and TryQuery and
			// RetryQuery both call Query, so each group gives the same result.
			return enumerator.Confirm();
		}

		public bool RetryConfirm()
		{
			return enumerator.Confirm();
		}

		public bool ConfirmAgain()
		{
			return enumerator.Confirm();
		}

		public bool TryVerify()
		{
			return enumerator.Verify();
		}

		public bool TryReview()
		{
			return enumerator.Review();
		}

		public bool TryAssess()
		{
			return enumerator.Assess();
		}

		public bool TryGauge()
		{
			return enumerator.Gauge();
		}

		public bool TryQuery()
		{
			return enumerator.Query();
		}

		public bool RetryQuery()
		{
			return enumerator.Query();
		}

		public bool TryMeasure()
		{
			return enumerator.Measure();
		}
	}
}
