/*
 * Checks the dialogs drawn in code at a 1600 × 960 screen: each shown dialog must draw its
 * background at the expected rect, and clicks at its buttons' layout positions must raise exactly
 * the expected events. Check does the drawing and clicking through the host's GUI log and
 * simulated click, while the handlers add names to raised. The game-over tests also move time on
 * to reveal the earned stars.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using StandIn;
using Xunit;

public class DialogTests : Scene
{
	/// <summary>
	/// Names of the events the dialogs raised, in order; Check empties it after each dialog.
	/// </summary>
	readonly List<string> raised = new List<string>();

	/// <summary>
	/// Every test runs at twice the 800 × 480 layout, which the rects from Centred and in the
	/// game-over test assume.
	/// </summary>
	public DialogTests() => Host.ScreenSize(1600, 960);

	/// <summary>A texture's rect when it is centred at twice its size, as Utils scales it at 1600 x 960.</summary>
	static Rect Centred(int width, int height) => new Rect(800 - width, 480 - height, 2 * width, 2 * height);

	/// <summary>Draws the dialog, which must draw the given rect, then clicks inside each button, given in
	/// the 800 x 480 layout, and expects its event.</summary>
	void Check(Action onGUI, Rect? drawn, params (float x, float y, string name)[] buttons)
	{
		GUI.drawn.Clear();
		onGUI();
		// The match allows a total difference under 0.01 across x, y, width and height; with no
		// rect expected, nothing may be drawn at all, as for a hidden dialog.
		if (drawn is Rect r)
			Assert.Contains(GUI.drawn, d => Math.Abs(d.rect.x - r.x) + Math.Abs(d.rect.y - r.y) + Math.Abs(d.rect.width - r.width) + Math.Abs(d.rect.height - r.height) < 0.01f);
		else
			Assert.Empty(GUI.drawn);
		foreach (var button in buttons)
		{
			// After Utils maps the layout point to screen pixels, the click lands 2 pixels inside
			// the button's top-left corner, and each click must add exactly one event, the named
			// one.
			Host.click = new Vector2(Utils.getX(button.x) + 2, Utils.getY(button.y) + 2);
			onGUI();
			// Clearing the click keeps the next OnGUI call from pressing a button again.
			Host.click = null;
			Assert.Equal(button.name, raised[raised.Count - 1]);
		}
		Assert.Equal(buttons.Length, raised.Count);
		raised.Clear();
	}

	[Fact]
	public void DialogsWithChoices()
	{
		var exit = new ConfirmationExitDialog();
		exit.Exit_Button_Yes_OnClick += () => raised.Add("yes");
		exit.Exit_Button_No_OnClick += () => raised.Add("no");
		exit.Show();
		// Centred(420, 280) gives (380, 200, 840, 560), the 420 × 280 texture doubled around the
		// screen centre (800, 480).
		Check(exit.OnGUI, Centred(420, 280), (240, 270, "yes"), (430, 270, "no"));
		exit.Hide();
		Check(exit.OnGUI, null);

		var restart = new ConfirmationRestartDialog();
		restart.Restart_Button_Yes_OnClick += () => raised.Add("yes");
		restart.Restart_Button_No_OnClick += () => raised.Add("no");
		restart.Show();
		Check(restart.OnGUI, Centred(420, 280), (245, 270, "yes"), (430, 270, "no"));

		var coins = new NoCoinsDialog();
		coins.NoCoins_Button_Morecoins_OnClick += () => raised.Add("more");
		coins.NoCoins_Button_Later_OnClick += () => raised.Add("later");
		coins.Show();
		Check(coins.OnGUI, Centred(420, 280), (440, 305, "more"), (210, 305, "later"));
		Assert.True(coins.isShown);

		var rate = new RateUsDialog();
		rate.RateUs_Button_Sure_OnClick += () => raised.Add("sure");
		rate.RateUs_Button_Later_OnClick += () => raised.Add("later");
		rate.Show();
		Check(rate.OnGUI, Centred(420, 280), (230, 270, "sure"), (420, 270, "later"));

		var unlock = new UnlockCarDialog();
		unlock.UnlockCar_Yes_OnClick += () => raised.Add("yes");
		unlock.UnlockCar_No_OnClick += () => raised.Add("no");
		unlock.Show();
		Check(unlock.OnGUI, Centred(420, 280), (450, 270, "yes"), (240, 270, "no"));

		var pause = new GamePauseDialog();
		pause.Button_MainMenu_OnClick += () => raised.Add("menu");
		pause.Button_Restart_OnClick += () => raised.Add("restart");
		pause.Button_Resume_OnClick += () => raised.Add("resume");
		pause.Show();
		Check(pause.OnGUI, Centred(420, 280), (205, 240, "menu"), (335, 240, "restart"), (470, 240, "resume"));

		var help = new control_help();
		help.button_ok += () => raised.Add("ok");
		help.showed();
		Check(help.OnGUI, Centred(500, 300), (450, 305, "ok"));
	}

	[Fact]
	public void DialogsThatHideThemselves()
	{
		var locked = new LevelLockedDialog();
		locked.sound_click += () => raised.Add("sound");
		locked.Show();
		Check(locked.OnGUI, Centred(420, 280), (350, 280, "sound"));
		Assert.False(locked.isShown);
		// A second dialog with no handler shows that a click on its button hides it even when
		// nothing listens.
		var unheard = new LevelLockedDialog();
		unheard.Show();
		Host.click = new Vector2(Utils.getX(350) + 2, Utils.getY(280) + 2);
		unheard.OnGUI();
		Host.click = null;
		Assert.False(unheard.isShown);

		var cash = new NotEnoughCashDialog();
		cash.NoCash_Button_Ok_OnClick += () => raised.Add("ok");
		cash.Show();
		Check(cash.OnGUI, Centred(420, 280), (340, 260, "ok"));
		Assert.False(cash.isShown);

		var coins = new NotEnoughCoinsDialog();
		coins.Show();
		// This dialog raises no event to check; the click below at (340, 305) is expected only to
		// hide it.
		Check(coins.OnGUI, Centred(420, 280));
		Host.click = new Vector2(Utils.getX(340) + 2, Utils.getY(305) + 2);
		coins.OnGUI();
		Assert.False(coins.isShown);
	}

	[Fact]
	public void GameOverDialog()
	{
		Host.Load(3);
		var dialog = new GameOverDialog();
		dialog.Audio_Star += () => raised.Add("star");
		dialog.Button_Restart_OnClick += () => raised.Add("restart");
		dialog.Button_MainMenu_OnClick += () => raised.Add("menu");
		dialog.Button_Next_OnClick += () => raised.Add("next");
		dialog.Leader_board += () => raised.Add("board");
		dialog.Show(1, 2);
		var earned = Resources.Load("Game Over/texture_star1", typeof(Texture2D));
		int Drawn(UnityEngine.Object texture)
		{
			GUI.drawn.Clear();
			dialog.OnGUI();
			return GUI.drawn.FindAll(d => d.texture == texture).Count;
		}
		Assert.Equal(0, Drawn(earned));
		// Each 0.51 s step reveals one more earned star, up to the two earned, with one Audio_Star
		// event for each.
		for (int i = 0; i < 4; i++)
		{
			Host.Seconds(0.51f);
			dialog.Update();
			Assert.Equal(Math.Min(i + 1, 2), Drawn(earned));
		}
		Assert.Equal(4, Drawn(Resources.Load("Game Over/texture_star2", typeof(Texture2D))));
		Assert.Equal(new[] { "star", "star" }, raised);
		raised.Clear();
		Check(dialog.OnGUI, new Rect(360, 160, 880, 650), (335, 320, "restart"), (197, 320, "menu"), (472, 320, "next"), (330, 240, "board"));
	}

	[Fact]
	public void GameOverDialogAfterACrash()
	{
		var dialog = new GameOverDialog();
		dialog.Audio_Star += () => raised.Add("star");
		dialog.Button_Restart_OnClick += () => raised.Add("restart");
		// With no stars earned, two seconds pass without a star event, and the restart button is
		// expected at (473, 320), where next sat in the test above.
		dialog.Show(0, 3);
		Host.Seconds(2);
		dialog.Update();
		Assert.Empty(raised);
		Host.click = new Vector2(Utils.getX(473) + 2, Utils.getY(320) + 2);
		dialog.OnGUI();
		Assert.Equal(new[] { "restart" }, raised);
	}
}
