// Stand-in for the missing part of the EcmaScript.NET engine.
using System.Collections.Generic;
using System.Linq;

namespace EcmaScript.NET.Collections
{
	public class ObjArray
	{
		private readonly List<object> items = new List<object>();
		public int size() => items.Count;
		public void add(object value) => items.Add(value);
		public void push(object value) => items.Add(value);
		public object peek() => items[items.Count - 1];
		public object pop() { object top = peek(); items.RemoveAt(items.Count - 1); return top; }
		public object[] ToArray() => items.ToArray();
		public void ToArray(object[] target) => items.CopyTo(target);
	}

	public class ObjToIntMap
	{
		public class Iterator
		{
			private readonly List<object> keys;
			private readonly ObjToIntMap map;
			private int index;
			internal Iterator(ObjToIntMap map) { this.map = map; keys = map.items.Keys.ToList(); }
			public void start() => index = 0;
			public bool done() => index >= keys.Count;
			public void next() => index++;
			public object Key => keys[index];
			public int Value => map.items[Key];
		}

		private readonly Dictionary<object, int> items;
		public ObjToIntMap(int capacity) { items = new Dictionary<object, int>(capacity); }
		public int size() => items.Count;
		public Iterator newIterator() => new Iterator(this);
		public int Get(object key, int defaultValue) => items.TryGetValue(key, out int value) ? value : defaultValue;
		public void put(object key, int value) => items[key] = value;
	}

	public class UintMap
	{
		private readonly Dictionary<int, int> ints = new Dictionary<int, int>();
		public int[] Keys => ints.Keys.ToArray();
		/// <summary>
		/// This stub accepts any int key, negatives included, while the engine's UintMap holds only
		/// non-negative keys and rejects a negative one.
		/// </summary>
		public void put(int key, int value) => ints[key] = value;
		public int getExistingInt(int key) => ints[key];
	}
}
