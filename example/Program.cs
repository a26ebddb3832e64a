using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: reads PlayerPrefs, opens the menu, runs 1 s, then each step; prints the readout and writes PlayerPrefs.
/// A step is a touch `object.method[:arg]`, a number of seconds, `geri` (the back key), `pause` or `quit`.
/// </summary>
public static class Program {

	public static int Main (string[] args) {
		string prefsDosyasi = Environment.GetEnvironmentVariable ("PLAYERPREFS");
		if (string.IsNullOrEmpty (prefsDosyasi)) prefsDosyasi = "PlayerPrefs.txt";
		Baslat (prefsDosyasi);
		foreach (string adim in args)
			if (!Adim (adim)) break;
		foreach (string satir in EngineHost.Readout ()) Console.WriteLine (satir);
		PlayerPrefs.Write (prefsDosyasi);
		return 0;
	}

	public static void Baslat (string prefsDosyasi) {
		EngineHost.Reset ();
		Sahneler.Kaydet ();
		if (prefsDosyasi != null) PlayerPrefs.Load (prefsDosyasi);
		Application.LoadLevel ("menu");
		EngineHost.LoadNow ();
		EngineHost.RunSeconds (1);
	}

	/// <summary>Runs one step; false after `quit`, which ends the run.</summary>
	public static bool Adim (string adim) {
		float saniye;
		if (adim == "geri") {
			EngineHost.BackKey ();
		} else if (adim == "pause") {
			EngineHost.Broadcast ("OnApplicationPause", true);
		} else if (adim == "quit") {
			EngineHost.Broadcast ("OnApplicationQuit");
			return false;
		} else if (float.TryParse (adim, NumberStyles.Float, CultureInfo.InvariantCulture, out saniye)) {
			EngineHost.RunSeconds (saniye);
			return true;
		} else {
			Dokun (adim);
		}
		EngineHost.RunSeconds (0.1f);
		return true;
	}

	/// <summary>A touch: the method runs on the enabled components of an active object, unless its Button is not interactable.</summary>
	static void Dokun (string adim) {
		string arguman = null;
		int ikiNokta = adim.IndexOf (':');
		if (ikiNokta >= 0) {
			arguman = adim.Substring (ikiNokta + 1);
			adim = adim.Substring (0, ikiNokta);
		}
		int nokta = adim.LastIndexOf ('.');
		string objeIsmi = adim.Substring (0, nokta), metot = adim.Substring (nokta + 1);
		GameObject obje = GameObject.Find (objeIsmi);
		if (obje == null) {
			Console.WriteLine ("(no active object " + objeIsmi + ")");
			return;
		}
		Button buton = obje.GetComponent<Button> ();
		if (buton != null && (!buton.enabled || !buton.interactable)) {
			Console.WriteLine ("(" + objeIsmi + " is not interactable)");
			return;
		}
		bool bulundu = false;
		foreach (MonoBehaviour script in obje.GetComponentsInChildren<MonoBehaviour> ().Where (s => s.gameObject == obje && s.enabled)) {
			MethodInfo m = script.GetType ().GetMethods ().FirstOrDefault (x => x.Name == metot && x.GetParameters ().Length <= 1);
			if (m == null) continue;
			bulundu = true;
			ParameterInfo[] p = m.GetParameters ();
			object[] degerler = p.Length == 0 ? new object[0] : new[] { Cevir (arguman, p [0].ParameterType) };
			EngineHost.Send (script, metot, degerler);
		}
		if (!bulundu) Console.WriteLine ("(no " + metot + " on " + objeIsmi + ")");
	}

	static object Cevir (string arguman, Type tur) {
		if (typeof (BaseEventData).IsAssignableFrom (tur)) return new PointerEventData ();
		if (tur == typeof (string)) return arguman;
		return Convert.ChangeType (arguman, tur, CultureInfo.InvariantCulture);
	}
}
