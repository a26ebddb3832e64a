// Stand-in for the cheat-protection library's obscured types: the values are held plainly.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int value;
		ObscuredInt (int value) { this.value = value; }
		public static implicit operator ObscuredInt (int value) { return new ObscuredInt (value); }
		public static implicit operator int (ObscuredInt value) { return value.value; }
		public static explicit operator uint (ObscuredInt value) { return (uint)value.value; }
		public override string ToString () { return value.ToString (); }
	}

	public struct ObscuredFloat
	{
		readonly float value;
		ObscuredFloat (float value) { this.value = value; }
		public static implicit operator ObscuredFloat (float value) { return new ObscuredFloat (value); }
		public static implicit operator float (ObscuredFloat value) { return value.value; }
		public override string ToString () { return value.ToString (); }
	}

	public sealed class ObscuredString
	{
		readonly string value;
		ObscuredString (string value) { this.value = value; }
		public static implicit operator ObscuredString (string value) { return new ObscuredString (value); }
		public static implicit operator string (ObscuredString value) { return value == null ? null : value.value; }
		public override string ToString () { return value; }
	}

	public static class ObscuredPrefs
	{
		/// <summary>
		/// This stub reads and writes plain PlayerPrefs under the given key, unlike the library's
		/// ObscuredPrefs, which stores keys and values encrypted.
		/// </summary>
		public static int GetInt (string key) { return PlayerPrefs.GetInt (key); }
		public static void SetInt (string key, int value) { PlayerPrefs.SetInt (key, value); }
	}
}
