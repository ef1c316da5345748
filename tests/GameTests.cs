using UnityEngine;
using Xunit;

// One class, so that no two tests share the engine's static input at once.
public class GameTests {

	static Player Load (int scene) {
		Player player = new Player(Program.scenes);
		player.Load(scene);
		return player;
	}

	[Fact]
	public void Menu_DownThenReturnOpensTheStory () {
		Player player = Load(0);
		Menu menu = (Menu)player.scripts[0];
		player.Frame(0.1f, KeyCode.DownArrow);
		Assert.Equal(Color.white, menu.StoryNOW.color);
		Assert.Equal(Color.black, menu.NOW.color);
		player.Frame(0.1f, KeyCode.Return);
		Assert.Equal(2, player.scene);
	}
}
