// Stand-in for the UnityScript runtime (UnityScript, UnityScript.Lang): the dynamic Array, UnityBuiltins, Extensions, UnityRuntimeServices.
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript { }

namespace UnityScript.Lang
{
	// UnityScript's growable, untyped list; code reads its Count (from CollectionBase).
	public class Array : CollectionBase
	{
		public Array() { }

		public Array(IEnumerable items)
		{
			foreach (object item in items) InnerList.Add(item);
		}

		public object this[int index]
		{
			get => InnerList[index];
			set => InnerList[index] = value;
		}

		public int length
		{
			get => InnerList.Count;
			set
			{
				if (value < InnerList.Count) InnerList.RemoveRange(value, InnerList.Count - value);
				while (InnerList.Count < value) InnerList.Add(null);
			}
		}

		public void Add(object value) => InnerList.Add(value);

		public int Push(object value) => InnerList.Add(value) + 1;

		public int push(object value) => Push(value);

		public void Remove(object value) => InnerList.Remove(value);

		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, InnerList.Count);
			InnerList.CopyTo(result, 0);
			return result;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);

		public static float parseFloat(int value) => value;
	}

	public static class Extensions
	{
		public static int get_length(System.Array array) => array.Length;
	}

	public static class UnityRuntimeServices
	{
		// The enumerator a for-in loop walks: an IEnumerable's own (a Transform yields its children).
		public static IEnumerator GetEnumerator(object collection) => collection as IEnumerator ?? ((IEnumerable)collection).GetEnumerator();

		// Boo writes a changed loop variable back here; reference elements need no write-back, so the value is returned.
		public static object Update(IEnumerator enumerator, object value) => value;
	}
}
