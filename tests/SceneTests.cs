/*
 * Loads every registered scene and runs it for a second. It then checks that the scene stays
 * loaded, that no error was logged and that TextRenderer's output names it after "== ".
 */
using UnityEngine;
using Xunit;

public class SceneTests {

	[Theory]
	[InlineData("MainMenu"), InlineData("BotDifficulty"), InlineData("LevelSelection"), InlineData("VariantSelection"), InlineData("HowToPlay")]
	[InlineData("Stage1"), InlineData("Stage2"), InlineData("Stage3"), InlineData("Stage1_Bot")]
	public void eachSceneLoadsAndRunsWithNoError(string level){
		Play.load(level);
		Play.wait(1);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(0, Engine.errorCount);
		Assert.Contains("== " + level, TextRenderer.draw());
	}
}
