/*
 * Plays the stages through simulated presses and checks what BoardController keeps in static
 * fields: the board array, scores, stats and the game-over flag. In the board array 1 and 2 are
 * painted tiles, 0 is plain and -1 is a wall. Cells are board coordinates from 0 to 9, with y
 * growing upward, as the wall test shows. Since statics keep their values across a level load, a
 * test can read them after a reload to see what carried over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests {

	[Fact]
	public void aRoundFromTheMenuIsWonByHoldingTheCarrot(){
		// S then D choose multiplayer, and the second D confirms the top entry, stage 1, on the
		// next menu.
		Play.load("MainMenu", 3);
		Play.press(KeyCode.S);
		Play.press(KeyCode.D);
		Play.press(KeyCode.D);
		Play.wait(0.6f);
		Assert.Equal("Stage1", Application.loadedLevelName);
		Vector2 one = Play.cell("Player 1"), two = Play.cell("Player 2");
		Assert.NotEqual(one.ToString(), two.ToString());
		Assert.Equal(100, Engine.objects.Count(o => o.tag == "Tile"));
		Assert.Equal(6, Engine.objects.Count(o => o.name == "CrystalEmpty(Clone)"));

		// A hop paints the tile and marks it on the board.
		Vector2 first = new Vector2(one.x == 0 ? 1 : 8, one.y);
		Pad.walk("Player 1", Pad.one, first);
		Assert.Equal(1, BoardController.board[(int)first.x, (int)first.y]);
		Assert.Equal("tile_red", Pad.tileAt(first).GetComponent<SpriteRenderer>().sprite.name);
		// The count of 2 is the start tile plus the tile just hopped to.
		Assert.Equal(2, BoardController.countTile(1));

		// After 20 s a carrot is on the board. Walking onto it destroys it, so the old reference
		// then compares equal to null.
		Play.wait(20);
		GameObject carrot = Play.find("Trophy(Clone)");
		Vector2 at = BoardController.getBoardPos(carrot.transform.position);
		Pad.walk("Player 1", Pad.one, at, at.x == two.x);
		Assert.True(carrot == null);
		Assert.Equal(1, BoardController.statCarrotsOne);

		// The holder erases what it steps on.
		KeyCode back = at.x > 0 ? Pad.one[1] : Pad.one[0];
		Vector2 erased = new Vector2(at.x > 0 ? at.x - 1 : at.x + 1, at.y);
		Pad.tileAt(erased).SendMessage("colorFloor", "red");
		BoardController.board[(int)erased.x, (int)erased.y] = 1;
		Play.step(back);
		Assert.Equal(0, BoardController.board[(int)erased.x, (int)erased.y]);
		Assert.Equal("tile", Pad.tileAt(erased).GetComponent<SpriteRenderer>().sprite.name);

		// Holding the carrot 10 s more wins the round for player one. This gives a score of 1, the
		// win text, the stats, the HUD moved into view and one full crystal.
		Play.wait(10);
		Assert.True(BoardController.gameOver);
		Assert.Equal(1, BoardController.playerOneScore);
		Assert.StartsWith("Player 1 won!!", Play.text("Win"));
		Assert.Contains("Carrots picked up: 1", Play.text("Player 1 stats"));
		Assert.Equal(new Vector3(0, 0, -15).ToString(), Play.find("HUD").transform.position.ToString());
		Assert.Equal(1, Engine.objects.Count(o => o.GetComponent<SpriteRenderer>() != null && o.GetComponent<SpriteRenderer>().sprite != null && o.GetComponent<SpriteRenderer>().sprite.name == "crystal_full"));

		// P plays the next round of the same stage with the score kept.
		Play.press(KeyCode.P);
		Assert.Equal("Stage1", Application.loadedLevelName);
		Assert.Equal(1, BoardController.playerOneScore);
		Assert.False(BoardController.gameOver);

		// Two hop keys in one frame make one hop, not a jump over a tile.
		Play.wait(1);
		one = Play.cell("Player 1");
		two = Play.cell("Player 2");
		// Pad.inward gives each player the keys toward the board's inside, and all are pressed
		// together; each player must still end exactly one cell away.
		Play.press(Pad.inward(one, Pad.one).Concat(Pad.inward(two, Pad.two)).ToArray());
		Play.wait(0.5f);
		Assert.Equal(1, Play.distance(one, Play.cell("Player 1")));
		Assert.Equal(1, Play.distance(two, Play.cell("Player 2")));
	}

	[Theory]
	[InlineData("Stage2")]
	[InlineData("Stage3")]
	public void wallsBlockHopsAndTheTilesBelowThemAreShaded(string level){
		Pad.start(level, (a, b) => true);
		Vector2 start = Play.cell("Player 1");
		// From (0, 0), inX and inY are both 1: next is (1, 0), the wall checked is (1, 1) and the
		// shaded tile is (1, 0), the one just below it. From row 9 the wall is at next.y - 1 and
		// the tile below it at next.y - 2.
		int inX = start.x == 0 ? 1 : -1, inY = start.y == 0 ? 1 : -1;
		Vector2 next = new Vector2(start.x + inX, start.y);
		Pad.walk("Player 1", Pad.one, next);
		// Stage 2 blocks the cell diagonal to each corner, stage 3 the one two columns in.
		if(level == "Stage3"){
			// On stage 3 one more step inward along x reaches column 2 from the left, or column 7
			// from the right.
			Play.step(inX > 0 ? Pad.one[0] : Pad.one[1]);
			next = Play.cell("Player 1");
		}
		Assert.Equal(-1, BoardController.board[(int)next.x, (int)next.y + inY]);
		// A hop toward the wall must leave the player where it was.
		Play.step(inY > 0 ? Pad.one[2] : Pad.one[3]);
		Assert.Equal(next.ToString(), Play.cell("Player 1").ToString());

		Vector2 shaded = new Vector2(next.x, inY > 0 ? next.y : next.y - 2);
		Assert.Equal(0.6f, Pad.tileAt(shaded).GetComponent<SpriteRenderer>().color.r);
		Assert.Equal(0.6f, Pad.tileAt(new Vector2(4, 9)).GetComponent<SpriteRenderer>().color.r);
		Assert.Equal(1f, Pad.tileAt(new Vector2(4, 4)).GetComponent<SpriteRenderer>().color.r);
	}

	[Fact]
	public void aBombKillsWhoeverStepsOnItAndShakesTheCamera(){
		Pad.start("Stage1", (a, b) => true);
		Assert.Equal("1", Play.text("Player 1 bombs"));
		Vector2 start = Play.cell("Player 1");
		// Player one starts with one bomb, and Joystick1Button5 drops it.
		Play.press(KeyCode.Joystick1Button5);
		Assert.Equal("0", Play.text("Player 1 bombs"));
		Assert.Equal(1, Play.count("Bomb"));
		// A second drop with none left, or on the same bomb, does nothing.
		Play.press(KeyCode.C);
		Assert.Equal(1, Play.count("Bomb"));
		Assert.Equal(1, BoardController.statBombsOne);

		// away hops inward and back returns onto the bomb; 0.11 s later the bomb has gone off
		// under player one.
		KeyCode away = start.x == 0 ? Pad.one[0] : Pad.one[1];
		KeyCode back = start.x == 0 ? Pad.one[1] : Pad.one[0];
		Play.step(away);
		Play.press(back);
		Play.wait(0.11f);
		Assert.Equal(0, Play.count("Bomb"));
		Assert.Equal(1, BoardController.statDeathBombOne);
		Assert.Equal(1, BoardController.statDeathsOne);
		// An x of 1000 means player one waits off the board, while the explosion is out and the
		// camera is shaken.
		Assert.Equal(1000, Play.find("Player 1").transform.position.x);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.NotEqual(GameCons.camPos.ToString(), Camera.main.transform.position.ToString());

		// 0.6 s is past the Explosion prefab's 0.5 s DestroyTimer; by then the camera is back and
		// the player has respawned.
		Play.wait(0.6f);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Assert.Equal(GameCons.camPos.ToString(), Camera.main.transform.position.ToString());
		Assert.NotEqual(1000, Play.find("Player 1").transform.position.x);

		// Another bomb every 10 s.
		Play.wait(10);
		Assert.Equal("1", Play.text("Player 1 bombs"));
	}

	[Fact]
	public void anArrowSparesItsShooterKillsTheOtherPlayerAndStopsAtAWall(){
		Pad.start("Stage1", (a, b) => true);
		Vector2 one = Play.cell("Player 1"), two = Play.cell("Player 2");
		// Before 5 s no arrow can be drawn.
		Play.press(KeyCode.E);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
		// After 5 s, E is held for three frames while the two axes are set from player one toward
		// player two; then Joystick1Button4 is pressed and an arrow appears.
		Play.wait(5);
		Play.frame(KeyCode.E);
		Play.frame(KeyCode.E, "Horizontal", two.x - one.x);
		Play.frame(KeyCode.E, "Vertical", two.y - one.y);
		Play.frame(KeyCode.Joystick1Button4);
		Assert.NotNull(GameObject.Find("Arrow(Clone)"));
		Play.frame();
		// Two seconds on, player two has died by arrow, the shooter is unharmed and the arrow is
		// gone.
		Play.wait(2);
		Assert.Equal(1, BoardController.statArrowsOne);
		Assert.Equal(1, BoardController.statDeathArrowTwo);
		Assert.Equal(0, BoardController.statDeathsOne);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
	}

	[Fact]
	public void aLaserPickupFiresABeamThatClearsTilesAndKillsAlongItsLine(){
		// The lambda holds only when both start cells share a row, so the beam along player one's
		// row can reach player two.
		Pad.start("Stage1", (a, b) => a.y == b.y);
		Vector2 one = Play.cell("Player 1"), two = Play.cell("Player 2");
		int dir = two.x > one.x ? 1 : -1;
		// Player two's painted row is cleared by the beam.
		for(int x = 2; x < 8; x++){
			Pad.tileAt(new Vector2(x, one.y)).SendMessage("colorFloor", "blue");
			BoardController.board[x, (int)one.y] = 2;
		}
		// After 10 s a laser pickup exists. It is swapped for one on the cell next to player one,
		// and a single hop picks it up, leaving Dust and a count of 1.
		Play.wait(10);
		GameObject pickup = Play.find("LaserItem(Clone)");
		Object.Destroy(pickup);
		Vector2 next = new Vector2(one.x + dir, one.y);
		Object.Instantiate(Resources.Load("Prefabs/LaserItem"), BoardController.getWorldCoor(next.x, next.y), Quaternion.identity);
		Play.frame();
		Play.press(dir > 0 ? Pad.one[0] : Pad.one[1]);
		Play.wait(0.15f);
		Assert.Equal("1", Play.text("Player 1 lasers"));
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
		Play.wait(1);

		// F fires the beam. Within 0.6 s the beam is gone, an ArrowHit marks where it ended and
		// player two has died by laser, not by arrow. The row's columns 2 to 7 are plain again,
		// while player one's own cell, column 1 or 8, stays 1.
		Play.press(KeyCode.F);
		Assert.Equal("0", Play.text("Player 1 lasers"));
		Play.wait(0.6f);
		Assert.Null(GameObject.Find("Laser(Clone)"));
		Assert.NotNull(GameObject.Find("ArrowHit(Clone)"));
		Assert.Equal(1, BoardController.statDeathLaserTwo);
		Assert.Equal(0, BoardController.statDeathArrowTwo);
		for(int x = 2; x < 8; x++){
			Assert.Equal(0, BoardController.board[x, (int)one.y]);
			Assert.Equal("tile", Pad.tileAt(new Vector2(x, one.y)).GetComponent<SpriteRenderer>().sprite.name);
		}
		Assert.Equal(1, BoardController.board[(int)next.x, (int)next.y]);
	}

	[Fact]
	public void landingOnTheOtherPlayerSendsBothToRespawn(){
		Pad.start("Stage1", (a, b) => a.y == b.y);
		Vector2 two = Play.cell("Player 2");
		// Player one stops beside player two in the shared row and then hops onto it, and both
		// die.
		Pad.walk("Player 1", Pad.one, new Vector2(two.x > 0 ? two.x - 1 : 1, two.y));
		Play.step(two.x > 0 ? Pad.one[0] : Pad.one[1]);
		Assert.Equal(1, BoardController.statDeathsOne);
		Assert.Equal(1, BoardController.statDeathsTwo);
		// win is sent only so that the stats text is shown.
		Play.find("Board").SendMessage("win", 2);
		Assert.Contains("Death by Player: 1", Play.text("Player 1 stats"));
	}

	[Fact]
	public void theRespawnDelayGrowsWithTheTilesOwnedFrom015To3Seconds(){
		Pad.start("Stage1", (a, b) => true);
		GameObject one = Play.find("Player 1");
		// Owning only the start tile, a respawned player comes back between 0.1 and 0.2 s later.
		one.SendMessage("respawn");
		Play.wait(0.1f);
		Assert.Equal(1000, one.transform.position.x);
		Play.wait(0.1f);
		Assert.NotEqual(1000, one.transform.position.x);

		// Rows 4 to 8 filled give player one 50 more tiles. The delay then ends between 2.9 and
		// 3.1 s, the 3 s top of the range.
		for(int x = 0; x < 10; x++){
			for(int y = 4; y < 9; y++){
				BoardController.board[x, y] = 1;
			}
		}
		Play.wait(0.5f);
		one.SendMessage("respawn");
		Play.wait(2.9f);
		Assert.Equal(1000, one.transform.position.x);
		Play.wait(0.2f);
		Assert.NotEqual(1000, one.transform.position.x);
	}

	[Fact]
	public void theThirdWinEndsTheMatchAndEscapeLeavesAnyTime(){
		Play.load("Stage2");
		// Option 2 is multiplayer in the main menu's order, set as if it had been chosen.
		MainMenuController.option = 2;
		Play.find("Board").SendMessage("win", 2);
		// After a round win, Joystick2Button7 replays Stage2 with player two's point kept.
		Play.press(KeyCode.Joystick2Button7);
		Assert.Equal("Stage2", Application.loadedLevelName);
		Assert.Equal(1, BoardController.playerTwoScore);

		BoardController.playerTwoScore = 2;
		BoardController.playerOneScore = 1;
		// Scores of 2 and 1 make this the third win, so the match ends 3-1. P then leads to the
		// main menu, and loading it clears the score.
		Play.find("Board").SendMessage("win", 2);
		Assert.StartsWith("Player 2 wins 3-1!!", Play.text("Win"));
		Play.press(KeyCode.P);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, BoardController.playerTwoScore);

		Play.load("Stage3");
		BoardController.playerOneScore = 2;
		// Escape leaves a stage mid-round, and the scores reset as well.
		Play.press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, BoardController.playerOneScore);
	}
}
