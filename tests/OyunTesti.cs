using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, on PlayerPrefs lines of the test's own, and runs steps.</summary>
public abstract class OyunTesti : IDisposable {

	protected readonly StringWriter cikti = new StringWriter ();
	readonly TextWriter eskiCikti = Console.Out;
	readonly string prefsDosyasi = Path.GetTempFileName ();

	protected OyunTesti () {
		// The connection check goes to a closed port on this machine, never outside.
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:9");
		Environment.SetEnvironmentVariable ("GAME_VERSION", null);
		Console.SetOut (cikti);
	}

	public void Dispose () {
		Console.SetOut (eskiCikti);
		File.Delete (prefsDosyasi);
		Unibill.Unibiller.SetPaid (false);
		Cashplay.Client.SetPaidGame (0);
	}

	protected void Baslat (params string[] prefs) {
		File.WriteAllLines (prefsDosyasi, prefs);
		Program.Baslat (prefsDosyasi);
	}

	protected void Adimlar (params string[] adimlar) {
		foreach (string adim in adimlar) Program.Adim (adim);
	}

	/// <summary>The readout's value for an object path, or null when it does not show.</summary>
	protected string Goster (string yol) {
		foreach (string satir in EngineHost.Readout ()) {
			int ayrac = satir.IndexOf (": ");
			string yer = satir.Substring (0, ayrac);
			if (yer == yol || yer.EndsWith ("/" + yol)) return satir.Substring (ayrac + 2);
		}
		return null;
	}

	/// <summary>An object by name, or by a path below an active object; the path's end may be inactive.</summary>
	protected static GameObject Obje (string yol) {
		int ayrac = yol.IndexOf ('/');
		if (ayrac < 0) return GameObject.Find (yol);
		GameObject kok = GameObject.Find (yol.Substring (0, ayrac));
		Transform t = kok == null ? null : kok.transform.Find (yol.Substring (ayrac + 1));
		return t == null ? null : t.gameObject;
	}

	protected static RearWheelDrive Araba () { return GameObject.FindWithTag ("arac").GetComponent<RearWheelDrive> (); }

	/// <summary>The car's distance to the finish now, as RearWheelDrive measures it.</summary>
	protected static float Mesafe () {
		return (GameObject.Find ("basariliBitis").transform.position.x - GameObject.Find ("mesafeOlcer").transform.position.x) / 1.5752f;
	}

	/// <summary>Runs frames until the car is at most `mesafe` from the finish.</summary>
	protected static void Bekle (float mesafe) {
		for (int i = 0; i < 2000 && Mesafe () > mesafe; i++) EngineHost.Frame ();
	}

	/// <summary>Starts a race as the menu leaves it: the mode, region and level saved, then "oyun" loaded.</summary>
	protected void Yaris (string mod, string bolge, int level, params string[] prefs) {
		Baslat (prefs);
		YarisAc (mod, bolge, level);
	}

	protected void YarisAc (string mod, string bolge, int level) {
		PlayerPrefs.SetString ("mod", mod);
		PlayerPrefs.SetString ("bolge", bolge);
		PlayerPrefs.SetInt ("level", level);
		Application.LoadLevel ("oyun");
		Adimlar ("0.1");
	}

	protected void ScriptHatasiYok () {
		Assert.DoesNotContain ("Exception", cikti.ToString ());
	}
}
