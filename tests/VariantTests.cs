using UnityEngine;
using Xunit;

public class VariantTests {

	[Fact]
	public void aToggleReachesGameConsAndTheIconAndTheStageHandsOutNoBomb(){
		Play.load("VariantSelection");
		Play.press(KeyCode.Joystick2Button0);
		Assert.False(GameCons.optionBomb);
		Assert.Equal("bomb_off", Play.sprite("bomb"));

		Play.axis("Vertical", -1);
		Play.frame();
		Play.axis("Horizontal2", 1);
		Play.press(KeyCode.Joystick1Button0);
		Assert.Equal(2, GameCons.optionSpeed);
		Assert.Equal("double_on", Play.sprite("double speed"));
		Assert.Equal("normal_off", Play.sprite("normal speed"));

		// The stage reads the options: no bomb, and a move cooldown of half a second.
		Play.press(KeyCode.Escape);
		Application.LoadLevel("Stage1");
		Play.frame();
		Play.wait(12);
		Assert.Equal("0", Play.text("Player 1 bombs"));
		Assert.Equal("0", Play.text("Player 2 bombs"));
		Vector2 start = Play.cell("Player 1");
		KeyCode key = start.x == 0 ? KeyCode.D : KeyCode.A;
		Play.step(key, 0.55f);
		Play.step(key, 0.55f);
		Assert.Equal(2, Mathf.Abs((int)(Play.cell("Player 1").x - start.x)));
		GameCons.optionBomb = true;
	}

	[Fact]
	public void theCursorStopsAtTheEdgesAndTheStickMustComeBackFirst(){
		Play.load("VariantSelection");
		Play.axis("Horizontal", -1);
		Play.axis("Vertical", 1);
		Assert.Equal(new Vector3(-6, 2, 0).ToString(), Play.find("cursor").transform.position.ToString());

		// Held past 0.5 it moves once; only back within 0.2 may it move again.
		Play.axis("Horizontal", 1);
		Play.axis("Horizontal", 1);
		Play.axis("Horizontal", 0.3f);
		Play.axis("Horizontal", 1);
		Assert.Equal(new Vector3(-4, 2, 0).ToString(), Play.find("cursor").transform.position.ToString());
		Play.axis("Horizontal", 0.1f);
		Play.axis("Horizontal", 1);
		Play.axis("Horizontal", 0);
		Play.axis("Horizontal", 1);
		Assert.Equal(new Vector3(-2, 2, 0).ToString(), Play.find("cursor").transform.position.ToString());

		// The icon under the cursor shakes around its place and then rests there.
		Vector3 rest = new Vector3(-2, 2, 0);
		Assert.NotEqual(rest.ToString(), Play.find("laser").transform.position.ToString());
		Play.wait(0.5f);
		Assert.Equal(rest.ToString(), Play.find("laser").transform.position.ToString());
	}
}
