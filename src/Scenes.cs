/*
 * Builds every prefab and scene in code and hands them to the engine. register makes the prefabs
 * once and stores each in Resources under "Prefabs/" plus its name. It then registers one builder
 * per level name. A builder runs later, after Engine.loadLevel has cleared the scene, and creates
 * that level's camera, menu or board objects. Small helpers make a game object with an optional
 * sprite, a box collider, a GUIText or a prefab, and the scene builders wire what they make into
 * the fields of the controller scripts. register must run before the first load, because
 * Engine.loadLevel throws on a name that has no builder.
 */
using UnityEngine;

/// <summary>
/// The game's scenes and prefabs, built in code: each holds the objects and components that the
/// scripts look up, are handed or must run. The art is missing, so every sprite is a blank
/// placeholder whose letter tells it apart on the text screen.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Every name here has a matching registerLevel call below; loading any other name throws in
	/// Engine.loadLevel and Engine.requestLevel.
	/// </summary>
	public static readonly string[] levels = { "MainMenu", "BotDifficulty", "LevelSelection", "VariantSelection", "HowToPlay", "Stage1", "Stage2", "Stage3", "Stage1_Bot" };

	/// <summary>
	/// Tiles, pickups (carrot, bomb and laser item) and each player get a layer of their own;
	/// walls, torches, arrows and lasers stay on layer 0.
	/// </summary>
	const int floorLayer = 8;
	const int itemLayer = 9;
	const int playerOneLayer = 11;
	const int playerTwoLayer = 12;

	static Sprite sprite(string name, char glyph, float width = 1, float height = 1){
		return new Sprite(name, glyph, width, height);
	}

	/// <summary>
	/// A null look leaves the object with no SpriteRenderer at all. Callers that need an empty
	/// renderer for a script to fill add one themselves, as options and icon do.
	/// </summary>
	static GameObject make(string name, Vector3 position, Sprite look = null){
		GameObject go = new GameObject(name);
		go.transform.position = position;
		if(look != null){
			go.AddComponent<SpriteRenderer>().sprite = look;
		}
		return go;
	}

	/// <summary>
	/// centerY moves the box along y from the object's position; only player passes one.
	/// </summary>
	static void box(GameObject go, float width, float height, float centerY = 0){
		BoxCollider2D coll = go.AddComponent<BoxCollider2D>();
		coll.size = new Vector2(width, height);
		coll.center = new Vector2(0, centerY);
	}

	static GameObject text(string name, string words = ""){
		GameObject go = new GameObject(name);
		go.AddComponent<GUIText>().text = words;
		return go;
	}

	/// <summary>
	/// Every prefab is made at the origin and registered under "Prefabs/" plus its name, so its
	/// name is also its load path. A positive timer adds a DestroyTimer of that many seconds: 0.5
	/// for Explosion and Dust, 0.3 for ArrowHit and 1 for the sounds. A timer of 0 or less adds
	/// none.
	/// </summary>
	static GameObject prefab(string name, Sprite look, float timer = 0){
		GameObject go = make(name, new Vector3(0, 0, 0), look);
		if(timer > 0){
			go.AddComponent<DestroyTimer>().destroyTimer = timer;
		}
		Resources.register("Prefabs/" + name, go);
		return go;
	}

	/// <summary>
	/// Registers the prefabs with Resources and every scene with the engine.
	/// </summary>
	public static void register(){
		// The five tile prefabs share one plain, one red and one blue sprite, the three looks a
		// tile can show; only the script class differs between them.
		Sprite tile = sprite("tile", '.');
		Sprite red = sprite("tile_red", 'r');
		Sprite blue = sprite("tile_blue", 'b');
		GameObject t0 = prefab("Tile0", tile);
		Tile0 s0 = t0.AddComponent<Tile0>(); s0.sprite = tile; s0.redSprite = red; s0.blueSprite = blue;
		GameObject t1 = prefab("Tile1", tile);
		Tile1 s1 = t1.AddComponent<Tile1>(); s1.sprite = tile; s1.redSprite = red; s1.blueSprite = blue;
		GameObject t2 = prefab("Tile2", tile);
		Tile2 s2 = t2.AddComponent<Tile2>(); s2.sprite = tile; s2.redSprite = red; s2.blueSprite = blue;
		GameObject t3 = prefab("Tile3", tile);
		Tile3 s3 = t3.AddComponent<Tile3>(); s3.sprite = tile; s3.redSprite = red; s3.blueSprite = blue;
		GameObject t4 = prefab("Tile4", tile);
		Tile4 s4 = t4.AddComponent<Tile4>(); s4.sprite = tile; s4.redSprite = red; s4.blueSprite = blue;
		// Each tile gets the Tile tag, which the stage test counts 100 times on a board. It also
		// gets the floor layer and a 0.5 box on a sprite 1 wide, so its collider covers only the
		// tile's centre.
		foreach(GameObject t in new[] { t0, t1, t2, t3, t4 }){
			t.tag = "Tile";
			t.layer = floorLayer;
			box(t, 0.5f, 0.5f);
		}

		// Unlike the tiles, a wall's box fills its whole 1 by 1 sprite.
		GameObject wall = prefab("Wall", sprite("wall", '#'));
		wall.tag = "Wall";
		box(wall, 1, 1);
		GameObject torch = prefab("Torch", sprite("torch", '!'));
		torch.AddComponent<Animator>();
		torch.AddComponent<AnimationStart>();

		// The carrot is the Trophy prefab: its sprite is named carrot, but its tag and name are
		// Trophy, and the stage test finds it as Trophy(Clone).
		GameObject trophy = prefab("Trophy", sprite("carrot", 'C'));
		trophy.tag = "Trophy";
		trophy.layer = itemLayer;
		box(trophy, 0.5f, 0.5f);
		trophy.AddComponent<TrophyController>();

		// A bare sprite with no collider or script; the stage test counts six copies on a fresh
		// two-player board.
		prefab("CrystalEmpty", sprite("crystal_empty", 'e', 0.5f, 0.5f));

		GameObject bomb = prefab("Bomb", sprite("bomb", 'o', 0.6f, 0.6f));
		bomb.tag = "Bomb";
		bomb.layer = itemLayer;
		box(bomb, 0.5f, 0.5f);
		prefab("Explosion", sprite("explosion", '*'), 0.5f);

		// Arrow and laser are the only prefabs with a Rigidbody2D. The engine therefore moves them
		// by their velocity each frame and tests only them for overlaps. Their small boxes, 0.2
		// square and 0.4 by 0.1, are what must meet a player or a wall.
		GameObject arrow = prefab("Arrow", sprite("arrow", '>', 0.6f, 0.6f));
		arrow.AddComponent<Rigidbody2D>();
		box(arrow, 0.2f, 0.2f);
		arrow.AddComponent<ArrowController>();
		prefab("ArrowHit", sprite("arrow_hit", 'x', 0.6f, 0.6f), 0.3f);

		GameObject laser = prefab("Laser", sprite("laser", '=', 0.6f, 0.6f));
		laser.AddComponent<Rigidbody2D>();
		box(laser, 0.4f, 0.1f);
		laser.AddComponent<LaserController>();
		// The pickup carries the Laser tag, not the beam.
		GameObject laserItem = prefab("LaserItem", sprite("laser_item", 'L', 0.6f, 0.6f));
		laserItem.tag = "Laser";
		laserItem.layer = itemLayer;
		box(laserItem, 0.5f, 0.5f);
		laserItem.AddComponent<LaserItem>();
		prefab("Dust", sprite("dust", '~', 0.6f, 0.6f), 0.5f);

		// Each sound is a prefab with only an AudioSource and a 1 s DestroyTimer, so a copy made
		// for one play is gone a second later; the menu tests count SoundButtonSwitch(Clone)
		// copies.
		foreach(string sound in new[] { "SoundBomb", "SoundLaser", "SoundArrow", "SoundButtonSwitch", "SoundButtonPress" }){
			prefab(sound, null, 1).AddComponent<AudioSource>();
		}

		// The four stages share one builder and differ only by level number and bot flag, so
		// Stage1_Bot builds the Stage1 board.
		Engine.registerLevel("MainMenu", mainMenu);
		Engine.registerLevel("BotDifficulty", botDifficulty);
		Engine.registerLevel("LevelSelection", levelSelection);
		Engine.registerLevel("VariantSelection", variantSelection);
		Engine.registerLevel("HowToPlay", howToPlay);
		Engine.registerLevel("Stage1", () => stage(1, false));
		Engine.registerLevel("Stage2", () => stage(2, false));
		Engine.registerLevel("Stage3", () => stage(3, false));
		Engine.registerLevel("Stage1_Bot", () => stage(1, true));
	}

	/// <summary>
	/// Every scene calls this exactly once, the menus through options and the stages and tutorial
	/// through board. Each level therefore has one Main Camera at GameCons.camPos tagged
	/// MainCamera, which the bomb test reads back through Camera.main.
	/// </summary>
	static void camera(){
		GameObject cam = make("Main Camera", GameCons.camPos);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraController>();
	}

	/// <summary>
	/// A menu's options, top to bottom, each a wide sprite: the lower-case letter plain, the
	/// upper-case one highlighted.
	/// </summary>
	static GameObject[] options(string[] names, out Sprite[] plain, out Sprite[] flash){
		camera();
		GameObject[] items = new GameObject[names.Length];
		plain = new Sprite[names.Length];
		flash = new Sprite[names.Length];
		// For four names the rows stand at y 2, 0.5, -1 and -2.5, 1.5 apart from the top. plain[i]
		// uses the name's first letter and flash[i] the same letter in upper case, so "variants"
		// shows v and V. A name must not be empty, since names[i][0] is read.
		for(int i = 0; i < names.Length; i++){
			plain[i] = sprite(names[i], names[i][0]);
			flash[i] = sprite(names[i] + "_flash", char.ToUpper(names[i][0]));
			items[i] = make(names[i], new Vector3(0, 2 - 1.5f * i, 0));
			// The renderer starts with no sprite; the tests see it show the plain or the _flash
			// sprite as the selection moves.
			items[i].AddComponent<SpriteRenderer>();
			items[i].transform.localScale = new Vector3(6, 1, 1);
		}
		return items;
	}

	static void mainMenu(){
		// Indexes 0 to 3 follow the order of the names, with 0 on the top row. The menu tests show
		// that MainMenuController counts its options from 1, so variants is option 3.
		GameObject[] o = options(new[] { "single player", "multiplayer", "variants", "how to play" }, out Sprite[] plain, out Sprite[] flash);
		MainMenuController menu = new GameObject("Main Menu").AddComponent<MainMenuController>();
		menu.singlePlayer = o[0]; menu.singleSprite = plain[0]; menu.singleFlashSprite = flash[0];
		menu.multiPlayer = o[1]; menu.multiSprite = plain[1]; menu.multiFlashSprite = flash[1];
		menu.variants = o[2]; menu.variantsSprite = plain[2]; menu.variantsFlashSprite = flash[2];
		menu.howToPlay = o[3]; menu.howToPlaySprite = plain[3]; menu.howToPlayFlashSprite = flash[3];
	}

	static void botDifficulty(){
		GameObject[] o = options(new[] { "easy", "normal", "hard", "insane" }, out Sprite[] plain, out Sprite[] flash);
		BotDifficultyController menu = new GameObject("Bot Difficulty").AddComponent<BotDifficultyController>();
		menu.easyDifficulty = o[0]; menu.easySprite = plain[0]; menu.easyFlashSprite = flash[0];
		menu.normalDifficulty = o[1]; menu.normalSprite = plain[1]; menu.normalFlashSprite = flash[1];
		menu.hardDifficulty = o[2]; menu.hardSprite = plain[2]; menu.hardFlashSprite = flash[2];
		menu.insaneDifficulty = o[3]; menu.insaneSprite = plain[3]; menu.insaneFlashSprite = flash[3];
	}

	static void levelSelection(){
		// Each label starts with its own letter (a, b, c), since the glyph is the first character
		// and "stage 1" to "stage 3" would all show s.
		GameObject[] o = options(new[] { "a stage 1", "b stage 2", "c stage 3" }, out Sprite[] plain, out Sprite[] flash);
		LevelSelectionController menu = new GameObject("Level Selection").AddComponent<LevelSelectionController>();
		menu.stageOne = o[0]; menu.stageOneSprite = plain[0]; menu.stageOneFlashSprite = flash[0];
		menu.stageTwo = o[1]; menu.stageTwoSprite = plain[1]; menu.stageTwoFlashSprite = flash[1];
		menu.stageThree = o[2]; menu.stageThreeSprite = plain[2]; menu.stageThreeFlashSprite = flash[2];
	}

	/// <summary>
	/// The 3 x 2 grid of icons stands where VariantsController puts its cursor: (-6 + 2x, 2 - 2y).
	/// </summary>
	static GameObject icon(string name, int x, int y){
		// For x from 0 to 2 and y of 0 or 1, the icons stand at x -6, -4 or -2 and y 2 or 0. The
		// cursor made below starts at (-6, 2), on the bomb icon.
		GameObject go = make(name, new Vector3(-6 + x * 2, 2 - y * 2, 0));
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<IconShake>();
		return go;
	}

	static void variantSelection(){
		camera();
		VariantsController menu = new GameObject("Variants").AddComponent<VariantsController>();
		// Each icon gets an off sprite in lower case and an on sprite in upper case, while its
		// renderer starts empty.
		menu.iconBomb = icon("bomb", 0, 0); menu.iconBombSprite = sprite("bomb_off", 'b'); menu.iconBombOnSprite = sprite("bomb_on", 'B');
		menu.iconArrow = icon("arrow", 1, 0); menu.iconArrowSprite = sprite("arrow_off", 'a'); menu.iconArrowOnSprite = sprite("arrow_on", 'A');
		menu.iconLaser = icon("laser", 2, 0); menu.iconLaserSprite = sprite("laser_off", 'l'); menu.iconLaserOnSprite = sprite("laser_on", 'L');
		menu.iconSpeedNormal = icon("normal speed", 0, 1); menu.iconSpeedNormalSprite = sprite("normal_off", 'n'); menu.iconSpeedNormalOnSprite = sprite("normal_on", 'N');
		menu.iconSpeedDouble = icon("double speed", 1, 1); menu.iconSpeedDoubleSprite = sprite("double_off", 'd'); menu.iconSpeedDoubleOnSprite = sprite("double_on", 'D');
		menu.iconSpeedInfinite = icon("unlimited speed", 2, 1); menu.iconSpeedInfiniteSprite = sprite("unlimited_off", 'u'); menu.iconSpeedInfiniteOnSprite = sprite("unlimited_on", 'U');
		// The cursor stands at the icons' depth, made after them so that they show in front.
		menu.selected = make("cursor", new Vector3(-6, 2, 0), sprite("cursor", '+', 1.6f, 1.6f));
		Pulse pulse = menu.selected.AddComponent<Pulse>();
		pulse.speed = 1;
		pulse.maxSize = 1.3f;
	}

	/// <summary>
	/// The board, the HUD and the texts that every stage and the tutorial share; the players are
	/// handed to the board by the caller.
	/// </summary>
	static BoardController board(int level, int numPlayers){
		camera();
		GameObject cloud = new GameObject("Clouds");
		cloud.AddComponent<Renderer>();
		cloud.AddComponent<CloudController>().scrollingSpeed = 0.02f;

		BoardController board = new GameObject("Board").AddComponent<BoardController>();
		board.level = level;
		board.numPlayers = numPlayers;
		// maxScore 3 is the number of round wins that ends a match; the stage test sees "Player 2
		// wins 3-1" after the third win.
		board.maxScore = 3;
		// The board swaps between these two sprites to show won rounds; the stage test finds one
		// crystal_full after the first win.
		board.crystalNotFull = sprite("crystal_empty", 'e', 0.5f, 0.5f);
		board.crystalFull = sprite("crystal_full", 'F', 0.5f, 0.5f);
		board.winText = text("Win").guiText;
		// The HUD starts at y 100, far from the board, and the stage test finds it at (0, 0, -15)
		// once a round is won.
		board.HUD = make("HUD", new Vector3(0, 100, -15), sprite("hud", ' ', 20, 12));
		board.pOneStats = text("Player 1 stats").guiText;
		board.pTwoStats = text("Player 2 stats").guiText;
		return board;
	}

	/// <summary>
	/// A player waits off the board until BoardController places it. Its collider stands on the
	/// tile, below the raised sprite, so that the short downward rays find it there. The
	/// controller gets its colour, board, cooldown bar, counters and carrot sound.
	/// </summary>
	static GameObject player<T>(BoardController board, string name, char glyph, string tag, int layer, float x, string color) where T : PlayerController, new(){
		// (1000, 1000) is the waiting spot; the tests read an x of 1000 as a player that is dead
		// or not yet placed.
		GameObject go = make(name, new Vector3(1000, 1000, 0), sprite(name, glyph));
		go.tag = tag;
		go.layer = layer;
		box(go, 0.5f, 0.5f, -GameCons.playerYOffset);
		go.AddComponent<Animator>();
		// The fields are set through dynamic, so each name is resolved on the concrete T when this
		// runs. A field that T lacks throws a RuntimeBinderException at that point, not a compile
		// error.
		dynamic controller = go.AddComponent<T>();
		controller.color = color;
		controller.boardController = board.gameObject;
		// Player one's bar and counters sit at x -8 and player two's at x 8. The bar is at y 2.5,
		// the bomb count at y 1 and the laser count at y 0, and both counters start at "0". Both
		// players use PlayerOneCD for the bar, each with its own colour.
		controller.cooldownBar = make(name + " cooldown", new Vector3(x, 2.5f, 0));
		controller.cooldownBar.AddComponent<SpriteRenderer>();
		controller.cooldownBar.AddComponent<PlayerOneCD>().color = color;
		controller.bombText = counter(name + " bombs", x, 1);
		controller.laserText = counter(name + " lasers", x, 0);
		// The pickup sound is an AudioSource on the player object itself, not a prefab.
		controller.carrotPickupSound = go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject counter(string name, float x, float y){
		GameObject go = text(name, "0");
		WorldToScreen place = go.AddComponent<WorldToScreen>();
		place.x = x;
		place.y = y;
		return go;
	}

	/// <summary>
	/// Stage1 to Stage3 for two players; Stage1_Bot puts the bot in player two's place.
	/// </summary>
	static void stage(int level, bool bot){
		// Always two players, and the Laser Spawner exists only in stages, not in the tutorial.
		BoardController b = board(level, 2);
		new GameObject("Laser Spawner").AddComponent<LaserSpawner>();
		b.playerOne = player<PlayerOneController>(b, "Player 1", '1', "PlayerOne", playerOneLayer, -8, "red");
		// botEnabled goes on player one's controller and is true only for Stage1_Bot; the same
		// flag picks player two's class.
		b.playerOne.GetComponent<PlayerOneController>().botEnabled = bot;
		if(bot){
			b.playerTwo = player<PlayerTwoBotController>(b, "Player 2", '2', "PlayerTwo", playerTwoLayer, 8, "blue");
		} else {
			b.playerTwo = player<PlayerTwoController>(b, "Player 2", '2', "PlayerTwo", playerTwoLayer, 8, "blue");
		}
	}

	static void howToPlay(){
		// The tutorial board is level 1 with numPlayers 0. It has only player one and no laser
		// spawner, and its instructions text is handed to HowToPlayerController.
		BoardController b = board(1, 0);
		b.playerOne = player<HowToPlayerController>(b, "Player 1", '1', "PlayerOne", playerOneLayer, -8, "red");
		b.playerOne.GetComponent<HowToPlayerController>().instructions = text("Instructions", "Move with the face buttons or W, A, S and D, and paint all nine tiles.").guiText;
	}
}
