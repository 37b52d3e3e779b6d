// Stand-in for Unity's UnityScript runtime (UnityScript.Lang.Array), written from what src/ calls.
// Not the runtime's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang {
	/// <summary>A growable list of objects.</summary>
	public class Array : IEnumerable {
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(IEnumerable values) { foreach (object v in values) items.Add(v); }
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void push(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
