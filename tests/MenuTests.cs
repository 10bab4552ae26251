/*
 * Drives the menus through simulated key presses and checks the selected option, the highlighted
 * sprite, the switch sound and the scene that a confirm loads. Level changes are read from
 * Application.loadedLevelName, which Engine.loadLevel sets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void mainMenuMovesDownAndConfirmsIntoTheChosenScene(){
		Play.load("MainMenu");
		// A score set between two loads must be back to 0 after the menu reloads, so entering the
		// main menu resets the match.
		BoardController.playerOneScore = 2;
		Play.load("MainMenu");
		Assert.Equal(0, BoardController.playerOneScore);
		Play.press(KeyCode.S);
		// One move down from the top spawns exactly one switch sound copy.
		Assert.Equal(1, Engine.objects.Count(o => o.name == "SoundButtonSwitch(Clone)"));
		Play.press(KeyCode.DownArrow);
		Assert.Equal("variants_flash", Play.sprite("variants"));
		Assert.Equal("multiplayer", Play.sprite("multiplayer"));
		Assert.Contains("VVVV", TextRenderer.draw());
		// W goes back up to multiplayer, and D confirms it, which leads to LevelSelection.
		Play.press(KeyCode.W);
		Play.press(KeyCode.D);
		Play.frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, 0.7f)]
	[InlineData(2, 0.2f)]
	[InlineData(3, 0f)]
	public void botDifficultySetsTheBotLagAndLoadsTheBotStage(int moves, float lag){
		Play.load("BotDifficulty");
		for(int i = 0; i < moves; i++){
			// Each Joystick1Button0 press moves one option down and Joystick1Button2 confirms. 0
			// moves picks easy (lag 0.7), 2 moves picks hard (0.2) and 3 moves picks insane (0).
			Play.press(KeyCode.Joystick1Button0);
		}
		Play.press(KeyCode.Joystick1Button2);
		Play.frame();
		Assert.Equal("Stage1_Bot", Application.loadedLevelName);
		Assert.Equal(lag, GameCons.botLag);
	}

	[Fact]
	public void stageSelectionLoadsTheStageOrGoesBack(){
		Play.load("LevelSelection");
		// Two moves down select stage 3 and A confirms it; the board's level field shows which
		// stage was built.
		Play.press(KeyCode.S);
		Play.press(KeyCode.S);
		Play.press(KeyCode.A);
		Play.frame();
		Assert.Equal("Stage3", Application.loadedLevelName);
		Assert.Equal(3, GameObject.Find("Board").GetComponent<BoardController>().level);

		Play.load("LevelSelection");
		// Escape, or Joystick2Button7 with Joystick2Button6 in the same frame, returns to MainMenu
		// with no confirm.
		Play.press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play.load("LevelSelection");
		Play.frame(KeyCode.Joystick2Button7, KeyCode.Joystick2Button6);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void aMovePastEitherEndChangesNothing(){
		Play.load("MainMenu");
		// Up at the top keeps option 1 and plays no switch sound, and five moves down stop at
		// option 4.
		Play.press(KeyCode.UpArrow);
		Assert.Equal(1, MainMenuController.option);
		Assert.Equal(0, Engine.objects.Count(o => o.name.StartsWith("SoundButtonSwitch")));
		for(int i = 0; i < 5; i++){
			Play.press(KeyCode.S);
		}
		Assert.Equal(4, MainMenuController.option);
		Assert.Equal("how to play_flash", Play.sprite("how to play"));
		Assert.Equal("variants", Play.sprite("variants"));
	}
}
