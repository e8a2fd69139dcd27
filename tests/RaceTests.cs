/*
 * Puts the player into a race through Game.Race and checks the race scene's road pieces, traffic,
 * police, AI bikers, scoring, effects and cameras. The helpers find the player bike MotoCBR, place
 * prefabs turned 90 degrees about y, take the first traffic-car prefab from car_AI_controller and
 * count traffic requests. Many tests move the player or send trigger messages directly, then step
 * single frames or timed waits, so their timings are counted from those steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests {
	static Transform Player () { return Game.Find("MotoCBR").transform; }
	/// <summary>
	/// Every prefab placed here is turned 90 degrees about y, the same facing the spawned bikers
	/// are checked for.
	/// </summary>
	static GameObject Spawn (GameObject prefab, Vector3 position) { return (GameObject)Object.Instantiate(prefab, position, new Quaternion { eulerAngles = new Vector3(0, 90, 0) }); }
	static GameObject CarPrefab () { return Game.Get<car_AI_controller>("car_AI_controller").cars[0]; }
	static List<bikeMovement> Bikes () { return ((bikeMovement[])Object.FindSceneObjectsOfType(typeof(bikeMovement))).ToList(); }
	/// <summary>
	/// Clones of traffic_car_a and traffic_car_b are summed and halved, so 3 of each count as 3
	/// requests.
	/// </summary>
	static int Requests () { return (Game.Count("traffic_car_a(Clone)") + Game.Count("traffic_car_b(Clone)")) / 2; }

	[Fact]
	public void Race_gets_the_chosen_bikes_values_and_rider () {
		// Race(2) clicks next twice before buying. Bike 2 gives steer 2 and diffrent_steer 1, and
		// only rider_2 is present. Race(1) gives steer 1.9 and rider_1.
		Game.Race(2);
		Assert.Equal(2, GameManager.mybikeIndex);
		Assert.Equal(2f, Game.Get<PlayerMove>("MotoCBR").steer);
		Assert.Equal(1f, Game.Get<PlayerMove>("MotoCBR").diffrent_steer);
		Assert.True(Game.Find("rider_2"));
		Assert.False(Game.Find("rider_1"));
		Game.Race(1);
		Assert.Equal(1.9f, Game.Get<PlayerMove>("MotoCBR").steer);
		Assert.True(Game.Find("rider_1"));
	}

	[Fact]
	public void Intro_plays_then_hands_over_to_the_main_camera () {
		Game.Race();
		// The intro shot plays on cam1. By 2 s, cam1 is off and the main camera rides rot_parent
		// under a black fade.
		Assert.True(Game.Find("cam1").animation.IsPlaying("start_cam_moving_1"));
		Game.Run("wait 2");
		Assert.False(Game.Get<Camera>("cam1").enabled);
		Assert.Same(Game.Find("rot_parent").transform, Camera.main.transform.parent);
		Assert.True(Game.Find("rot_parent").animation.IsPlaying("rot_anim"));
		Assert.Contains(Engine.Drawn(), line => line.StartsWith("texture black"));
		Game.Run("wait 0.5");
		// At 2.5 s, cam2's viewport x lies between -0.1 and -0.05. By 4.3 s the intro object is
		// gone and cam3's viewport x is 1.
		Assert.InRange(Game.Get<Camera>("cam2").rect.x, -0.1f, -0.05f);
		Game.Run("wait 1.8");
		Assert.False(Game.Find("intro"));
		Assert.Equal(1, Game.Get<Camera>("cam3").rect.x);
	}

	[Fact]
	public void Entering_a_road_piece_moves_the_next_one_ahead_once () {
		Game.Race();
		// After 10.5 s, road_0 has been moved to x 300. Moved back to 0, it stays there when piece
		// 2 is entered again, and the returning message is printed. Entering piece 0 first lets
		// piece 2 move it to 300 again.
		Game.Run("wait 10.5");
		Assert.Equal(300, Game.Find("road_0").transform.position.x);
		Game.Find("road_0").transform.position = Vector3.zero;
		Assert.Contains("that is why i am returning ", Game.Said("send path_manager make_next_path 2"));
		Assert.Equal(0, Game.Find("road_0").transform.position.x);
		Game.Run("send path_manager make_next_path 0", "send path_manager make_next_path 2");
		Assert.Equal(300, Game.Find("road_0").transform.position.x);
	}

	[Fact]
	public void Traffic_is_requested_after_the_start_at_shrinking_gaps () {
		Game.Race();
		// With the player at x 200, the first request comes between 1 s and 2.2 s.
		Player().position = new Vector3(200, 0, 0);
		Game.Run("wait 1");
		Assert.Equal(0, Requests());
		Game.Run("wait 1.2");
		Assert.Equal(1, Requests());
		// While is_tutorial is set, moving 131 units makes no request.
		tutorial_manager.is_tutorial = true;
		Player().position += Vector3.right * 131;
		Game.Frames(2);
		Assert.Equal(1, Requests());
		tutorial_manager.is_tutorial = false;
		Game.Frames(1);
		// Gaps shrink from 130 to 110, 90 and 70 at requests 20, 30 and 40. For n = 2 the player
		// first moves 125 with no request, then 6 more (131 in all, past the 130 gap), which makes
		// request 3.
		for (int n = 2; n < 45; n++) {
			float gap = n < 20 ? 130 : n < 30 ? 110 : n < 40 ? 90 : 70;
			Player().position += Vector3.right * (gap - 5);
			Game.Frames(1);
			Assert.Equal(n, Requests());
			Player().position += Vector3.right * 6;
			Game.Frames(1);
			Assert.Equal(n + 1, Requests());
		}
	}

	[Fact]
	public void Cars_appear_at_the_spawn_points_and_road_pieces_bring_out_theirs () {
		Game.Race();
		// make_cars puts a car 150 ahead of the player, 3 units off the middle, driving 10 units
		// per second along x.
		Game.Run("send car_AI_controller make_cars");
		GameObject car = GameObject.FindGameObjectWithTag("car");
		float x = car.transform.position.x;
		Assert.Equal(Player().position.x + 150, x, 0);
		Assert.Equal(3, System.Math.Abs(car.transform.position.z));
		Game.Run("wait 1");
		Assert.Equal(x + 10, car.transform.position.x, 0);

		// Within 7.5 s, road_with_traffic brings out road_car_0 to road_car_2, which also drive at
		// 10 units per second. Entering its trigger again keeps the count at 3.
		Ontrigger road = Game.Get<Ontrigger>("road_with_traffic");
		Assert.False(Game.Find("road_car_0"));
		Game.Run("wait 7.5");
		Assert.Equal(3, road.cars.Count);
		foreach (string name in new[] { "road_car_0", "road_car_1", "road_car_2" }) Assert.True(Game.Find(name));
		float moved = Game.Find("road_car_1").transform.position.x;
		Game.Run("wait 1");
		Assert.Equal(moved + 10, Game.Find("road_car_1").transform.position.x, 0);
		road.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
		Assert.Equal(3, road.cars.Count);

		// Hurdle 0 is deactivated and reactivated 40 times. Between 10 and 30 of those times it
		// stays active, a chance the test only bounds.
		int stayed = 0;
		for (int i = 0; i < 40; i++) {
			road.hurdles[0].SetActive(false);
			road.hurdles[0].SetActive(true);
			if (road.hurdles[0].activeSelf) stayed++;
		}
		Assert.InRange(stayed, 10, 30);
	}

	[Fact]
	public void Police_appear_in_range_and_drive () {
		Game.Race();
		Collider player = Player().GetComponent<Collider>();
		// Three frames after the trigger, the first police car sits within 3 units of the middle
		// at x 250 to 252 and moves at 25 along x.
		Game.Find("police_spawner").SendMessage("OnTriggerEnter", player);
		Game.Frames(3);
		GameObject first = Game.Find("police_car(Clone)");
		Assert.InRange(first.transform.position.z, -3, 3);
		Assert.InRange(first.transform.position.x, 250, 252);
		Assert.Equal(new Vector3(25, 0, 0), first.GetComponent<Rigidbody>().velocity);
		first.name = "first_police";

		// The second spawner's car starts at z 3.1 to 4.1. After 10.5 s it is at x 450.5 to 456,
		// with z below 3.5.
		Game.Find("police_spawner_2").SendMessage("OnTriggerEnter", player);
		Game.Frames(4);
		Transform second = Game.Find("police_car(Clone)").transform;
		Assert.InRange(second.position.z, 3.1f, 4.1f);
		Game.Run("wait 10.5");
		Assert.InRange(second.position.x, 450.5f, 456);
		Assert.True(second.position.z < 3.5f);
	}

	[Fact]
	public void Bikers_appear_facing_x_and_each_gets_its_collider_after_1_2_s () {
		Game.Race();
		Collider player = Player().GetComponent<Collider>();
		// Each biker's collider turns on 1.2 s after it appears. The first, at 0 s, is on at 1.2
		// s. The second, at 0.5 s, is still off then and on at 1.7 s.
		Game.Find("bike_spawner").SendMessage("OnTriggerEnter", player);
		Game.Frames(3);
		bikeMovement first = Bikes().Single();
		Assert.Equal(new Vector3(0, 90, 0), first.transform.eulerAngles);
		Assert.False(first.collider.enabled);
		Game.Run("wait 0.5");
		Game.Find("bike_spawner").SendMessage("OnTriggerEnter", player);
		Game.Frames(3);
		bikeMovement second = Bikes().Single(b => b != first);
		Game.Run("wait 0.7");
		Assert.True(first.collider.enabled);
		Assert.False(second.collider.enabled);
		Game.Run("wait 0.5");
		Assert.True(second.collider.enabled);

		// Eight more triggers bring out both kinds of biker. The harmless one moves at 90.
		for (int i = 0; i < 8; i++) Game.Find("bike_spawner").SendMessage("OnTriggerEnter", player);
		Game.Frames(3);
		Assert.Contains(Bikes(), b => b.name == "harmless_biker(Clone)" && b.moveSpeed == 90);
		Assert.Contains(Bikes(), b => b.name == "biker(Clone)");
	}

	[Fact]
	public void Enemy_biker_attacks_once_stops_for_cars_and_falls_when_hit () {
		Game.Race();
		GameObject prefab = Game.Get<bikeSpawner>("bike_spawner").biker[0];
		// A biker placed 2 units beside the player kicks once within 0.3 s, playing attack1, and
		// stops chasing by 2.3 s. A second biker held beside the player for 60 frames kicks 3
		// times.
		bikeMovement biker = Spawn(prefab, Player().position + new Vector3(0, 0, -2)).GetComponent<bikeMovement>();
		string attack = Game.Said("wait 0.3");
		Assert.Equal(1, attack.Split('\n').Count(line => line == "Sound fx_kick"));
		Assert.True(biker.transform.Find("CBR_Animated").animation.IsPlaying("attack1"));
		Game.Run("wait 2");
		Assert.False(biker.chasing);
		bikeMovement beside = Spawn(prefab, Player().position + new Vector3(0, 0, -2)).GetComponent<bikeMovement>();
		int from = Engine.output.Count;
		for (int i = 0; i < 60; i++) {
			beside.transform.position = Player().position + new Vector3(0, 0, -2);
			Game.Frames(1);
		}
		Assert.Equal(3, Engine.output.Skip(from).Count(line => line == "Sound fx_kick"));

		// With chasing off, a car 5 ahead on the same line stops the biker at 0. A car 2 units to
		// its side slows the other biker to 10.
		bikeMovement blocked = Spawn(prefab, new Vector3(0, 0, 60)).GetComponent<bikeMovement>();
		bikeMovement slowed = Spawn(prefab, new Vector3(0, 0, 90)).GetComponent<bikeMovement>();
		blocked.chasing = slowed.chasing = false;
		Spawn(CarPrefab(), new Vector3(5, 0, 60));
		Spawn(CarPrefab(), new Vector3(0, 0, 92));
		Game.Frames(2);
		Assert.Equal(0, blocked.moveSpeed);
		Assert.Equal(10, slowed.moveSpeed);

		// After bikerHit the biker lasts past 0.6 s and is gone by 0.7 s. It leaves a bike ragdoll
		// moving at (10, 5, 0) and a rider ragdoll turned 174 about y.
		blocked.SendMessage("bikerHit");
		Game.Run("wait 0.6");
		Assert.True(blocked);
		Game.Run("wait 0.1");
		Assert.False(blocked);
		Assert.Equal(new Vector3(10, 5, 0), Game.Find("bike_ragdoll(Clone)").GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Vector3(0, 174, 0), Game.Find("rider_ragdoll(Clone)").transform.eulerAngles);
	}

	[Fact]
	public void Close_call_gives_popup_points_and_sound_once_per_car () {
		Game.Race();
		// A car 3 units beside the player gives the punch sound, 500 points, one car destroyed and
		// one popup text. The points text hangs under close_call_right, tilted 45 degrees.
		GameObject car = Spawn(CarPrefab(), Player().position + new Vector3(0, 0, -3));
		string said = Game.Said("wait 0.1");
		Assert.Contains("Sound fx_punch", said);
		Assert.Equal(500, Game.Get<GameScore>("score_manager").points);
		Assert.Equal(1, GameScore.car_destroyed);
		Assert.Single(Game.Find("amazing_popup(Clone)").GetComponent<nice_shot>().objs, text => text.activeSelf);
		Transform points = Game.Find("points_text(Clone)").transform;
		Assert.Same(Game.Find("close_call_right").transform, points.parent);
		Assert.Equal(new Vector3(45, 0, 0), points.eulerAngles);

		// Moving the same car away for a frame and back gives no second punch or points. The
		// amazing sound follows within 0.5 s, the text fades, the popup is gone by 1.5 s and the
		// points text by 4 s.
		car.transform.position = Player().position + new Vector3(0, 0, -30);
		Game.Frames(1);
		car.transform.position = Player().position + new Vector3(0, 0, -3);
		Assert.DoesNotContain("Sound fx_punch", Game.Said("wait 0.1"));
		Assert.Equal(500, Game.Get<GameScore>("score_manager").points);
		Assert.Matches("Sound fx_amazing_[123]", Game.Said("wait 0.4"));
		Assert.True(points.GetComponent<TextMesh>().color.a < 0.8f);
		Game.Run("wait 1");
		Assert.False(Game.Find("amazing_popup(Clone)"));
		Game.Run("wait 2.5");
		Assert.False(Game.Find("points_text(Clone)"));
	}

	[Fact]
	public void Wreck_rolls_then_explodes_pushing_bodies_away () {
		Game.Race();
		// Index 0 rolls wreck_car_0, then after 1.6 s explodes at (600, 1, 20), pushing the barrel
		// toward +x and moving the debris. The wreck is gone 0.5 s later, and the explosion after
		// 2.5 s more.
		Assert.Contains("Sound fx_cardestroy", Game.Said("send wreck_car start_destroy_animation 0"));
		Assert.True(Game.Find("wreck_car_0").animation.IsPlaying("car_rolling_explode"));
		Assert.Matches("Sound explosion_[12] at \\(600.0, 1.0, 20.0\\)", Game.Said("wait 1.6"));
		GameObject explosion = Game.Find("explosion(Clone)");
		Assert.True(Game.Find("barrel").GetComponent<Rigidbody>().velocity.x > 0);
		Assert.True(Game.Find("debris").GetComponent<Rigidbody>().velocity.magnitude > 0);
		Game.Run("wait 0.5");
		Assert.False(Game.Find("wreck_car"));
		Assert.InRange(explosion.GetComponent<Light>().intensity, 6.5f, 7.5f);
		Game.Run("wait 2.5");
		Assert.False(explosion);

		Game.Race();
		// Index -1 removes the wreck at once and puts the explosion at (600, 0, 20).
		Game.Run("send wreck_car start_destroy_animation -1");
		Assert.False(Game.Find("wreck_car"));
		Assert.Equal(new Vector3(600, 0, 20), Game.Find("explosion(Clone)").transform.position);
	}

	[Fact]
	public void Texts_show_by_chance_spaced_and_go_after_2_s () {
		Game.Race();
		// Six inactive text objects are watched for 300 frames. Between 1 and 5 of them appear.
		// Each lasts 60 or 61 frames, and each appears 24 or 25 frames after the one before.
		GameObject[] texts = new GameObject[6];
		for (int i = 0; i < texts.Length; i++) {
			texts[i] = new GameObject("line_" + i);
			texts[i].SetActive(false);
		}
		new GameObject("texts", typeof(text_controller)).GetComponent<text_controller>().texts = texts;
		int[] shown = new int[texts.Length], gone = new int[texts.Length];
		for (int frame = 1; frame <= 300; frame++) {
			Game.Frames(1);
			for (int i = 0; i < texts.Length; i++) {
				if (texts[i] && texts[i].activeSelf && shown[i] == 0) shown[i] = frame;
				if (!texts[i] && gone[i] == 0) gone[i] = frame;
			}
		}
		int[] seen = Enumerable.Range(0, texts.Length).Where(i => shown[i] > 0).ToArray();
		Assert.InRange(seen.Length, 1, texts.Length - 1);
		for (int k = 0; k < seen.Length; k++) {
			Assert.InRange(gone[seen[k]] - shown[seen[k]], 60, 61);
			if (k > 0) Assert.InRange(shown[seen[k]] - shown[seen[k - 1]], 24, 25);
		}
	}

	[Fact]
	public void One_camera_at_a_time_and_the_small_movers () {
		Game.Race();
		switch_camera views = Game.Get<switch_camera>("view_switcher");
		// A null camera slot counts as off.
		bool[] On () { return views.all_cameras.Select(c => c && c.enabled).ToArray(); }
		Assert.Equal(new[] { true, false, false }, On());
		// Sending -2 moves from camera 0 to camera 1, and 2 followed by -2 comes back to camera 0.
		// With slot 1 cleared, sending 1 leaves camera 0 on.
		Game.Run("send view_switcher enable_camera -2");
		Assert.Equal(new[] { false, true, false }, On());
		Game.Run("send view_switcher enable_camera 2", "send view_switcher enable_camera -2");
		Assert.Equal(new[] { true, false, false }, On());
		Game.Run("send view_switcher enable_camera 2");
		views.all_cameras[1] = null;
		Game.Run("send view_switcher enable_camera 1");
		Assert.Equal(new[] { true, false, false }, On());

		// helmet_cam sits at the player's origin. The flag is set back to (0, 180, 0) each frame,
		// and the wheel turns 110 degrees a second about z, wrapped at 360.
		Assert.Same(Player(), Game.Find("helmet_cam").transform.parent);
		Assert.True(Game.Find("helmet_cam").transform.localPosition == Vector3.zero);
		Game.Find("flag").transform.eulerAngles = new Vector3(10, 20, 30);
		Game.Frames(1);
		Assert.Equal(new Vector3(0, 180, 0), Game.Find("flag").transform.eulerAngles);
		float spin = Game.Find("wheel").transform.localEulerAngles.z;
		Game.Run("wait 1");
		Assert.Equal((spin + 110) % 360, Game.Find("wheel").transform.localEulerAngles.z, 1);
	}
}
