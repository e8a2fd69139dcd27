/*
 * Checks the game's ad controller and sound manager by driving it through Game helpers. Commands
 * such as wait, click, key and send move the game on, Game.Said returns the output those commands
 * produced, and the checks read lines from Engine.output. Each test begins with Game.Start, and
 * timings are pinned by splitting waits on both sides of a threshold.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsAndSoundTests {
	/// <summary>
	/// Counts exact matches in the whole log, not just the latest output, so a repeat across a
	/// level reload would show up.
	/// </summary>
	static int Count (string line) { return Engine.output.Count(l => l == line); }

	[Fact]
	public void One_ad_controller_keeps_the_banner_across_levels () {
		Game.Start();
		Assert.Contains("AdMob: load YOUR_INTERSTITIAL_AD_UNIT_ID", string.Join("\n", Engine.output));
		// Nothing at 0.9 s but a show after 0.2 s more, so the banner appears between 0.9 and 1.1
		// seconds after start.
		Assert.DoesNotContain("AdMob: show YOUR_BANNER_AD_UNIT_ID", Game.Said("wait 0.9"));
		Assert.Contains("AdMob: show YOUR_BANNER_AD_UNIT_ID", Game.Said("wait 0.2"));
		// A second ad controller is added; one frame later only one remains in the scene.
		new GameObject("ads_2", typeof(GoogleMobileAdsImplement));
		Game.Frames(1);
		Assert.Single(Object.FindSceneObjectsOfType(typeof(GoogleMobileAdsImplement)));

		// Starting a ride from the menu hides the banner, while the ads object itself stays alive.
		Assert.Contains("AdMob: hide YOUR_BANNER_AD_UNIT_ID", Game.Said("click play_btn", "click play_btn_bike", "wait 0.1"));
		Assert.True(Game.Find("ads"));
		// Back on the menu, the banner is loaded again with its keywords and shown within 0.5 s,
		// and the analytics session still starts only once.
		Application.LoadLevelAsync("0");
		string menu_again = Game.Said("wait 0.1");
		Assert.Contains("AdMob: load YOUR_BANNER_AD_UNIT_ID keywords game extras color_bg=9B30FF", menu_again);
		Assert.Contains("AdMob: show YOUR_BANNER_AD_UNIT_ID", Game.Said("wait 0.5"));
		Assert.Single(Object.FindSceneObjectsOfType(typeof(GoogleMobileAdsImplement)));
		Assert.Equal(1, Count("Analytics: session started"));
	}

	[Fact]
	public void Interstitial_shows_when_loaded_else_asks_heyzap_or_only_loads () {
		Game.Start();
		Game.Run("wait 1");
		// After a second of loading, the interstitial is ready and ShowInterstitial shows it.
		string shown = Game.Said("send ads ShowInterstitial");
		Assert.Contains("AdMob: show YOUR_INTERSTITIAL_AD_UNIT_ID", shown);
		// With nothing loaded, show_ins_ad only starts a load and shows nothing; the next call
		// shows the loaded ad.
		string only_loads = Game.Said("send ads show_ins_ad");
		Assert.Contains("AdMob: load YOUR_INTERSTITIAL_AD_UNIT_ID", only_loads);
		Assert.DoesNotContain("show", only_loads);
		Assert.Contains("AdMob: show YOUR_INTERSTITIAL_AD_UNIT_ID", Game.Said("send ads show_ins_ad"));
		// When no interstitial is ready, ShowInterstitial falls back to Heyzap, logs the not-ready
		// line and asks AdMob to load again.
		string heyzap = Game.Said("send ads ShowInterstitial");
		Assert.Contains("Heyzap: show default", heyzap);
		Assert.Contains("Admob- Interstitial is not ready yet.", heyzap);
		Assert.Contains("AdMob: load YOUR_INTERSTITIAL_AD_UNIT_ID", heyzap);
		Assert.Contains("AdMob: load YOUR_INTERSTITIAL_AD_UNIT_ID", Game.Said("wait 0.5"));
	}

	[Fact]
	public void Heyzap_fetches_by_hand_and_hands_back_to_admob_when_empty () {
		Game.Start();
		Assert.Contains("Heyzap: started for YOUR_HEYZAP_PUBLISHER_ID", Engine.output);
		// The first Heyzap fetch lands between 0.4 and 0.5 s after start.
		Assert.DoesNotContain("Heyzap: fetched default", Game.Said("wait 0.4"));
		Assert.Contains("Heyzap: fetched default", Game.Said("wait 0.1"));
		// A fetched Heyzap ad is used first; the next call, with Heyzap now empty, shows the AdMob
		// interstitial instead.
		string shown = Game.Said("send ads show_start_app_ad");
		Assert.Contains("Heyzap: show default", shown);
		Assert.DoesNotContain("AdMob: show", shown);
		Assert.Contains("AdMob: show YOUR_INTERSTITIAL_AD_UNIT_ID", Game.Said("send ads show_start_app_ad"));
		Assert.Contains("Heyzap: fetched default", Game.Said("wait 0.5"));
		Game.Run("click play_btn", "click play_btn_bike", "wait 0.1");
		Assert.Contains("Heyzap: fetched default", Game.Said("wait 0.5"));
	}

	[Fact]
	public void Show_ads_asks_twice_for_an_interstitial_then_for_heyzap () {
		Game.Start();
		Game.Run("wait 1");
		// The first Play click shows an interstitial; with Escape pressed between clicks, the
		// second logs the not-ready lines and the third shows again.
		Assert.Contains("AdMob: show YOUR_INTERSTITIAL_AD_UNIT_ID", Game.Said("click play_btn"));
		Game.Run("key Escape");
		string second = Game.Said("click play_btn");
		Assert.Contains("its ben called", second);
		Assert.Contains("Admob- Interstitial is not ready yet.", second);
		Game.Run("key Escape");
		string third = Game.Said("click play_btn");
		Assert.DoesNotContain("its ben called", third);
		Assert.Contains("AdMob: show YOUR_INTERSTITIAL_AD_UNIT_ID", third);

		// With the ads object gone, show_ads on a new sound_manager writes nothing, however often
		// it is called.
		Object.Destroy(Game.Find("ads"));
		Game.Frames(1);
		sound_manager counting = new GameObject("counting", typeof(sound_manager)).GetComponent<sound_manager>();
		Game.Frames(1);
		Assert.Equal("", Game.Said());
		counting.show_ads();
		counting.show_ads();
		counting.show_ads();
		Assert.Equal("", Game.Said());
	}

	[Fact]
	public void Sound_manager_plays_each_clip_unless_muted () {
		Game.Start();
		sound_manager sounds = sound_manager.Instance;
		int from = Engine.output.Count;
		sounds.play_kick_sound();
		sounds.play_punch_sound();
		sounds.play_cardestroy();
		sounds.play_accident_sound();
		sounds.play_laugh_sound();
		// Thirty calls let the random pick hit all three amazing variants; the chance of missing
		// one is about 3 × (2/3)^30 ≈ 1.6e-5.
		for (int i = 0; i < 30; i++) sounds.play_amazing_sound();
		Assert.Equal(new[] { "Sound fx_accident", "Sound fx_amazing_1", "Sound fx_amazing_2", "Sound fx_amazing_3", "Sound fx_cardestroy", "Sound fx_kick", "Sound fx_laugh", "Sound fx_punch" },
			Engine.output.Skip(from).Distinct().OrderBy(l => l));
		// Once muted, neither the click nor the amazing sound writes any output.
		GameManager.isSoundMute = true;
		sounds.play_click_sound();
		sounds.play_amazing_sound();
		Assert.Equal("", Game.Said());
	}

	[Fact]
	public void Two_sound_managers_in_a_scene_give_way_to_a_fresh_one () {
		Game.Start();
		new GameObject("second", typeof(sound_manager));
		// Clearing Instance makes the next read pick a manager again; with two in the scene, that
		// read logs the singleton error checked below.
		sound_manager.Instance = null;
		sound_manager fresh = sound_manager.Instance;
		Assert.Contains("Error: You have more than one sound_manager in the scene. You only need 1, it's a singleton!", Engine.output);
		Game.Frames(1);
		Assert.Single(Object.FindSceneObjectsOfType(typeof(sound_manager)));
		Assert.True(fresh);
		// After the extra manager is removed, the survivor still plays the button sound for a menu
		// click.
		Assert.Equal("Sound fx_button", Game.Said("click leaderboard_btn"));
	}
}
