using UnityEngine.Networking;

namespace Unity
{
	/// <summary>
	/// Array readers and writers of the hand-woven Command/Rpc senders: a packed count, then each
	/// element. A null array is written as an empty one, a null string as an empty string.
	/// </summary>
	public static class GeneratedNetworkCode
	{
		public static int[] _ReadArrayInt32_None(NetworkReader reader)
		{
			int[] array = new int[reader.ReadPackedUInt32()];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = (int)reader.ReadPackedUInt32();
			}
			return array;
		}

		public static void _WriteArrayInt32_None(NetworkWriter writer, int[] value)
		{
			if (value == null)
			{
				value = new int[0];
			}
			writer.WritePackedUInt32((uint)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.WritePackedUInt32((uint)value[i]);
			}
		}

		public static string[] _ReadArrayString_None(NetworkReader reader)
		{
			string[] array = new string[reader.ReadPackedUInt32()];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = reader.ReadString();
			}
			return array;
		}

		public static void _WriteArrayString_None(NetworkWriter writer, string[] value)
		{
			if (value == null)
			{
				value = new string[0];
			}
			writer.WritePackedUInt32((uint)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i] ?? string.Empty);
			}
		}
	}
}
