using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the program's own scenes as its Main does: frames fed with the keys held in each.
/// </summary>
public static class Play {

	static bool registered;

	public static void load(string level, int seed = 1){
		if(!registered){
			Scenes.register();
			registered = true;
		}
		GameCons.optionBomb = true;
		GameCons.optionArrow = true;
		GameCons.optionLaser = true;
		GameCons.optionSpeed = 1;
		GameCons.botLag = 0;
		UnityEngine.Random.seed = seed;
		Engine.errorCount = 0;
		Engine.loadLevel(level);
		frame();
	}

	public static void frame(params KeyCode[] keys){
		Input.setFrame(keys, new System.Collections.Generic.Dictionary<string, float>());
		Engine.runFrame();
	}

	public static void frame(KeyCode key, string axis, float value){
		Input.setFrame(new[] { key }, new System.Collections.Generic.Dictionary<string, float> { { axis, value } });
		Engine.runFrame();
	}

	public static void axis(string axis, float value){
		Input.setFrame(new KeyCode[0], new System.Collections.Generic.Dictionary<string, float> { { axis, value } });
		Engine.runFrame();
	}

	// Presses and releases the keys.
	public static void press(params KeyCode[] keys){
		frame(keys);
		frame();
	}

	public static void wait(float seconds){
		for(int i = 0; i < Math.Round(seconds * 60); i++){
			frame();
		}
	}

	public static GameObject find(string name){
		GameObject go = GameObject.Find(name);
		Assert.NotNull(go);
		return go;
	}

	public static string sprite(string name){
		return find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	public static string text(string name){
		return find(name).guiText.text;
	}

	public static int count(string tag){
		return Engine.objects.Count(o => o.tag == tag);
	}

	// The board cell under a player, from where it stands.
	public static Vector2 cell(string player){
		Vector3 p = find(player).transform.position;
		Vector2 c = BoardController.getBoardPos(new Vector3(p.x, p.y - GameCons.playerYOffset, 0));
		return new Vector2((float)Math.Round(c.x), (float)Math.Round(c.y));
	}

	// The number of hops between two cells, by the board's own measure.
	public static int distance(Vector2 a, Vector2 b){
		return BoardController.calculateManhattanDistance((int)a.x, (int)a.y, (int)b.x, (int)b.y);
	}

	// Steps a player one tile with its keys once its move cooldown has run out.
	public static void step(KeyCode key, float cooldown = 1.1f){
		press(key);
		wait(cooldown);
	}
}

/// <summary>
/// The two players' hop keys on their pads: right, left, up, down.
/// </summary>
public static class Pad {

	public static readonly KeyCode[] one = { KeyCode.Joystick1Button1, KeyCode.Joystick1Button2, KeyCode.Joystick1Button3, KeyCode.Joystick1Button0 };
	public static readonly KeyCode[] two = { KeyCode.Joystick2Button1, KeyCode.Joystick2Button2, KeyCode.Joystick2Button3, KeyCode.Joystick2Button0 };

	// The keys that lead from a corner into the board: along x, then along y.
	public static KeyCode[] inward(Vector2 at, KeyCode[] pad){
		return new[] { at.x == 0 ? pad[0] : pad[1], at.y == 0 ? pad[2] : pad[3] };
	}

	// Hops toward the cell, along x first, then along y.
	public static void walk(string player, KeyCode[] pad, Vector2 target, bool yFirst = false){
		for(int i = 0; i < 40; i++){
			Vector2 at = Play.cell(player);
			if(at.x == target.x && at.y == target.y){
				return;
			}
			bool alongX = at.x != target.x && (!yFirst || at.y == target.y);
			if(alongX){
				Play.step(at.x < target.x ? pad[0] : pad[1]);
			} else {
				Play.step(at.y < target.y ? pad[2] : pad[3]);
			}
		}
		Assert.Fail(player + " did not reach " + target);
	}

	// Loads the level with the first seed whose start puts the players as the test needs.
	public static void start(string level, System.Func<Vector2, Vector2, bool> wanted){
		for(int seed = 1; seed < 100; seed++){
			Play.load(level, seed);
			// The players stand on the board after 0.5 s and may hop after 1 s.
			Play.wait(1);
			if(wanted(Play.cell("Player 1"), Play.cell("Player 2"))){
				return;
			}
		}
		Assert.Fail("no start fits");
	}

	public static GameObject tileAt(Vector2 cell){
		return Physics2D.Raycast(BoardController.getWorldCoor(cell.x, cell.y), new Vector2(0, 0), 0, GameCons.floorLayerMask).collider.gameObject;
	}
}
