using UnityEngine;
using Xunit;

public class BotTests {

	// The times at which the bot ends its moves, over the given seconds.
	static System.Collections.Generic.List<double> moves(float seconds){
		var times = new System.Collections.Generic.List<double>();
		int made = BoardController.statMovesTwo;
		for(int i = 0; i < seconds * 60; i++){
			Play.frame();
			if(BoardController.statMovesTwo != made){
				made = BoardController.statMovesTwo;
				times.Add(Time.time);
				Vector2 at = Play.cell("Player 2");
				Assert.False(BoardController.checkOOB(at), "the bot left the board at " + at);
			}
		}
		return times;
	}

	// Runs frames until the bot ends its next move, and gives the cell that it reached.
	static Vector2 nextMove(){
		var times = moves(0);
		for(int i = 0; i < 180 && times.Count == 0; i++){
			times = moves(1 / 60f);
		}
		Assert.Single(times);
		return Play.cell("Player 2");
	}

	[Theory]
	[InlineData(0, 1.7)]
	[InlineData(1, 1.3)]
	[InlineData(3, 1.0)]
	public void theBotMovesAndPaintsAtTheCooldownOfTheDifficulty(int downs, double cooldown){
		Play.load("MainMenu");
		Play.press(KeyCode.A);
		for(int i = 0; i < downs; i++){
			Play.press(KeyCode.S);
		}
		Play.press(KeyCode.A);
		Assert.Equal("Stage1_Bot", Application.loadedLevelName);
		var times = moves(4.9f);
		Assert.True(times.Count >= 2);
		// Each move takes a hundredth of a second off for every tile that the bot owns.
		double gap = times[1] - times[0];
		Assert.InRange(gap, cooldown - 0.06, cooldown + 0.02);
		Assert.Equal(times.Count + 1, BoardController.countTile(GameCons.OBJECT_TWO));
		Vector2 at = Play.cell("Player 2");
		Assert.Equal("tile_blue", Pad.tileAt(at).GetComponent<SpriteRenderer>().sprite.name);

		// A round won against the bot is followed by another against it.
		Play.find("Board").SendMessage("win", 2);
		Play.press(KeyCode.P);
		Assert.Equal("Stage1_Bot", Application.loadedLevelName);
		Assert.Equal(1, BoardController.playerTwoScore);
	}

	[Fact]
	public void theBotChasesTheCarrotHolderAndStaysOnTheBoard(){
		Pad.start("Stage1_Bot", (a, b) => a.x != 0 || a.y != 0);
		Vector2 one = Play.cell("Player 1");
		nextMove();
		PlayerOneController.holdingTrophy = true;
		int before = Play.distance(one, Play.cell("Player 2"));
		for(int i = 0; i < 2; i++){
			int after = Play.distance(one, nextMove());
			Assert.True(after < before);
			before = after;
		}
		// The player reports its cell to the bot.
		Assert.Equal(one.ToString(), PlayerTwoBotController.playerPos.ToString());
	}

	[Fact]
	public void withSixtyTilesTheBotTakesTheCarrotThenFleesAroundBombs(){
		Pad.start("Stage1_Bot", (a, b) => true);
		GameCons.optionBomb = false;
		for(int x = 0; x < 10; x++){
			for(int y = 0; y < 7; y++){
				BoardController.board[x, y] = 2;
			}
		}
		Play.wait(19.1f);
		for(int i = 0; i < 20 && BoardController.statCarrotsTwo == 0; i++){
			moves(1);
		}
		Assert.Equal(1, BoardController.statCarrotsTwo);

		// Fleeing, it steps to the cell farthest from player one, and never onto a bomb.
		Vector2 one = Play.cell("Player 1");
		for(int i = 0; i < 3; i++){
			Vector2 at = Play.cell("Player 2");
			int farthest = 0;
			for(int dx = -1; dx <= 1; dx++){
				for(int dy = -1; dy <= 1; dy++){
					Vector2 n = new Vector2(at.x + dx, at.y + dy);
					if((dx != 0 || dy != 0) && !BoardController.checkOOB(n)){
						farthest = System.Math.Max(farthest, Play.distance(n, one));
					}
				}
			}
			Assert.Equal(farthest, Play.distance(nextMove(), one));
		}

		Vector2 now = Play.cell("Player 2");
		Vector2 free = new Vector2(now.x > 0 ? now.x - 1 : now.x + 1, now.y);
		bombAround(now, free);
		Assert.Equal(free.ToString(), nextMove().ToString());
		Assert.Equal(0, BoardController.statDeathBombTwo);

		// In a corner with a bomb on each neighbour, it waits; the game goes on.
		Vector2 corner = new Vector2(one.x < 5 ? 9 : 0, one.y < 5 ? 9 : 0);
		Play.find("Player 2").SendMessage("setStartCoorX", (int)corner.x);
		Play.find("Player 2").SendMessage("setStartCoorY", (int)corner.y);
		bombAround(corner, new Vector2(-1, -1));
		var frames = new System.Threading.Thread(() => Play.wait(2)) { IsBackground = true };
		frames.Start();
		Assert.True(frames.Join(10000), "the game froze");
		Assert.Equal(corner.ToString(), Play.cell("Player 2").ToString());
		Assert.False(BoardController.gameOver);
	}

	// Puts a bomb on each neighbour of the cell but the free one.
	static void bombAround(Vector2 cell, Vector2 free){
		for(int dx = -1; dx <= 1; dx++){
			for(int dy = -1; dy <= 1; dy++){
				Vector2 n = new Vector2(cell.x + dx, cell.y + dy);
				if((dx != 0 || dy != 0) && !BoardController.checkOOB(n) && (n.x != free.x || n.y != free.y)){
					Vector3 p = BoardController.getWorldCoor(n.x, n.y);
					Object.Instantiate(Resources.Load("Prefabs/Bomb"), new Vector3(p.x, p.y + GameCons.playerYOffset - GameCons.bombYOffset, 0), Quaternion.identity);
				}
			}
		}
	}
}
