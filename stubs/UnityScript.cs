// Stand-in for UnityScript's runtime (UnityScript.Lang): the growable Array and the built-in helpers.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(IEnumerable values) { foreach (var v in values) items.Add(v); }
		public static implicit operator Array(System.Array values) => new Array(values);
		public int length => items.Count;

		// Writing past the end grows the array, as in UnityScript.
		public object this[int index]
		{
			get => items[index];
			set { while (items.Count <= index) items.Add(null); items[index] = value; }
		}

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(int value) => value;
	}
}
