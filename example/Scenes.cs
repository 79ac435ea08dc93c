/*
 * The game's scenes, built in code as the engine's scene files would hold them: just the objects,
 * tags, names and inspector values that the scripts look up. Scenes and art are never written:
 * every sprite, clip and prefab is a blank placeholder with a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Load while Host.building is set, so no Awake runs until the whole
/// scene exists; objects passed to Host.Asset leave the scene and stay only as prefabs reachable
/// through fields and Resources.
/// </summary>
public static class Scenes {

	/// <summary>One frame; a power of two, so that waits add up exactly.</summary>
	public const float Step = 1f / 64;

	// In the order of the build's scene list.
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		{ "Splash", Splash },
		{ "Menu", Menu },
		{ "Menu Colorir", () => GameMenu<MenuColorirController> ("Colorir") },
		{ "Colorir", Colorir },
		{ "Menu Ligar Pontos", () => GameMenu<MenuLineController> ("Ligar Pontos") },
		{ "Ligar Pontos", LigarPontos },
		{ "Menu Quebra Cabeca", () => GameMenu<MenuLineController> ("Quebra Cabeca") },
		{ "Quebra Cabeca", QuebraCabeca },
		{ "Menu Stickers", () => GameMenu<MenuLineController> ("Stickers") },
		{ "Stickers", Stickers },
		{ "Jogo Memoria", JogoMemoria },
		{ "Tintas_Game", TintasGame },
		{ "RunnerGame", RunnerGame },
	};

	public static void Load (string name) {
		// An unknown name throws before anything is cleared, so the current scene stays loaded.
		if (!scenes.ContainsKey (name)) {
			throw new ArgumentException ("no scene " + name);
		}
		Host.levels = scenes.Keys.ToArray ();
		// Host.Load drops every root not kept by DontDestroyOnLoad, runs the builder, then wakes
		// the new roots.
		Host.Load (name, scenes[name]);
	}

	/// <summary>Runs frames for that long, and builds the scene that Application.LoadLevel asks for.</summary>
	public static void Run (float seconds) {
		// Runs ceil(seconds / Step) frames: 0.02 seconds gives frames at t = 0 and t = 0.015625,
		// then stops; a quit ends it early.
		for (float t = 0; t < seconds && !Host.quit; t += Step) {
			Host.Frame (Step);
			// A level asked for during a frame is built before the next one; Host.Load clears
			// nextLevel, so it is built once.
			if (Host.nextLevel != null) {
				Load (Host.nextLevel);
			}
		}
	}

	/// <summary>The object of that name, inactive ones too; NAME#N is the Nth of them.</summary>
	public static GameObject Find (string name) {
		// Only the text before the first # is the name.
		string[] parts = name.Split ('#');
		// Ponto1#2 is the second object named Ponto1; no # means the first.
		int n = parts.Length > 1 ? int.Parse (parts[1]) : 1;
		// Depth-first order over all roots, inactive objects included; a count past the matches,
		// or #0, gives null, and a non-number after # throws.
		return Host.Objects (true).Where (g => g.name == parts[0]).ElementAtOrDefault (n - 1);
	}

	/// <summary>
	/// The components are created with the object; the parent is set only afterwards.
	/// </summary>
	static GameObject New (string name, GameObject parent = null, params Type[] components) {
		GameObject g = new GameObject (name, components);
		if (parent != null) {
			g.transform.SetParent (parent.transform);
		}
		return g;
	}

	static T New<T> (string name, GameObject parent = null, params Type[] more) where T : Component {
		// T goes first in the component list, and its instance is what the caller gets back.
		return New (name, parent, more.Prepend (typeof (T)).ToArray ()).GetComponent<T> ();
	}

	/// <summary>
	/// Returns the object so the call can wrap a New inside an assignment.
	/// </summary>
	static GameObject Hidden (GameObject g) {
		g.SetActive (false);
		return g;
	}

	static GameObject Tagged (GameObject g, string tag) {
		g.tag = tag;
		return g;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static AudioClip[] Clips (params string[] names) {
		return names.Select (Clip).ToArray ();
	}

	static void Camera () {
		// The MainCamera tag is what Camera.main searches for.
		Tagged (New ("Main Camera", null, typeof (Camera)), "MainCamera");
	}

	static void Music (string clip) {
		// Sits on its own root object named AudioSource.
		New<AudioSource> ("AudioSource").clip = Clip (clip);
	}

	static void Splash () {
		// The loader starts hidden, so its script wakes only when something activates it.
		NextScene_Delay loader = New<NextScene_Delay> ("Loader");
		Hidden (loader.gameObject);
		loader.level_name = "Menu";
		loader.theme = "Frutas";
		loader.delay_time = 3;
		// Both splash objects share these two Animators.
		GameObject start = New ("SplashStart", null, typeof (Animator)), end = New ("SplashEnd", null, typeof (Animator));
		// Logo points to the hidden Titulo and Titulo to the hidden Loader, a chain ending in the
		// level loader.
		GameObject title = Hidden (SplashObject ("Titulo", loader.gameObject, start, end));
		SplashObject ("Logo", title, start, end);
		// The music object carries DontDestroyObject beside its source and player script.
		New ("Music", null, typeof (AudioSource), typeof (PlayMusicOnStart), typeof (DontDestroyObject)).GetComponent<AudioSource> ().clip = Clip ("Musica Tema");
	}

	static GameObject SplashObject (string name, GameObject next, GameObject start, GameObject end) {
		AnimationController splash = New<AnimationController> (name);
		splash.nextObject = next;
		splash.clipName = Clip (name);
		splash.initialSplash = start;
		splash.finalSplash = end;
		return splash.gameObject;
	}

	static void Menu () {
		HomeController home = New<HomeController> ("HomeController");
		// Each panel's object name drops the spaces of its key: Jogo Memoria becomes JogoMemoria,
		// with game still Jogo Memoria.
		home.games = new[] { "Jogo Memoria", "Vamos Colorir", "Ligar Pontos", "Quebra Cabeca", "Stickers", "Color Mix", "Runner" }.Select (key => {
			NewGameLabelScript panel = New<NewGameLabelScript> (key.Replace (" ", ""), null, typeof (Animator));
			panel.game = key;
			// Every panel is hidden, with a hidden New child of its own.
			panel.labelNew = Hidden (New ("New", panel.gameObject));
			return Hidden (panel.gameObject);
		}).ToArray ();
		home.soonGame = Hidden (New ("EmBreve", null, typeof (Animator)));
		MenuHandler handler = New<MenuHandler> ("MenuHandler");
		handler.middle_level_name = "Menu Colorir";
		handler.left_level_name = "Menu Ligar Pontos";
		handler.right_level_name = "Menu Stickers";
		MenuCamera camera = New<MenuCamera> ("Main Camera", null, typeof (Camera));
		// The menu camera also carries the MainCamera tag, at z = -10 like its target.
		Tagged (camera.gameObject, "MainCamera").transform.position = new Vector3 (0, 0, -10);
		camera.move_transform = New ("CameraTarget").transform;
		// The target sits 20 units to the right at the same depth.
		camera.move_transform.position = new Vector3 (20, 0, -10);
		camera.Main_Menu = New ("Main_Menu");
		camera.World_selection = Hidden (New ("World_selection"));
		New<Load_Page> ("Load_Page").load_url = "https://example.org/";
		Hidden (New ("ExitGame", null, typeof (ExitGame)));
	}

	static void GameMenu<T> (string level) where T : Component {
		// The object is named after the controller type, e.g. MenuLineController, which three
		// menus share.
		New<T> (typeof (T).Name);
		New<MenuHandler> ("MenuHandler").middle_level_name = level;
	}

	static void Colorir () {
		string[] draws = { "Sol", "Casa" };
		foreach (string draw in draws) {
			// Each drawing prefab holds Parte1 and Parte2, each with a renderer, collider and
			// ApplyColor.
			GameObject prefab = New (draw);
			for (int i = 1; i <= 2; i++) {
				New ("Parte" + i, prefab, typeof (SpriteRenderer), typeof (Collider2D), typeof (ApplyColor));
			}
			// Registered as Desenhos/Sol and Desenhos/Casa, and so removed from the scene.
			Host.Asset ("Desenhos/" + draw, prefab);
		}
		LoadDrawController load = New<LoadDrawController> ("LoadDrawController");
		// Index i of drawName, mClips and acesinhoClips refer to the same drawing.
		load.drawName = draws;
		load.mClips = Clips ("Musica Sol", "Musica Casa");
		load.acesinhoClips = Clips (draws);
		New ("local");
		Music ("Musica Colorir");
		ColorController colors = New<ColorController> ("ColorController");
		colors.colors = new[] { new Color (1, 0, 0), new Color (0, 0, 1), new Color (1, 1, 0) };
		// Button i and colors[i] are listed in the same order.
		colors.BtnColors = new[] { "Vermelho", "Azul", "Amarelo" }.Select (n => New (n, null, typeof (Button))).ToArray ();
		colors.splash = Clip ("Splash");
		Camera ();
	}

	static void LigarPontos () {
		string[] draws = { "Estrela", "Tucano" };
		foreach (string draw in draws) {
			LineManager lines = New<LineManager> (draw);
			Tagged (lines.gameObject, "LineDottedObject");
			lines.itemObj = Hidden (New ("Figura", lines.gameObject));
			lines.itemDotted = New ("Pontilhado", lines.gameObject);
			lines.maxCount = 3;
			lines.sound = Clip (draw);
			// Three dots per drawing, children of Pontilhado; maxCount matches their number.
			LineController[] dots = Enumerable.Range (1, 3).Select (i => New<LineController> ("Ponto" + i, lines.itemDotted, typeof (LineRenderer))).ToArray ();
			for (int i = 0; i < dots.Length; i++) {
				// Dots sit at (0,0), (2,1) and (4,0).
				dots[i].transform.localPosition = new Vector3 (i * 2, i % 2, 0);
				// The dots form a ring: dot 0 has next 1 and previous 2, dot 2 has next 0 and
				// previous 1.
				dots[i].nextDot = dots[(i + 1) % 3].gameObject;
				dots[i].previousDot = dots[(i + 2) % 3].gameObject;
				dots[i].numberSound = Clip ("Numero " + (i + 1));
				dots[i].glow = Hidden (New ("Brilho", dots[i].gameObject));
			}
			// Only the first dot starts ready.
			dots[0].canCount = dots[0].isReadyForMatch = true;
			// Registered as Ligar Pontos/Estrela and Ligar Pontos/Tucano; the tag set above goes
			// with the prefab.
			Host.Asset ("Ligar Pontos/" + draw, lines.gameObject);
		}
		LoadLineManager load = New<LoadLineManager> ("GM");
		load.drawName = draws;
		load.mClips = Clips ("Musica Estrela", "Musica Tucano");
		load.endPanel = Hidden (New ("EndPanel"));
		New ("Desenho");
		Music ("Musica Ligar Pontos");
		Camera ();
	}

	/// <summary>The scroll view with its panel and the object tagged PuzzleObject in it, the camera and the Board.</summary>
	static GameObject Board (string pieces) {
		// ScrollView holds PanelView, which holds the pieces object; all three carry a tag.
		GameObject panel = Tagged (New ("PanelView", Tagged (New ("ScrollView", null, typeof (ScrollRect), typeof (Collider2D)), "ScrollView")), "PanelView");
		Tagged (New (pieces, panel), "PuzzleObject");
		Camera ();
		// Board is returned bare, so the caller adds its own component; Stickers ignores it.
		return New ("Board");
	}

	static void QuebraCabeca () {
		string[] puzzles = { "Acesinho", "Fogas" };
		foreach (string name in puzzles) {
			GameObject puzzle = New (name);
			for (int i = 1; i <= 2; i++) {
				DragObject piece = New<DragObject> ("Peca" + i, puzzle, typeof (RectTransform), typeof (Collider2D));
				// Piece i starts at (3i, 0), tagged Player.
				Tagged (piece.gameObject, "Player").transform.localPosition = new Vector3 (i * 3, 0, 0);
				piece.piece_ID = i;
				Piece_Point point = New<Piece_Point> ("Encaixe" + i, puzzle, typeof (Collider2D));
				// Its point with the same piece_ID is 5 units straight above it.
				point.transform.localPosition = new Vector3 (i * 3, 5, 0);
				point.piece_ID = i;
			}
			Host.Asset ("Quebra Cabeca/" + name, puzzle);
		}
		LoadPuzzle load = New<LoadPuzzle> ("GM");
		load.drawName = puzzles;
		load.mClips = Clips ("Musica Acesinho", "Musica Fogas");
		load.drawClips = Clips (puzzles);
		load.endPanel = Hidden (New ("EndPanel"));
		PuzzleGameManager game = Board ("Pecas").AddComponent<PuzzleGameManager> ();
		game.loader = load;
		game.maxPoint = 1;
		// With the Acesinho prefab removed by Host.Asset, Find Acesinho now gives this Animator
		// object.
		New ("Acesinho", null, typeof (Animator));
		Music ("Musica Quebra Cabeca");
	}

	static void Stickers () {
		string[] backgrounds = { "Fazenda", "Mar" }, sheets = { "Animais", "Peixes" };
		string[][] stickers = { new[] { "Vaca", "Porco" }, new[] { "Peixe", "Polvo" } };
		for (int i = 0; i < sheets.Length; i++) {
			// Background i and sheet i are a pair, registered under Stickers/.
			Host.Asset ("Stickers/" + backgrounds[i], New (backgrounds[i], null, typeof (SpriteRenderer)));
			GameObject sheet = New (sheets[i]);
			foreach (string name in stickers[i]) {
				DragObjectStickers sticker = New<DragObjectStickers> (name, sheet, typeof (Collider2D));
				sticker.clip = Clip (name);
				sticker.onDragScale = new Vector2 (0.3f, 0.3f);
			}
			Host.Asset ("Stickers/" + sheets[i], sheet);
		}
		// The object is named LoadSceneController, not after its type.
		LoadStickerController load = New<LoadStickerController> ("LoadSceneController");
		load.stickerBgName = backgrounds;
		load.stickerName = sheets;
		load.mClips = Clips (sheets);
		Board ("figurinhas");
	}

	static void JogoMemoria () {
		string[] fruits = { "Banana", "Maca", "Uva", "Pera", "Laranja", "Morango", "Abacaxi", "Melancia", "Kiwi", "Limao" };
		for (int i = 0; i < fruits.Length; i++) {
			CardController card = New<CardController> (fruits[i], null, typeof (Animator), typeof (Collider2D));
			// Card IDs run from 1 to 10, one per fruit.
			card.card_id = i + 1;
			card.clipName = Clip (fruits[i]);
			Host.Asset ("Frutas/" + fruits[i], card.gameObject);
		}
		GameManager game = New<GameManager> ("GameManager", null, typeof (LoadSceneManager), typeof (AudioSource));
		Tagged (game.gameObject, "GameManager");
		LoadSceneManager load = game.GetComponent<LoadSceneManager> ();
		// Range(2, 9) gives panels Content2 to Content10, so panel k in the list holds k + 2
		// pairs.
		load.contentPanels = Enumerable.Range (2, 9).Select (pairs => {
			GameObject panel = Hidden (New ("Content" + pairs));
			for (int i = 1; i <= pairs * 2; i++) {
				// Slot i sits at (i % 5, i / 5): card7 at (2, 1).
				New ("card" + i, panel).transform.localPosition = new Vector3 (i % 5, i / 5, 0);
			}
			return panel;
		}).ToList ();
		SoundController acesinho = New<SoundController> ("Acesinho", null, typeof (Animator));
		acesinho.victoryClips = Clips ("Muito Bem", "Parabens", "Voce Conseguiu");
		game.char_anim = acesinho.GetComponent<Animator> ();
		// The pause canvas exists with its Canvas switched off.
		New<PauseManager> ("Pause_Canvas", null, typeof (Canvas)).GetComponent<Canvas> ().enabled = false;
		game.end_game_panel = Hidden (New ("EndPanel"));
		PlusNumber plus = New<PlusNumber> ("PlusNumber", game.end_game_panel, typeof (Button));
		plus.loadManager = load;
		plus.gameManager = game;
		// Ten pairs matches both the fruit count and the largest panel.
		plus.maxPairs = 10;
		game.finalScene = Hidden (New ("FinalScene"));
		New ("GameSizeText");
		Camera ();
	}

	static void TintasGame () {
		Drop_Tinta drop = New<Drop_Tinta> ("Gota", null, typeof (Image), typeof (Collider2D));
		Tagged (drop.gameObject, "Drop_Tinta");
		drop.splash_sound = Clip ("Splash");
		// The drop becomes a prefab, yet drop_prefab still holds the same object for cloning.
		Host.Asset ("Prefabs/Gota", drop.gameObject);
		TintaGameManager game = New<TintaGameManager> ("TintaGameManager");
		game.colors = new[] { new Color (1, 0, 0), new Color (1, 1, 0), new Color (0, 0, 1) };
		// colors[i] and drawings[i] are listed in the same order, every drawing hidden.
		game.drawings = new[] { "DesenhoVermelho", "DesenhoAmarelo", "DesenhoAzul" }.Select (n => Hidden (New (n))).ToArray ();
		game.drop_prefab = drop.gameObject;
		game.drop_point = New ("DropPoint").transform;
		game.drop_point.position = new Vector3 (0, 5, 0);
		// The bucket's animator is the one on Artista.
		New<Balde_Tinta> ("Balde", null, typeof (Image), typeof (RectTransform), typeof (Collider2D)).player_anim = New ("Artista", null, typeof (Animator)).GetComponent<Animator> ();
		Camera ();
	}

	static void RunnerGame () {
		Coin_Behaviour coin = New<Coin_Behaviour> ("Moeda", null, typeof (Collider2D));
		Tagged (coin.gameObject, "Coin");
		coin.clip = Clip ("Moeda");
		Obstacle_Behaviour obstacle = New<Obstacle_Behaviour> ("Obstaculo", null, typeof (Collider2D));
		obstacle.clip = Clip ("Batida");
		Letter letter = New<Letter> ("Letra", null, typeof (SpriteRenderer), typeof (Collider2D));
		// All three become prefabs under Prefabs/ by object name, leaving the scene while the
		// controller's fields keep them.
		foreach (Component prefab in new Component[] { coin, obstacle, letter }) {
			Host.Asset ("Prefabs/" + prefab.gameObject.name, prefab.gameObject);
		}
		RunnerGameController game = New<RunnerGameController> ("RunnerGameController");
		game.lanes = Enumerable.Range (1, 3).Select (i => New<Lane> ("Lane" + i)).ToArray ();
		for (int i = 0; i < game.lanes.Length; i++) {
			// Lanes sit at y = -3, 0 and 3.
			game.lanes[i].transform.position = new Vector3 (0, i * 3 - 3, 0);
			// The end lanes have no lower or upper neighbour, so a move past them is ignored by
			// RunnerGameController.
			game.lanes[i].Down_lane = i > 0 ? game.lanes[i - 1] : null;
			game.lanes[i].Up_lane = i < 2 ? game.lanes[i + 1] : null;
		}
		game.coin = coin.gameObject;
		game.obstacle = obstacle.gameObject;
		game.letter = letter.gameObject;
		game.word = "BOLA";
		// One hidden object per letter, named Palavra plus the letter, e.g. PalavraB; a repeated
		// letter would need NAME#N.
		game.word_letters = game.word.Select (c => Hidden (New ("Palavra" + c))).ToArray ();
		foreach (char c in game.word) {
			Host.Asset ("FogasRunner/" + c, new Sprite { name = c.ToString () });
			Host.Asset ("FogasRunner/SFX/" + c, Clip (c.ToString ()));
		}
		game.player = Tagged (New ("Player", null, typeof (Collider2D)), "Player");
		game.player.transform.position = new Vector3 (-6, 0, 0);
		New ("PlayerSprite", game.player, typeof (Animator));
		// The player starts on the middle lane, at its height of 0.
		game.player_lane = game.lanes[1];
		New ("SoundManager", null, typeof (SoundManager), typeof (AudioSource));
		// The killbox sits 6 units behind the player.
		New ("Killbox", null, typeof (Collider2D)).transform.position = new Vector3 (-12, 0, 0);
		Camera ();
	}
}
