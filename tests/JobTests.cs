/*
 * One short test per job of ../shared/JOBS.md, and the rules those jobs rest on, through the
 * scripts as the example's scenes join them. The engine's stand-in is shared state, so the tests
 * run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	static void Open (string scene) {
		Host.Reset ();
		Scenes.Load (scene);
		Scenes.Run (Scenes.Step);
	}

	static T Get<T> (string name) {
		return Scenes.Find (name).GetComponent<T> ();
	}

	/// <summary>A UI button's call, then a frame.</summary>
	static void Call (string name, string method, object arg = null) {
		Scenes.Find (name).SendMessage (method, arg);
		Scenes.Run (Scenes.Step);
	}

	static void Click (GameObject g) {
		g.SendMessage ("OnMouseDown");
		g.SendMessage ("OnMouseUp");
		Scenes.Run (Scenes.Step);
	}

	static void Drag (GameObject g, float x, float y) {
		Input.mousePosition = new Vector3 (x, y, 0);
		g.SendMessage ("OnMouseDrag");
		Scenes.Run (Scenes.Step);
	}

	static void Touch (GameObject a, GameObject b) {
		a.SendMessage ("OnTriggerEnter2D", b.GetComponent<Collider2D> ());
		b.SendMessage ("OnTriggerEnter2D", a.GetComponent<Collider2D> ());
		Scenes.Run (Scenes.Step);
	}

	static bool Active (string name) {
		return Scenes.Find (name).activeInHierarchy;
	}

	[Fact]
	public void IntroChainsSplashesKeepsMusicAndLoadsMenu () {
		Open ("Splash");
		Call ("Logo", "showInitialSplash");
		Call ("Logo", "playName");
		Scenes.Run (2);
		Assert.False (Active ("Logo"));
		Call ("Titulo", "showFinalSplash");
		Call ("Titulo", "playName");
		Scenes.Run (2);
		Assert.True (Active ("Loader"));
		Assert.Equal ("Frutas", PlayerPrefs.GetString ("theme"));
		Scenes.Run (3);
		Assert.Equal ("Menu", Host.level);
		Assert.True (Active ("Music"));
		Assert.Subset (Host.log.ToHashSet (), new[] { "play Logo", "play Titulo", "animator SplashStart splash", "animator SplashEnd splash",
			"play Musica Tema on Music", "analytics Telas e Temas: Tela=Menu, Tema=Frutas" }.ToHashSet ());
	}

	[Fact]
	public void MenuShowsAShuffledPanelKeepsSoonGameLastAndWraps () {
		Open ("Menu");
		GameObject[] games = Get<HomeController> ("HomeController").games;
		Assert.Equal (7, games.Distinct ().Count ());
		Assert.Equal (new[] { games[0] }, games.Append (Scenes.Find ("EmBreve")).Where (g => g.activeSelf));
		Call ("HomeController", "OnPreviousGame");
		Assert.True (Active ("EmBreve"));
		Assert.False (games[0].activeSelf);
		Call ("HomeController", "OnNextGame");
		Assert.True (games[0].activeSelf);
		Assert.False (Active ("EmBreve"));
		Assert.Contains ("animator EmBreve FadeOut", Host.log);
	}

	[Fact]
	public void OpeningAGameStoresItsKeyLoadsItsSceneAndClearsItsNewLabel () {
		var opens = new[] { ("OpenMemoryGame", "Jogo Memoria", "", 0), ("OpenColorirGame", "Menu Colorir", "Vamos Colorir", 1),
			("OpenLigarPontos", "Menu Ligar Pontos", "Ligar Pontos", 2), ("OpenQuebraCabeca", "Menu Quebra Cabeca", "Quebra Cabeca", 3),
			("OpenStickers", "Menu Stickers", "Stickers", 4), ("OpenColorsMix", "Tintas_Game", "Color Mix", 5), ("OpenRunner", "RunnerGame", "Runner", 6) };
		Open ("Menu");
		foreach (var (method, level, key, value) in opens) {
			Scenes.Load ("Menu");
			Call ("HomeController", method);
			Assert.Equal (level, Host.level);
			Assert.Equal (value, PlayerPrefs.GetInt (key));
		}
		PlayerPrefs.SetInt ("Runner", 0);
		Scenes.Load ("Menu");
		Scenes.Find ("VamosColorir").SetActive (true);
		Scenes.Find ("Runner").SetActive (true);
		Scenes.Run (Scenes.Step);
		Assert.False (Scenes.Find ("VamosColorir").transform.FindChild ("New").gameObject.activeSelf);
		Assert.True (Scenes.Find ("Runner").transform.FindChild ("New").gameObject.activeSelf);
	}
}
