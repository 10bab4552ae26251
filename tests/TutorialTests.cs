/*
 * Plays the how-to-play scene through simulated key presses, pad walks and timed waits, checking
 * the tutorial controller's state number and the instruction text after each step. The first test
 * walks states 2 to 7 in order, and each step needs what the previous one left behind (painted
 * tiles, a spent bomb, a laser pickup, a trophy). The second test checks that bomb and arrow keys
 * do nothing before their step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests {

	static HowToPlayerController tutorial(){
		return Play.find("Player 1").GetComponent<HowToPlayerController>();
	}

	// Paints the nine tiles row by row from the corner where the player stands.
	static void paintAll(){
		Vector2 corner = Play.cell("Player 1");
		for(int row = 0; row < 3; row++){
			// With corner.y 0 the rows run y 0, 1, 2; otherwise they run 2, 1, 0, so painting
			// always starts on the player's own row.
			float y = corner.y == 0 ? row : 2 - row;
			// Rows alternate direction so each walk starts where the last ended: from corner x 0,
			// row 0 goes 0 to 2, row 1 goes 2 to 0, and row 2 goes 0 to 2.
			bool fromCorner = (row % 2 == 0) == (corner.x == 0);
			Pad.walk("Player 1", Pad.one, new Vector2(fromCorner ? 0 : 2, y));
			Pad.walk("Player 1", Pad.one, new Vector2(fromCorner ? 2 : 0, y));
		}
	}

	[Fact]
	public void theTutorialWalksFromPaintingToTheClosingTextAndBackToTheMenu(){
		Play.load("MainMenu");
		// Three S presses then D pick the entry that the next assertion expects to open HowToPlay.
		for(int i = 0; i < 3; i++){
			Play.press(KeyCode.S);
		}
		Play.press(KeyCode.D);
		Play.wait(1);
		Assert.Equal("HowToPlay", Application.loadedLevelName);
		Assert.Equal(9, Engine.objects.Count(o => o.tag == "Tile"));
		Assert.StartsWith("Move", Play.text("Instructions"));

		paintAll();
		Assert.Equal(2, tutorial().state);
		Assert.Equal("Drop a bomb with the Right Trigger.", Play.text("Instructions"));
		Assert.Equal("1", Play.text("Player 1 bombs"));

		Vector2 bomb = Play.cell("Player 1");
		Play.press(KeyCode.C);
		Assert.Equal(1, Play.count("Bomb"));
		// Pad index 3 when the bomb's y is above 0, otherwise 2, so the first step stays on the
		// board; the second step reverses it.
		Play.step(bomb.y > 0 ? Pad.one[3] : Pad.one[2]);
		Play.step(bomb.y > 0 ? Pad.one[2] : Pad.one[3]);
		Assert.Equal(3, tutorial().state);
		Assert.StartsWith("Oops!!", Play.text("Instructions"));
		// The respawn comes 3 s after the blast, the arrow step 5 s after it.
		Play.wait(1.5f);
		// The player sits at x 1000 here, has moved by 2.2 s, and state 4 is reached by 4.1 s.
		Assert.Equal(1000, Play.find("Player 1").transform.position.x);
		Play.wait(0.7f);
		Assert.NotEqual(1000, Play.find("Player 1").transform.position.x);
		Play.wait(1.9f);
		Assert.Equal(4, tutorial().state);

		Play.frame(KeyCode.E);
		// E is held across two frames, the second also with the Vertical axis at 1, and one empty
		// frame follows before the arrow is checked.
		Play.frame(KeyCode.E, "Vertical", 1);
		Play.frame();
		Assert.NotNull(GameObject.Find("Arrow(Clone)"));
		Play.wait(3.1f);
		Assert.Equal(5, tutorial().state);

		GameObject pickup = Play.find("LaserItem(Clone)");
		Pad.walk("Player 1", Pad.one, BoardController.getBoardPos(pickup.transform.position));
		Assert.Equal("1", Play.text("Player 1 lasers"));
		Vector2 at = Play.cell("Player 1");
		// Facing back into the board, so that the beam has room.
		Play.step(at.x > 0 ? Pad.one[1] : Pad.one[0], 0.35f);
		Play.press(KeyCode.F);
		Assert.Equal("0", Play.text("Player 1 lasers"));
		Play.wait(3.1f);
		Assert.Equal(6, tutorial().state);

		GameObject carrot = Play.find("Trophy(Clone)");
		Pad.walk("Player 1", Pad.one, BoardController.getBoardPos(carrot.transform.position));
		Play.wait(10.3f);
		Assert.Equal(7, tutorial().state);
		Assert.StartsWith("Congratulations!!", Play.text("Instructions"));
		Play.press(KeyCode.Joystick1Button7);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void eachActionIsRefusedOutsideItsStep(){
		Play.load("HowToPlay");
		// After 5.1 s the tutorial is still in state 1, so the bomb and arrow keys pressed next
		// must have no effect.
		Play.wait(5.1f);
		Play.press(KeyCode.C);
		Play.press(KeyCode.E);
		Assert.Equal(1, tutorial().state);
		Assert.Equal(0, Play.count("Bomb"));
		Assert.Null(GameObject.Find("Arrow(Clone)"));

		paintAll();
		Assert.Equal(2, tutorial().state);
		Play.press(KeyCode.E);
		Assert.Null(GameObject.Find("Arrow(Clone)"));

		// Two hop keys in one frame make one hop.
		Vector2 corner = Play.cell("Player 1");
		Play.press(Pad.inward(corner, Pad.one));
		Play.wait(0.5f);
		// A distance of 1 shows the player made only one hop.
		Assert.Equal(1, Play.distance(corner, Play.cell("Player 1")));
		Play.press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
