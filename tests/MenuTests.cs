/*
 * Drives the main menu through the host's command strings and checks what it leaves in
 * PlayerPrefs, the GameManager statics and the lines in Engine.Drawn and Engine.output. Each test
 * starts with Game.Start, which deletes the prefs unless asked to keep them and puts the game's
 * statics back as in a fresh run, so no test sees another's state. The mute test differs: it runs
 * the host as two separate processes sharing one folder.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void First_start_saves_the_coins_and_locks_and_shows_bike_0 () {
		// Game.Start has just deleted the prefs, so this is a first start: it writes 100 coins,
		// unlocks bike_0 with 1 and leaves bikes 1 to 4 at 0.
		Game.Start();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Equal(new[] { 100, 1, 0, 0, 0, 0 }, new[] { PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("bike_0"), PlayerPrefs.GetInt("bike_1"), PlayerPrefs.GetInt("bike_2"), PlayerPrefs.GetInt("bike_3"), PlayerPrefs.GetInt("bike_4") });
		Assert.Same(Game.Find("camera_point_0").transform, Camera.main.transform.parent);
		Assert.Contains("Sound fx_button", Engine.output);
		Assert.Contains("button sound_btn [sound_btn_focused]", Engine.Drawn());
		Assert.Contains("button music_btn [music_btn_focused]", Engine.Drawn());
	}

	[Fact]
	public void Sound_off_is_saved_and_silences_the_game () {
		Game.Start();
		Game.Run("click sound_btn", "wait 0.1");
		Assert.Equal("yes", PlayerPrefs.GetString("Audio"));
		Assert.True(GameManager.isSoundMute);
		Assert.Contains("button sound_btn [sound_btn_active]", Engine.Drawn());
		// With sound muted, the two clicks print only the rate link's OpenURL line. Removing that
		// text leaves an empty string, so no Sound line was printed.
		Assert.Equal("", Game.Said("click leaderboard_btn", "click rate_us_btn").Replace("OpenURL " + links.rate_us_link, ""));

		Game.Run("click sound_btn");
		Assert.Equal("no", PlayerPrefs.GetString("Audio"));
		// Turning the sound back on brings the fx_button line back on the next click.
		Assert.Contains("Sound fx_button", Game.Said("click leaderboard_btn"));
	}

	[Fact]
	public void A_new_run_starts_muted_when_sound_was_turned_off () {
		// Each Host call is a new process in the same folder. Only what the first run saved there
		// can carry the mute into the second run, where a click prints no Sound line and the sound
		// button is drawn active.
		string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
		Assert.Contains("Sound fx_button", Game.Host(folder, "click sound_btn\n"));
		string second = Game.Host(folder, "click leaderboard_btn\nscreen\n");
		Assert.DoesNotContain("Sound", second);
		Assert.Contains("button sound_btn [sound_btn_active]", second);
	}

	[Fact]
	public void Toggles_flash_the_screen_through_the_camera () {
		Game.Start();
		Game.Run("click sound_btn", "wait 0.1");
		// At 0.1 s the toggle's black flash is drawn at alpha 0.4. One second later no black
		// texture is drawn.
		Assert.Contains(Engine.Drawn(), line => line.StartsWith("texture black alpha 0.4"));
		Game.Run("wait 1");
		Assert.DoesNotContain(Engine.Drawn(), line => line.StartsWith("texture black"));
	}

	[Fact]
	public void Music_off_is_saved_and_shown () {
		Game.Start();
		Game.Run("click music_btn", "wait 0.1");
		Assert.Equal("yes", PlayerPrefs.GetString("Music"));
		Assert.True(GameManager.isMusicMute);
		Assert.Contains("button music_btn [music_btn_active]", Engine.Drawn());
		Game.Run("click music_btn", "wait 0.1");
		Assert.Equal("no", PlayerPrefs.GetString("Music"));
		Assert.False(GameManager.isMusicMute);
	}

	[Fact]
	public void Play_fades_in_to_the_picker_and_escape_goes_back () {
		Game.Start();
		// Said collects only the lines printed by these commands. On bike 0 the picker is drawn
		// with next_btn but without prev_btn.
		string said = Game.Said("click play_btn", "wait 0.1");
		Assert.Contains("its ben called", said);
		Assert.Contains(Engine.Drawn(), line => line.StartsWith("texture black alpha 0.9"));
		foreach (string drawn in new[] { "texture header_bg", "texture bike_specs_0", "label coins_label_style \"100\"", "button next_btn [next_btn]", "button play_btn_bike [play_btn_bike]" })
			Assert.Contains(drawn, Engine.Drawn());
		Assert.DoesNotContain("button prev_btn [prev_btn]", Engine.Drawn());
		Game.Run("key Escape", "wait 0.1");
		Assert.Contains("button play_btn [play_btn]", Engine.Drawn());
		Assert.DoesNotContain("texture header_bg", Engine.Drawn());
	}

	[Fact]
	public void Next_and_prev_play_the_camera_shots_and_show_the_bike_at_their_end () {
		Game.Start();
		Animation shots = Camera.main.animation;
		// Next hides bike_0 while cameraMove1 plays. The specs for bike 1 are drawn only after the
		// 1.2 s wait.
		Game.Run("wait 1", "click play_btn", "click next_btn");
		Assert.False(Game.Find("bike_0"));
		Assert.True(shots.IsPlaying("cameraMove1"));
		Game.Run("wait 1.2");
		Assert.Contains("texture bike_specs_1", Engine.Drawn());
		// Three more next clicks reach bike 4 through cameraMove4. There, next_btn is no longer
		// drawn.
		Game.Run("click next_btn", "wait 1.2", "click next_btn", "wait 1.2", "click next_btn");
		Assert.True(shots.IsPlaying("cameraMove4"));
		Game.Run("wait 1.2");
		Assert.Contains("texture bike_specs_4", Engine.Drawn());
		Assert.DoesNotContain("button next_btn [next_btn]", Engine.Drawn());

		// Prev replays the same shot backwards at speed -1. Half a second in, its time lies
		// between 0.4 and 0.6.
		Game.Run("click prev_btn", "wait 0.5");
		Assert.True(shots.IsPlaying("cameraMove4"));
		Assert.Equal(-1, shots["cameraMove4"].speed);
		Assert.InRange(shots["cameraMove4"].time, 0.4f, 0.6f);
		Game.Run("wait 1", "click prev_btn", "wait 1.2", "click prev_btn", "wait 1.2", "click prev_btn", "wait 1.2");
		// Four prev steps in all bring selected_bike back to 0, show bike_0 again and hide
		// prev_btn.
		Assert.Equal(0, main_menu.selected_bike);
		Assert.True(Game.Find("bike_0"));
		Assert.DoesNotContain("button prev_btn [prev_btn]", Engine.Drawn());
	}

	[Fact]
	public void Buying_takes_the_price_only_when_the_coins_reach_it () {
		Game.Start();
		// With the starting 100 coins, buying bike 1 changes nothing: the coins, the lock and the
		// buy button all stay.
		Game.Run("wait 1", "click play_btn", "click next_btn", "wait 1.2", "click buy_btn", "wait 0.1");
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("bike_1"));
		Assert.Contains("button buy_btn [buy_btn]", Engine.Drawn());

		PlayerPrefs.SetInt("coins", 80000);
		// keep_prefs keeps the 80000 coins set above across the restart. The buy leaves 10000, so
		// bike 1 cost 80000 - 10000 = 70000.
		Game.Start(keep_prefs: true);
		Game.Run("wait 1", "click play_btn", "click next_btn", "wait 1.2", "click buy_btn", "wait 0.1");
		Assert.Equal(10000, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("bike_1"));
		Assert.Contains("button play_btn_bike [play_btn_bike]", Engine.Drawn());
		Assert.Contains("label coins_label_style \"10000\"", Engine.Drawn());
	}

	[Fact]
	public void Race_draws_the_loading_screen_and_loads_level_1_with_the_bike_values () {
		Game.Start();
		// Before the race, steerA is 1.94. After play_btn_bike and one more frame it holds bike
		// 0's 1.8, with diffSA 0.3.
		Assert.Equal(1.94f, GameManager.steerA);
		Game.Run("wait 1", "click play_btn", "click play_btn_bike");
		Engine.Step(Program.frame);
		// The loading screen replaces the picker. Level 1 has MotoCBR and no menu object.
		Assert.Contains("texture trans_black", Engine.Drawn());
		Assert.Contains("label loading_style \"Loading ...\"", Engine.Drawn());
		Assert.DoesNotContain("texture header_bg", Engine.Drawn());
		Assert.Equal(1.8f, GameManager.steerA);
		Assert.Equal(0.3f, GameManager.diffSA);
		Assert.True(Game.Find("MotoCBR"));
		Assert.False(Game.Find("menu"));
	}

	[Fact]
	public void Links_open_the_store_pages () {
		// setup runs after the statics are reset and before Program.Start, so the buttons open
		// these two links.
		Game.Start(setup: () => { links.rate_us_link = "rate page"; links.more_games_link = "more page"; });
		string said = Game.Said("click rate_us_btn", "click more_games_btn", "click generic_more_games_btn", "send store_buttons onclick_gunship_button",
			"send store_buttons onclick_best_shooting_game", "send store_buttons desert_sniper_shooting", "send store_buttons sniper_moto_hunting");
		// Only the OpenURL lines are compared, in click order. Both more-games buttons open the
		// same more-games link.
		Assert.Equal(new[] { "OpenURL rate page", "OpenURL more page", "OpenURL more page", "OpenURL https://play.google.com/store/apps/details?id=com.example.gunshipbattle",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.gunshipgunner", "OpenURL https://play.google.com/store/apps/details?id=com.example.desertsniper",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.motohunter" }, System.Array.FindAll(said.Split('\n'), line => line.StartsWith("OpenURL")));
	}

	[Fact]
	public void Exit_shows_the_rate_panel_which_hides_the_menu_until_closed () {
		Game.Start();
		// While the rate panel is open, nothing is drawn. rate_us_pressed opens the rate link and
		// brings the menu back.
		Game.Run("click exit_btn", "wait 0.1");
		Assert.Empty(Engine.Drawn());
		Assert.Contains("OpenURL " + links.rate_us_link, Game.Said("send rate_us_panel rate_us_pressed"));
		Assert.NotEmpty(Engine.Drawn());
		// The in-game rate button stores 1 under rate_us_propmt. The in-game close only closes the
		// panel, and only close_main_menu_pressed sets Engine.quitting.
		Game.Run("click exit_btn", "send rate_us_panel rate_us_ingame_pressed");
		Assert.Equal(1, PlayerPrefs.GetInt("rate_us_propmt"));
		Game.Run("click exit_btn", "send rate_us_panel close_ingame_pressed");
		Assert.NotEmpty(Engine.Drawn());
		Assert.False(Engine.quitting);
		Game.Run("click exit_btn", "send rate_us_panel close_main_menu_pressed");
		Assert.True(Engine.quitting);

		Game.Start();
		// With no panel object, the exit button prints Application.Quit straight away.
		Game.Find("menu").GetComponent<main_menu>().rate_us_panel_obj = null;
		Assert.Contains("Application.Quit", Game.Said("click exit_btn"));
	}

	[Fact]
	public void Leaderboard_only_clicks () {
		Game.Start();
		// The whole output of a leaderboard click is the button sound.
		Assert.Equal("Sound fx_button", Game.Said("click leaderboard_btn"));
	}

	[Fact]
	public void Touch_buttons_play_the_shots_and_show_the_previous_button () {
		Game.Start();
		Animation shots = Camera.main.animation;
		// At y 400, a touch at x 1200 acts as next and shows the previous object. A touch at x 20
		// replays cameraMove1 at speed -1. After that shot's 1.2 s, a touch at x 600 starts
		// nothing.
		Game.Run("touch 1200 400");
		Assert.True(shots.IsPlaying("cameraMove1"));
		Assert.True(Game.Find("previous"));
		Game.Run("wait 1.2", "touch 20 400");
		Assert.True(shots.IsPlaying("cameraMove1"));
		Assert.Equal(-1, shots["cameraMove1"].speed);
		Game.Run("wait 1.2", "touch 600 400");
		Assert.False(shots.IsPlaying("cameraMove1"));
	}
}
