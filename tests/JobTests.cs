/*
 * One short test per job of ../shared/JOBS.md, and the rules those jobs rest on, through the
 * scripts as the example's scenes join them. The engine's stand-in is shared state, so the tests
 * run one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	static void Open (string scene) {
		Host.Reset ();
		Scenes.Load (scene);
		Scenes.Run (2 * Scenes.Step);
	}

	/// <summary>Picks a drawing in a game's menu and loads the game, up to its first frame.</summary>
	static void Play (string menu, string controller, string pick, int index) {
		Open (menu);
		// The pick comes before LoadPlay so the loaded game can read it; in the tests below, index
		// 1 leads to Casa, Tucano, Fogas and Peixes.
		Call (controller, pick, index);
		Call ("MenuHandler", "LoadPlay");
		Scenes.Run (Scenes.Step);
	}

	static T Get<T> (string name) {
		return Scenes.Find (name).GetComponent<T> ();
	}

	/// <summary>A UI button's call, then a frame.</summary>
	static void Call (string name, string method, object arg = null) {
		// SendMessage's bool result is ignored, so a misspelled method name does not fail here,
		// only in the assertions that follow.
		Scenes.Find (name).SendMessage (method, arg);
		Scenes.Run (Scenes.Step);
	}

	static void Click (GameObject g) {
		// Down followed by up with no drag between them is a click; after Drag, the same pair acts
		// as the release.
		g.SendMessage ("OnMouseDown");
		g.SendMessage ("OnMouseUp");
		Scenes.Run (Scenes.Step);
	}

	static void Drag (GameObject g, float x, float y) {
		// The mouse position is set before OnMouseDrag so the handlers read the new point; any
		// depth a piece ends up with comes from the scripts (the puzzle test expects z 10, the
		// sticker test 0).
		Input.mousePosition = new Vector3 (x, y, 0);
		g.SendMessage ("OnMouseDrag");
		Scenes.Run (Scenes.Step);
	}

	static void Touch (GameObject a, GameObject b) {
		// Each side receives the other's Collider2D, as in a 2D trigger contact, and a is told
		// first.
		a.SendMessage ("OnTriggerEnter2D", b.GetComponent<Collider2D> ());
		b.SendMessage ("OnTriggerEnter2D", a.GetComponent<Collider2D> ());
		Scenes.Run (Scenes.Step);
	}

	static bool Active (string name) {
		// This checks activeInHierarchy, so an object whose own flag is set but whose parent is
		// hidden counts as inactive.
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
		// The theme is stored as soon as the loader shows, three seconds before the Menu level is
		// reached.
		Assert.Equal ("Frutas", PlayerPrefs.GetString ("theme"));
		Scenes.Run (3);
		Assert.Equal ("Menu", Host.level);
		// Music still being active in Menu shows that it survived the level change.
		Assert.True (Active ("Music"));
		// The listed lines must all be in the log, in any order and alongside other lines.
		Assert.Subset (Host.log.ToHashSet (), new[] { "play Logo", "play Titulo", "animator SplashStart splash", "animator SplashEnd splash",
			"play Musica Tema on Music", "analytics Telas e Temas: Tela=Menu, Tema=Frutas" }.ToHashSet ());
	}

	[Fact]
	public void MenuShowsAShuffledPanelKeepsSoonGameLastAndWraps () {
		Open ("Menu");
		GameObject[] games = Get<HomeController> ("HomeController").games;
		// There are seven distinct games, and at start only games[0] is visible among them and
		// EmBreve, so the shuffled first game shows and the soon tile is hidden.
		Assert.Equal (7, games.Distinct ().Count ());
		Assert.Equal (new[] { games[0] }, games.Append (Scenes.Find ("EmBreve")).Where (g => g.activeSelf));
		// Going back from the first game wraps to EmBreve, which sits after every game; going
		// forward from it wraps to games[0] again.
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
		// Each row holds the opener, the level it loads, the PlayerPrefs key it sets and the value
		// expected there; the memory game's row expects 0 from a key that nothing sets.
		var opens = new[] { ("OpenMemoryGame", "Jogo Memoria", "", 0), ("OpenColorirGame", "Menu Colorir", "Vamos Colorir", 1),
			("OpenLigarPontos", "Menu Ligar Pontos", "Ligar Pontos", 2), ("OpenQuebraCabeca", "Menu Quebra Cabeca", "Quebra Cabeca", 3),
			("OpenStickers", "Menu Stickers", "Stickers", 4), ("OpenColorsMix", "Tintas_Game", "Color Mix", 5), ("OpenRunner", "RunnerGame", "Runner", 6) };
		Open ("Menu");
		foreach (var (method, level, key, value) in opens) {
			// Menu is reloaded before each opener because the previous opener changed the level.
			Scenes.Load ("Menu");
			Call ("HomeController", method);
			Assert.Equal (level, Host.level);
			Assert.Equal (value, PlayerPrefs.GetInt (key));
		}
		// Runner is set back to 0 while Vamos Colorir keeps the 1 stored above, so only the Runner
		// tile should show its New label once both tiles are shown and a frame has run.
		PlayerPrefs.SetInt ("Runner", 0);
		Scenes.Load ("Menu");
		Scenes.Find ("VamosColorir").SetActive (true);
		Scenes.Find ("Runner").SetActive (true);
		Scenes.Run (Scenes.Step);
		Assert.False (Scenes.Find ("VamosColorir").transform.FindChild ("New").gameObject.activeSelf);
		Assert.True (Scenes.Find ("Runner").transform.FindChild ("New").gameObject.activeSelf);
	}

	[Fact]
	public void MainMenuLoadsLevelsQuitsGlidesTheCameraAndOpensThePage () {
		Open ("Menu");
		foreach (var (method, level) in new[] { ("LoadPlay", "Menu Colorir"), ("LoadCustom", "Menu Ligar Pontos"), ("LoadOptions", "Menu Stickers") }) {
			Scenes.Load ("Menu");
			// timeScale is zeroed before each call so the next assertion proves the loader sets it
			// back to 1.
			Time.timeScale = 0;
			Call ("MenuHandler", method);
			Assert.Equal (level, Host.level);
			Assert.Equal (1, Time.timeScale);
		}
		Scenes.Load ("Menu");
		Call ("Main Camera", "World_Select");
		Assert.False (Active ("Main_Menu"));
		Assert.True (Active ("World_selection"));
		// After one step the camera's x must lie between 0.1 and 19.9, and a second later it must
		// be at least 0.1 further while still within 19.9, so the glide is under way but not
		// finished.
		float x = Scenes.Find ("Main Camera").transform.position.x;
		Assert.InRange (x, 0.1f, 19.9f);
		Scenes.Run (1);
		Assert.InRange (Scenes.Find ("Main Camera").transform.position.x, x + 0.1f, 19.9f);
		Call ("Load_Page", "LoadPage");
		// The analytics event must be logged just before the URL is opened, as the last two lines
		// of the log.
		Assert.Equal (new[] { "analytics LoadPage: Page=https://example.org/", "open URL https://example.org/" }, Host.log.TakeLast (2));
		Assert.False (Host.quit);
		// Escape, the exit button and showing the ExitGame object are each expected to quit;
		// Host.quit is reset between them so each check stands alone.
		Host.PressKey (KeyCode.Escape);
		Assert.True (Host.quit);
		Host.quit = false;
		Call ("MenuHandler", "ExitGame");
		Assert.True (Host.quit);
		Host.quit = false;
		Scenes.Find ("ExitGame").SetActive (true);
		Host.Frame (Scenes.Step);
		Assert.True (Host.quit);
	}

	[Fact]
	public void ColouringLoadsThePickedDrawingAndPaintsAClickedPart () {
		Play ("Menu Colorir", "MenuColorirController", "OpenDraw", 1);
		Assert.Equal ("Colorir", Host.level);
		Assert.Equal (Scenes.Find ("local").transform, Scenes.Find ("Casa(Clone)").transform.parent);
		Assert.Subset (Host.log.ToHashSet (), new[] { "analytics Desenhos: desenho=Casa", "play Musica Casa on AudioSource", "play Casa" }.ToHashSet ());
		// Colour 2 is expected to be yellow (1, 1, 0); the click paints only Parte1 and leaves
		// Parte2 white.
		Call ("ColorController", "ChangeColor", 2);
		Click (Scenes.Find ("Parte1"));
		Assert.Equal (new Color (1, 1, 0), Get<SpriteRenderer> ("Parte1").color);
		Assert.Equal (new Color (1, 1, 1), Get<SpriteRenderer> ("Parte2").color);
		Assert.Equal ("play Splash", Host.log.Last ());
		// Azul is disabled by hand so that resetButtons has something to turn back on.
		Get<Button> ("Azul").interactable = false;
		Call ("ColorController", "resetButtons");
		Assert.True (Get<Button> ("Azul").interactable);
	}

	/// <summary>Drags from a dot onto the next, and releases there or, when onNext is false, beside it.</summary>
	static void Connect (string from, string to, bool onNext = true) {
		Scenes.Find (from).SendMessage ("OnMouseDown");
		Drag (Scenes.Find (from), 1, 1);
		if (onNext) {
			Scenes.Find (to).SendMessage ("OnMouseOver");
		}
		// One frame runs between the hover and the release and another after the release, as in
		// play.
		Scenes.Run (Scenes.Step);
		Scenes.Find (from).SendMessage ("OnMouseUp");
		Scenes.Run (Scenes.Step);
	}

	[Fact]
	public void ConnectingTheDotsDrawsCountsAndShowsThePicture () {
		Play ("Menu Ligar Pontos", "MenuLineController", "OpenDraw", 1);
		Assert.Equal (0.8369286f, Scenes.Find ("Tucano(Clone)").transform.localScale.x);
		Assert.Contains ("analytics Ligar Pontos: Item=Tucano, ligar ponto=ligar pontos", Host.log);
		LineManager lines = Get<LineManager> ("Tucano(Clone)");
		// A release beside the next dot counts nothing and resets the line's end to (0, 0, 0); a
		// release on the dot raises the count to 1 and ends the line at Ponto2's position.
		Connect ("Ponto1", "Ponto2", false);
		Assert.Equal (0, lines.dotCount);
		Assert.Equal (new Vector3 (0, 0, 0), Get<LineRenderer> ("Ponto1").positions[1]);
		Connect ("Ponto1", "Ponto2");
		Assert.Equal (1, lines.dotCount);
		Assert.Equal (Scenes.Find ("Ponto2").transform.position, Get<LineRenderer> ("Ponto1").positions[1]);
		Assert.Contains ("play Numero 2", Host.log);
		// Closing back on Ponto1 completes the three-dot figure: the picture replaces the dotted
		// one at once, and the end panel appears only between 3.4 and 3.5 seconds later.
		Connect ("Ponto2", "Ponto3");
		Connect ("Ponto3", "Ponto1");
		Assert.True (Active ("Figura"));
		Assert.False (Active ("Pontilhado"));
		Assert.Contains ("play Tucano", Host.log);
		Scenes.Run (3.4f);
		Assert.False (Active ("EndPanel"));
		Scenes.Run (0.1f);
		Assert.True (Active ("EndPanel"));
		// SetNextDraw moves on to Estrela after Tucano, and Reload stores 0 under IndexDotted and
		// hides the panel.
		Call ("GM", "SetNextDraw");
		Assert.NotNull (Scenes.Find ("Estrela(Clone)"));
		Call ("GM", "Reload");
		Assert.Equal (0, PlayerPrefs.GetInt ("IndexDotted"));
		Assert.False (Active ("EndPanel"));
	}

	[Fact]
	public void PuzzlePiecesFollowTheMouseReturnAndSnapOnTheirPoint () {
		Play ("Menu Quebra Cabeca", "MenuLineController", "OpenPuzzleDraw", 1);
		Assert.Equal (Scenes.Find ("PanelView").transform, Scenes.Find ("Fogas(Clone)").transform.parent);
		Assert.Subset (Host.log.ToHashSet (), new[] { "analytics Quebra Cabeca: Item=Fogas, Quebra Cabeca=Quebra Cabeca", "play Musica Fogas on AudioSource", "play Fogas" }.ToHashSet ());
		GameObject piece = Scenes.Find ("Peca1");
		Vector3 start = piece.transform.position;
		// Dragging moves the piece onto Board at the mouse point with z 10 and turns the scroll
		// view off until the release.
		Drag (piece, 7, 8);
		Assert.Equal (Scenes.Find ("Board").transform, piece.transform.parent);
		Assert.Equal (new Vector3 (7, 8, 10), piece.transform.position);
		Assert.False (Get<ScrollRect> ("ScrollView").enabled);
		// PanelView is moved after the drag so the return is checked against the moved panel: the
		// expected y is start.y + 2, not start.y.
		Scenes.Find ("PanelView").transform.position = new Vector3 (0, 2, 0);
		Click (piece);
		Assert.Equal (Scenes.Find ("Pecas").transform, piece.transform.parent);
		Assert.Equal (new Vector2 (start.x, start.y + 2), (Vector2)piece.transform.position);
		Assert.True (Get<ScrollRect> ("ScrollView").enabled);
		// The wrong slot, Encaixe2, leaves the piece draggable; its own slot, Encaixe1, snaps it
		// into place and ends the drag.
		Touch (piece, Scenes.Find ("Encaixe2"));
		Assert.True (piece.GetComponent<DragObject> ().drag_enabled);
		Touch (piece, Scenes.Find ("Encaixe1"));
		Assert.Equal (Scenes.Find ("Encaixe1").transform.position, piece.transform.position);
		Assert.False (piece.GetComponent<DragObject> ().drag_enabled);
		// Once Peca2 is placed as well, Correct3 has played twice, and a second later the end
		// panel shows.
		Touch (Scenes.Find ("Peca2"), Scenes.Find ("Encaixe2"));
		Assert.Equal (2, Host.log.Count (l => l == "animator Acesinho Correct3"));
		Scenes.Run (1);
		Assert.True (Active ("EndPanel"));
		Call ("GM", "SetNextDraw");
		Assert.NotNull (Scenes.Find ("Acesinho(Clone)"));
	}

	[Fact]
	public void StickersAreCopiedOntoTheBoardCountedAndDeletedOverTheScrollView () {
		Play ("Menu Stickers", "MenuLineController", "OpenStickers", 1);
		Assert.Equal (Scenes.Find ("Board").transform, Scenes.Find ("Mar(Clone)").transform.parent);
		Assert.Equal (Scenes.Find ("figurinhas").transform, Scenes.Find ("Peixes(Clone)").transform.parent);
		Assert.Equal ("play Peixes", Host.log.Last ());
		LoadStickerController stickers = Get<LoadStickerController> ("LoadSceneController");
		GameObject fish = Scenes.Find ("Peixe");
		// Two drags and a release put the sticker on Board at the last point (5, 5, 0) at 0.3
		// scale, leave one copy in its place in figurinhas, and make no second copy.
		Drag (fish, 3, 4);
		Drag (fish, 5, 5);
		Click (fish);
		Assert.Equal (Scenes.Find ("Board").transform, fish.transform.parent);
		Assert.Equal (new Vector3 (5, 5, 0), fish.transform.position);
		Assert.Equal (new Vector3 (0.3f, 0.3f, 0), fish.transform.localScale);
		Assert.Equal (Scenes.Find ("figurinhas").transform, Scenes.Find ("Peixe(Clone)").transform.parent);
		Assert.Null (Scenes.Find ("Peixe(Clone)#2"));
		Assert.Equal (1, stickers.numObjAtScreen);
		Assert.Equal (1, Host.log.Count (l => l == "play Peixe"));
		GameObject copy = Scenes.Find ("Peixe(Clone)");
		Drag (copy, 2, 2);
		// A copy dropped over the scroll view leaves the count at 1.
		Touch (copy, Scenes.Find ("ScrollView"));
		Click (copy);
		Assert.Equal (1, stickers.numObjAtScreen);
		GameObject octopus = Scenes.Find ("Polvo");
		Drag (octopus, 6, 6);
		Click (octopus);
		// The second placed sticker sits at z -1, and the on-screen count rises to 2; the fish
		// released over the scroll view is then deleted and the count drops back to 1.
		Assert.Equal (-1, octopus.transform.position.z);
		Assert.Equal (2, stickers.numObjAtScreen);
		Touch (fish, Scenes.Find ("ScrollView"));
		Drag (fish, 0, 0);
		Click (fish);
		Assert.Null (Scenes.Find ("Peixe"));
		Assert.Equal (1, stickers.numObjAtScreen);
	}

	/// <summary>The cards dealt on the table, paired by card_id.</summary>
	static IGrouping<int, CardController>[] Deal () {
		// Cards with card_id 0 are left out, so only dealt cards are grouped; an empty result
		// means no dealt cards remain.
		return Host.Objects (false).Select (g => g.GetComponent<CardController> ()).Where (c => c != null && c.card_id != 0).GroupBy (c => c.card_id).ToArray ();
	}

	/// <summary>
	/// Clicks both cards of each pair in turn, which matches every pair when no card is open
	/// beforehand.
	/// </summary>
	static void PlayRound (IGrouping<int, CardController>[] pairs) {
		foreach (var pair in pairs) {
			foreach (CardController card in pair) {
				Click (card.gameObject);
			}
		}
	}

	[Fact]
	public void MemoryRoundClosesAWrongPairMatchesTheRightOnesAndEnds () {
		Open ("Jogo Memoria");
		var pairs = Deal ();
		// Three pairs are dealt at the start, shown by Content3.
		Assert.Equal (3, pairs.Length);
		Assert.All (pairs, pair => Assert.Equal (2, pair.Count ()));
		Assert.True (Active ("Content3"));
		CardController first = pairs[0].First (), other = pairs[1].First ();
		Click (first.gameObject);
		Assert.True (first.active);
		// A second card from another pair closes both cards and plays Close on the second one.
		Click (other.gameObject);
		Assert.False (first.active || other.active);
		Assert.Contains ("animator " + other.gameObject.name + " Close", Host.log);
		// After the failed try the round is replayed; the end panel shows between 2.9 and 3
		// seconds after the last match, with Victory and one of three praise clips, and the dealt
		// cards and Content3 are cleared.
		PlayRound (pairs);
		Assert.All (pairs.SelectMany (pair => pair), card => Assert.True (card.active));
		Assert.Contains ("animator " + first.gameObject.name + " Disappear", Host.log);
		Assert.Contains ("play " + first.clipName.name, Host.log);
		Assert.Equal (0, Get<GameManager> ("GameManager").match_remaining);
		Scenes.Run (2.9f);
		Assert.False (Active ("EndPanel"));
		Scenes.Run (0.1f);
		Assert.True (Active ("EndPanel"));
		Assert.Contains ("animator Acesinho Victory", Host.log);
		Assert.Contains (Host.log, line => line == "play Muito Bem" || line == "play Parabens" || line == "play Voce Conseguiu");
		Assert.Empty (Deal ());
		Assert.False (Active ("Content3"));
	}

	[Fact]
	public void PlusOneDealsAPairMoreUpToMaxPairsWhereTheFinalSceneShows () {
		Open ("Jogo Memoria");
		PlayRound (Deal ());
		Scenes.Run (3);
		// Each PlusOne after a round adds a pair, 3 to 4 and so on; the button stays usable until
		// Game Size reaches 10, then it is disabled with 10 pairs dealt.
		Call ("PlusNumber", "PlusOne");
		Assert.Equal (4, Deal ().Length);
		Assert.True (Active ("Content4"));
		Button button = Get<Button> ("PlusNumber");
		while (PlayerPrefs.GetInt ("Game Size") < 10) {
			Assert.True (button.interactable);
			Call ("PlusNumber", "PlusOne");
		}
		Assert.False (button.interactable);
		Assert.Equal (10, Deal ().Length);
		// EndPanel is hidden by hand so the checks below show it stays hidden: at the most pairs,
		// FinalScene shows instead and the size text is hidden.
		Scenes.Find ("EndPanel").SetActive (false);
		PlayRound (Deal ());
		Scenes.Run (3);
		Assert.True (Active ("FinalScene"));
		Assert.False (Active ("GameSizeText"));
		Assert.False (Active ("EndPanel"));
	}

	[Fact]
	public void PauseStopsTimeAndCardClicksUntilPausedAgain () {
		Open ("Jogo Memoria");
		CardController card = Deal ()[0].First ();
		Call ("Pause_Canvas", "Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Get<Canvas> ("Pause_Canvas").enabled);
		// A click while paused opens nothing.
		Click (card.gameObject);
		Assert.False (card.open);
		Call ("Pause_Canvas", "Pause");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get<Canvas> ("Pause_Canvas").enabled);
		Click (card.gameObject);
		Assert.True (card.open && card.active);
		PlayRound (Deal ());
		// Pausing right after the last match holds the end panel back through four seconds; after
		// unpausing it shows within three.
		Call ("Pause_Canvas", "Pause");
		Scenes.Run (4);
		Assert.False (Active ("EndPanel"));
		Call ("Pause_Canvas", "Pause");
		Scenes.Run (3);
		Assert.True (Active ("EndPanel"));
	}

	/// <summary>A paint button's drop, caught by the bucket.</summary>
	static void CatchDrop (int color) {
		Call ("TintaGameManager", "DropPaint", color);
		// Gota(Clone) is the drop that DropPaint has just made; the bucket is told first, then the
		// drop.
		Touch (Scenes.Find ("Balde"), Scenes.Find ("Gota(Clone)"));
	}

	[Fact]
	public void ColourMixFillsTheBucketWithTheActiveColourThenShowsItsDrawing () {
		Open ("Tintas_Game");
		RectTransform bucket = Get<RectTransform> ("Balde");
		Color red = new Color (1, 0, 0);
		// Colour 1 is not the active colour, so Wrong plays, the bucket stays at 0 and the drop is
		// removed.
		CatchDrop (1);
		Assert.Contains ("animator Artista Wrong", Host.log);
		Assert.Equal (0, bucket.sizeDelta.y);
		Assert.Null (Scenes.Find ("Gota(Clone)"));
		// Each right drop adds 22 to the bucket's height, giving 22 then 44, tinted red.
		foreach (float ink in new[] { 22f, 44f }) {
			CatchDrop (0);
			Assert.Equal (ink, bucket.sizeDelta.y);
			Assert.Equal (red, Get<Image> ("Balde").color);
			Assert.Equal ("play Splash", Host.log.Last ());
		}
		// A wrong drop at 44 leaves the height unchanged and the red drawing hidden.
		CatchDrop (2);
		Assert.Equal (44f, bucket.sizeDelta.y);
		Assert.False (Active ("DesenhoVermelho"));
		// Only the bucket is told about the third right drop, so the fill of 66 is seen before any
		// frame runs; the next frame empties the bucket, shows the red drawing and makes yellow
		// the active colour.
		Call ("TintaGameManager", "DropPaint", 0);
		Scenes.Find ("Balde").SendMessage ("OnTriggerEnter2D", Get<Collider2D> ("Gota(Clone)"));
		Assert.Equal (66f, bucket.sizeDelta.y);
		Scenes.Run (Scenes.Step);
		Assert.Equal (0, bucket.sizeDelta.y);
		Assert.True (Active ("DesenhoVermelho"));
		Assert.Equal (new Color (1, 1, 0), TintaGameManager.instance.active_color);
		Call ("TintaGameManager", "DropPaint", 1);
		// A drop nobody catches is still there at 1.9 seconds and gone at 2.
		Scenes.Run (1.9f);
		Assert.NotNull (Scenes.Find ("Gota(Clone)"));
		Scenes.Run (0.1f);
		Assert.Null (Scenes.Find ("Gota(Clone)"));
	}

	/// <summary>Runs the runner until it has sent something that fits along a lane.</summary>
	static T Spawned<T> (Func<T, bool> which) where T : Component {
		// Checks every 0.5 seconds, up to 200 times, which is 100 seconds of play, then throws.
		for (int i = 0; i < 200; i++) {
			T found = Host.Objects (false).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null && which (c));
			if (found != null) {
				return found;
			}
			Scenes.Run (0.5f);
		}
		throw new Exception ("nothing spawned");
	}

	/// <summary>Half a second of frames moves a sent object 2.5 units, at the runner's speed of 5 a second.</summary>
	static void MovesAtSpeed (Component sent) {
		float x = sent.transform.position.x;
		Scenes.Run (0.5f);
		// A precision of 3 compares to three decimal places, leaving room for float rounding over
		// the frame steps.
		Assert.Equal (x - 2.5f, sent.transform.position.x, 3);
	}

	[Fact]
	public void RunnerSendsCoinsObstaclesAndLettersThatThePlayerCatches () {
		Open ("RunnerGame");
		GameObject player = Scenes.Find ("Player");
		Coin_Behaviour coin = Spawned<Coin_Behaviour> (c => true);
		// A coin sits at its lane's y and within x -19 to 10.95.
		Assert.Equal (coin.active_lane.transform.position.y, coin.transform.position.y);
		Assert.InRange (coin.transform.position.x, -19, 10.95f);
		MovesAtSpeed (coin);
		// Catching the coin hides it, adds one coin and plays Moeda.
		Touch (coin.gameObject, player);
		Assert.False (coin.gameObject.activeInHierarchy);
		Assert.Equal (1, RunnerGameController.instance.coins);
		Assert.Equal ("play Moeda on SoundManager", Host.log.Last ());
		// Requiring x > 8 waits for an obstacle that is still far to the right.
		Obstacle_Behaviour obstacle = Spawned<Obstacle_Behaviour> (o => o.transform.position.x > 8);
		MovesAtSpeed (obstacle);
		Touch (obstacle.gameObject, player);
		// An obstacle takes coins away: starting from 1, the count may end anywhere from -2 to 0.
		Assert.InRange (RunnerGameController.instance.coins, -2, 0);
		Assert.Contains ("animator PlayerSprite Obstacle", Host.log);
		Letter letter = Spawned<Letter> (l => true);
		// After 20 more seconds only one letter exists, and it is B; catching it shows PalavraB
		// but not PalavraO, and the next letter sent is O.
		Scenes.Run (20);
		Assert.Single (Host.Objects (false), g => g.GetComponent<Letter> () != null);
		Assert.Equal ('B', letter.my_letter);
		Assert.Equal ("B", letter.GetComponent<SpriteRenderer> ().sprite.name);
		Touch (letter.gameObject, player);
		Assert.True (Active ("PalavraB"));
		Assert.False (Active ("PalavraO"));
		Assert.Subset (Host.log.ToHashSet (), new[] { "play B on SoundManager", "animator PlayerSprite Letter" }.ToHashSet ());
		MovesAtSpeed (Spawned<Letter> (l => l.my_letter == 'O'));
		// A coin must vanish on touching the Killbox, an obstacle or a letter; the last letter is
		// then sent into the Killbox and must vanish too.
		foreach (Component other in new Component[] { Scenes.Find ("Killbox").transform, Spawned<Obstacle_Behaviour> (o => true), letter = Spawned<Letter> (l => true) }) {
			coin = Spawned<Coin_Behaviour> (c => true);
			Touch (coin.gameObject, other.gameObject);
			Assert.False (coin.gameObject.activeInHierarchy);
		}
		Touch (letter.gameObject, Scenes.Find ("Killbox"));
		Assert.False (letter.gameObject.activeInHierarchy);
	}

	[Fact]
	public void RunnerPlayerFollowsTheLaneLinksAndStopsAtTheEdges () {
		Open ("RunnerGame");
		Transform player = Scenes.Find ("Player").transform;
		// Two ups end at 3, the top edge; downs reach 0 and then -3, and a further down stays at
		// -3, the bottom edge.
		foreach (var (move, y) in new[] { ("MoveUp", 3), ("MoveUp", 3), ("MoveDown", 0), ("MoveDown", -3), ("MoveDown", -3) }) {
			Call ("RunnerGameController", move);
			Assert.Equal (y, player.position.y);
		}
	}
}
