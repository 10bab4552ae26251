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

	// Steps a player one tile with its keys once its move cooldown has run out.
	public static void step(KeyCode key, float cooldown = 1.1f){
		press(key);
		wait(cooldown);
	}
}
