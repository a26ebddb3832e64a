/*
 * Checks the game's opening flow from start to end of a race. The main menu leads to the region
 * screen, where only the asphalt region has no lock. A level race stopped with the brake ends in a
 * completed stage with the third star filled and 30 gold. A race that never brakes ends in failure
 * with no gold. Each test seeds saved values through Baslat, drives the game with Adimlar and
 * reads the shown results through Goster.
 */
using Xunit;

public class BaslangicTestleri : OyunTesti {

	[Fact]
	public void AnaMenuAcilirVeOynaBolgeEkraniniGosterir () {
		Baslat ();
		Adimlar ("menuKontrol.oynaBasildi", "3");
		Assert.Equal ("bolge_asfalt", Goster ("Canvas/bolgeSecme/asfalt"));
		Assert.Null (Goster ("Canvas/bolgeSecme/asfalt/kilit"));
		Assert.Equal ("kilit", Goster ("Canvas/bolgeSecme/toprak/kilit"));
		ScriptHatasiYok ();
	}

	/// <summary>
	/// Both cases run the same braking race and differ only in the saved birim value, which picks
	/// the unit shown. The expected 2.78 FT is about 3.28 times 0.85 M, the metre-to-foot ratio.
	/// </summary>
	[Theory]
	[InlineData (0, "0.85  M")]
	[InlineData (1, "2.78  FT")]
	public void LevelYarisiFrenleBitirilirYildizVeAltinGosterir (int birim, string mesafe) {
		Baslat ("int asfaltlevel0yildiz=1", "int tutorialLevel=1", "int birim=" + birim);
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:asfalt", "grid/2.OnPointerClick", "1");
		Assert.Equal ("oyun", UnityEngine.Application.loadedLevelName);
		Assert.True (Araba ().baslayabilir);
		Bekle (14.3f);
		Adimlar ("frenButon.OnPointerDown", "4");
		Assert.Equal ("Stage Complete !", Goster ("UI/levelBitis/durum"));
		Assert.Equal (mesafe, Goster ("UI/levelBitis/mesafe"));
		Assert.Equal ("doluYildiz", Goster ("UI/levelBitis/yildizlar/3"));
		Assert.Equal ("30", Goster ("UI/levelBitis/altin"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void FrenlemeyenArabaUcurumdanDuserVeBasarisizOlur () {
		Baslat ("int asfaltlevel0yildiz=1", "int tutorialLevel=1", "int tutorialGec=3");
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:asfalt", "grid/2.OnPointerClick", "15");
		Assert.Equal ("Stage Failed !", Goster ("UI/levelBitis/durum"));
		Assert.Equal ("0", Goster ("UI/levelBitis/altin"));
		ScriptHatasiYok ();
	}
}
