/*
 * Clicks through the menu by button text and checks Menu's static fields, PlayerPrefs and the
 * texts in GUI.drawn. Application.LoadLevel only takes effect at the end of an Engine.Frame, so
 * tests that expect a loaded level run Play.Frames before checking it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MainMenuButtonsLeadToTheirScreens() {
		Play.Begin(2);
		Play.Click("Levels");
		Assert.Equal("levels", Menu.menuMode);
		Play.Click("Back");
		Play.Click("Options");
		Assert.Equal("options", Menu.menuMode);
		Play.Click("Back");
		// OpenURL in the stub prints to the console, so output is captured and the old writer put
		// back even if the click throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Play.Click("Website");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("OpenURL http://game.example/", output.ToString());
		Play.Click("Exit");
		Assert.True(Application.quit);
		Play.Click("Resume Game");
		Assert.True(Menu.gameMode);
		Play.Frames(2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Play.Drawn("Level: 3"));
	}

	[Fact]
	public void StartGameStartsTheFirstLevelAndStaysThere() {
		Play.Begin(3);
		Play.Click("Start Game");
		Play.Frames(3);
		Assert.Equal(0, Application.loadedLevel);
		// The default 3 would come back if Start Game had not written Level, so 0 shows it was
		// saved.
		Assert.Equal(0, PlayerPrefs.GetInt("Level", 3));
		Assert.True(Menu.gameMode);
		Assert.True(Play.Drawn("Level: 1"));
	}

	[Fact]
	public void LevelsOffersTheReachedLevelsAndLoadsTheChosenOne() {
		Play.Begin(4);
		Play.Click("Levels");
		// From index 4 the grid offers levels 1 to 5, shown one-based, and not 6; clicking 3 loads
		// index 2.
		Assert.True(Play.Drawn("1") && Play.Drawn("5"));
		Assert.False(Play.Drawn("6"));
		Play.Click("3");
		Play.Frames(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("Level", 0));
	}

	[Fact]
	public void OptionsSaveTheSchemeAndTheLanguage() {
		Play.Begin();
		Play.Click("Options");
		Play.Click("Old joystick");
		Assert.Equal(2, PlayerPrefs.GetInt("joytype", 0));
		Assert.False(Play.Drawn("Arrows Settings"));
		Play.Click("Arrows and Camera (joy)");
		Assert.True(Play.Drawn("Arrows Settings"));
		Play.Click("Русский");
		Assert.Equal(1, PlayerPrefs.GetInt("Lang", 0));
		Assert.True(Play.Drawn("Назад") && Play.Drawn("Уровень: 1"));

		// The statics are zeroed so that only a reload from PlayerPrefs, which the stub keeps in
		// memory across Engine.Load, can bring back 1 and 1.
		Menu.userjoy = 0;
		Menu.userlang = 0;
		Application.LoadLevel(0);
		Play.Frames(2);
		Assert.Equal((1, 1), (Menu.userjoy, Menu.userlang));
	}

	[Fact]
	public void ArrowsSettingsResizeThePadLive() {
		Play.Begin();
		Play.Click("Options");
		Play.Click("Arrows Settings");
		Assert.Equal(4, GUI.drawn.Count(c => c.kind == "texture"));
		Rect slider = Play.RectOf("80 of 40..146");
		// Three quarters along the slider gives 40 + 0.75 × 106 = 119.5, saved and applied as 119;
		// y is flipped because GUI measures from the top and mousePosition from the bottom.
		Input.mousePosition = new Vector3(slider.x + slider.width * 3 / 4, Screen.height - slider.center.y, 0);
		Input.mouseButtonDown = true;
		Play.Frames(1);
		Assert.Equal(119, PlayerPrefs.GetInt("joy_tol", 0));
		Assert.Equal(119, Play.menu.joy_up.width);
		Assert.Equal(Screen.width - Menu.joyOtstup, Play.menu.joy_right.x + Play.menu.joy_right.width, 1.0);
		Play.Click("Reset Arrows");
		Assert.Equal(80, Play.menu.joy_up.width);
		Play.Click("Back");
		Assert.Equal("options", Menu.menuMode);
		Assert.False(Menu.gameMode);
	}

	[Fact]
	public void EscPausesPlayAndHidesTheJoysticks() {
		Play.Resume(2);
		Play.Frames(1);
		// In play both joysticks sit at x = 0; after Escape they move 100 screen widths right, so
		// no on-screen touch falls in Joystick's zone.
		Assert.Equal(0, Play.Find("LeftJoystick").position.x);
		Assert.Equal(0, Play.Find("RightJoystick").position.x);
		Input.keysDown.Add(KeyCode.Escape);
		Play.Frames(2);
		Assert.False(Menu.gameMode);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(100, Play.Find("LeftJoystick").position.x);
		Assert.Equal(100, Play.Find("RightJoystick").position.x);
	}

	[Fact]
	public void LayoutFollowsTheScreenSize() {
		Play.Begin();
		Screen.height = 300;
		Play.Frames(35);
		Rect exit = Play.RectOf("Exit");
		Assert.True(exit.y + exit.height <= Screen.height);
		Play.Click("Resume Game");
		Screen.width = 300;
		Screen.height = 600;
		Play.Frames(35);
		Rect down = Play.menu.joy_down, right = Play.menu.joy_right;
		Assert.Equal(Screen.height - Menu.joyOtstup, down.y + down.height, 1.0);
		Assert.Equal(Screen.width - Menu.joyOtstup, right.x + right.width, 1.0);
	}
}
