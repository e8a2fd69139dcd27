// The two levels, built from the game's real classes as their scenes would be.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each level is a builder method that creates its objects in code. Engine runs it while collecting
/// everything made, then wakes the active ones, so references wired here are in place before any
/// Awake runs.
/// </summary>
public static class Levels {
	/// <summary>
	/// AddLevel numbers levels by how many are already registered. On a fresh engine "0" gets index
	/// 0 and "1" index 1, and that index is what OnLevelWasLoaded receives.
	/// </summary>
	public static void Register () {
		Engine.AddLevel("0", Menu);
		Engine.AddLevel("1", Race);
	}

	/// <summary>
	/// Places the new object at world (x, y, z) at the root of the hierarchy, with the given
	/// component types attached at creation.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, params Type[] components) {
		GameObject go = new GameObject(name, components);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
	/// <summary>
	/// Builds the object with Make, then hangs it under parent. Sharing the parent's root, its
	/// collider never reports contact with the parent's, because Engine skips same-root pairs.
	/// </summary>
	static GameObject Child (GameObject parent, string name, float x, float y, float z, params Type[] components) {
		GameObject go = Make(name, x, y, z, components);
		go.transform.parent = parent.transform;
		return go;
	}
	/// <summary>
	/// A texture here is only a named object; the name is all that tells one from another.
	/// </summary>
	static Texture2D Texture (string name) { return new Texture2D { name = name }; }
	static T Get<T> (GameObject go) where T : Component { return go.GetComponent<T>(); }
	/// <summary>
	/// Adds a collider box of size x by y by z centred on the object. Engine reports a contact only
	/// when at least one box of a pair is a trigger, so two solid boxes never meet.
	/// </summary>
	static GameObject Box (GameObject go, float x, float y, float z, bool trigger) {
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return go;
	}
	/// <summary>
	/// Arguments alternate clip name and length in seconds, so ("DriveLoop", 1f, "attack1", 0.8f)
	/// makes two clips. Lengths must be float literals, since unboxing an int to float throws
	/// InvalidCastException. An existing Animation is reused, so an object made with
	/// typeof(Animation) does not get a second one.
	/// </summary>
	static GameObject Clips (GameObject go, params object[] names_and_lengths) {
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		for (int i = 0; i < names_and_lengths.Length; i += 2) a.AddClip((string)names_and_lengths[i], (float)names_and_lengths[i + 1]);
		return go;
	}

	/// <summary>Level "0": the menu with its camera, bikes, rate panel, ads, analytics and touch buttons.</summary>
	static void Menu () {
		GameObject camera = Make("Main Camera", 0, 2, -6, typeof(Camera), typeof(cameraAnimate), typeof(main_menu_camera), typeof(camera_fade));
		// The tag lets Camera.main find this camera, which menu_bike.select_bike relies on to
		// reach main_menu_camera.
		camera.tag = "MainCamera";
		Clips(camera, "cameraMove1", 1f, "cameraMove2", 1f, "cameraMove3", 1f, "cameraMove4", 1f);
		Get<camera_fade>(camera).black_texture = Texture("black");
		Make("sound_manager", 0, 0, 0, typeof(sound_manager));

		GameObject menu = Make("menu", 0, 0, 0, typeof(main_menu), typeof(valuesAssign));
		main_menu script = Get<main_menu>(menu);
		Get<cameraAnimate>(camera).menu_script = script;
		// Each public GUIStyle field gets a new style named after the field, with normal, active
		// and focused textures named field, field_active and field_focused. That name is the word
		// the host's click command hands to GUI.click.
		foreach (FieldInfo f in typeof(main_menu).GetFields())
			if (f.FieldType == typeof(GUIStyle)) {
				GUIStyle style = new GUIStyle { name = f.Name };
				style.normal.background = Texture(f.Name);
				style.active.background = Texture(f.Name + "_active");
				style.focused.background = Texture(f.Name + "_focused");
				f.SetValue(script, style);
			}
		script.header_bg = Texture("header_bg");
		script.price_tray = Texture("price_tray");
		script.trans_black = Texture("trans_black");
		script.bike_specs = new Texture2D[5];
		script.bikes = new GameObject[5];
		// Bikes sit 10 units apart on x, each with a camera point 2 up and 6 back. Bike 3 is at x
		// 30 with its point at (30, 2, -6), and bike 0's point matches the camera's starting
		// position.
		for (int i = 0; i < 5; i++) {
			script.bike_specs[i] = Texture("bike_specs_" + i);
			script.bikes[i] = Make("bike_" + i, i * 10, 0, 0, typeof(menu_bike));
			Get<menu_bike>(script.bikes[i]).camera_point = Make("camera_point_" + i, i * 10, 2, -6).transform;
		}
		script.rate_us_panel_obj = Make("rate_us_panel", 0, 0, 0, typeof(rate_us_panel));
		// Inactive when the build ends, so Engine's wake after the build skips it and its Awake
		// and OnEnable wait until it is switched on.
		script.rate_us_panel_obj.SetActive(false);

		Make("ads", 0, 0, 0, typeof(GoogleMobileAdsImplement), typeof(show_heyzap_ads)).tag = "ads_obj";
		Make("analytics", 0, 0, 0, typeof(GoogleAnalyticsV3)).tag = "analytic_obj";

		nextBtn touch = Get<nextBtn>(Make("touch_buttons", 0, 0, 0, typeof(nextBtn)));
		touch.mainCamera = Get<Camera>(camera);
		// Buttons are hit-tested against pixelInset in screen pixels. Next covers x 1180 to 1280
		// and y 350 to 450, so "touch 1200 400" hits it, while "touch 50 400" falls in previous.
		touch.nextBttn = Get<GUITexture>(Make("next", 0, 0, 0, typeof(GUITexture)));
		touch.nextBttn.pixelInset = new Rect(1180, 350, 100, 100);
		touch.previousBttn = Get<GUITexture>(Make("previous", 0, 0, 0, typeof(GUITexture)));
		touch.previousBttn.pixelInset = new Rect(0, 350, 100, 100);
		// Previous starts inactive, so only next is live at first.
		touch.previousBttn.gameObject.SetActive(false);
		Make("store_buttons", 0, 0, 0, typeof(test));
	}

	/// <summary>Level "1": the race, the player riding +X at a steady speed through road, traffic, police and bikers.</summary>
	static void Race () {
		Make("sound_manager", 0, 0, 0, typeof(sound_manager));
		Make("score_manager", 0, 0, 0, typeof(GameScore)).tag = "score_manager";

		// The player box is 4 by 3 by 1 and solid. Its velocity of 20 on x moves it 2/3 of a unit
		// per 1/30 s frame. It first touches the traffic road trigger at x 150 when the centres
		// are 4 apart (half of 4 + 4), at x 146, about 7.3 s in.
		GameObject player = Box(Make("MotoCBR", 0, 0, 0, typeof(PlayerMove), typeof(GMvalues), typeof(request_car_spawn), typeof(playerActiveDeactive)), 4, 3, 1, false);
		player.tag = "Player";
		player.AddComponent<Rigidbody>().velocity = new Vector3(20, 0, 0);
		playerActiveDeactive riders = Get<playerActiveDeactive>(player);
		riders.player1 = Child(player, "rider_1", 0, 1, 0);
		riders.player2 = Child(player, "rider_2", 0, 1, 0);
		// Both rider children start hidden.
		riders.player1.SetActive(false);
		riders.player2.SetActive(false);

		// The popup's word children are made and hidden first. The whole tree then becomes a
		// prefab, so Prefab also takes the children out of the scene.
		GameObject popup = Make("amazing_popup", 0, 0, 0, typeof(nice_shot));
		string[] words = { "nice", "awesome", "great" };
		Get<nice_shot>(popup).objs = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			Get<nice_shot>(popup).objs[i] = Child(popup, "popup_" + words[i], 0, 0, 0);
			Get<nice_shot>(popup).objs[i].SetActive(false);
		}
		Engine.Prefab(popup);
		// points_text already has an Animation from typeof, so Clips adds its clip to that one.
		GameObject points = Engine.Prefab(Clips(Make("points_text", 0, 0, 0, typeof(TextMesh), typeof(Animation), typeof(text_effect)), "curve_text_right", 1f));
		Get<TextMesh>(points).text = "+500";
		// Side -1 makes close_call_right at z -2.5 and side 1 makes close_call_left at z 2.5.
		// These 4 by 3 by 2 triggers share the player's root, so they never touch the player
		// itself. A car in the lane at z -3 overlaps the right box (gap 0.5 against half-sum 2)
		// but not the player (gap 3 against 1.5).
		foreach (int side in new[] { -1, 1 }) {
			close_call_hit close_call = Get<close_call_hit>(Box(Child(player, side < 0 ? "close_call_right" : "close_call_left", 0, 0, side * 2.5f, typeof(close_call_hit)), 4, 3, 2, true));
			close_call.side_name = side < 0 ? close_call_hit.punch_side.right : close_call_hit.punch_side.left;
			close_call.amazing_popup = popup;
			close_call.pts_text = points;
			close_call.trans_pts_text = close_call.transform;
		}

		// The controller and its spawn points are children of the player.
		car_AI_controller traffic = Get<car_AI_controller>(Child(player, "car_AI_controller", 0, 0, 0, typeof(car_AI_controller)));
		traffic.tag = "car_AI_controller";
		// Both cars are prefabs, taken out of the scene as templates.
		traffic.cars = new[] { Car("traffic_car_a", 0, 0, 0, true), Car("traffic_car_b", 0, 0, 0, true) };
		traffic.spawn_points = new[] { Child(traffic.gameObject, "spawn_point_right", 150, 0, -3).transform, Child(traffic.gameObject, "spawn_point_left", 150, 0, 3).transform };
		// Yaw 90 turns a spawn point's forward from +Z to +X, the player's direction of travel.
		foreach (Transform point in traffic.spawn_points) point.eulerAngles = new Vector3(0, 90, 0);

		GameObject roads = Make("path_manager", 0, 0, 0, typeof(path_manager));
		roads.tag = "path_manage";
		path_manager path = Get<path_manager>(roads);
		path.paths = new GameObject[3];
		path.next_path = new Transform[3];
		// Road pieces start 100 apart at x 0, 100 and 200. Each end marker sits at the next
		// piece's start, so road_1 ends at x 200.
		for (int i = 0; i < 3; i++) {
			path.paths[i] = Box(Make("road_" + i, i * 100, 0, 0, typeof(path_triggered)), 4, 10, 30, true);
			Get<path_triggered>(path.paths[i]).my_trigger_no = i;
			path.next_path[i] = Child(path.paths[i], "road_" + i + "_end", i * 100 + 100, 0, 0).transform;
		}

		// This piece's cars and hurdles are separate inactive roots at x 200 to 280, ahead of its
		// trigger at 150.
		GameObject road = Box(Make("road_with_traffic", 150, 0, 0, typeof(Road1), typeof(Ontrigger)), 4, 10, 30, true);
		Get<Road1>(road).car1 = Car("road_car_1", 220, 0, -3, false);
		Get<Road1>(road).car2 = Car("road_car_2", 240, 0, 3, false);
		Ontrigger road_cars = Get<Ontrigger>(road);
		road_cars.cars.Add(Car("road_car_0", 200, 0, 3, false));
		for (int i = 0; i < 2; i++) {
			road_cars.hurdles.Add(Make("hurdle_" + i, 260 + i * 20, 0, 6, typeof(barrier1)));
			road_cars.hurdles[i].SetActive(false);
		}

		PoliceSpawner police = Get<PoliceSpawner>(Box(Make("police_spawner", 250, 0, 0, typeof(PoliceSpawner)), 4, 10, 30, true));
		police.policeCar = Car("police_car", 0, 0, 0, true);
		// Police start at 25 on x, 5 faster than the player's 20.
		police.policeStartSpeed = new Vector3(25, 0, 0);
		police.minRange = -3;
		police.maxRange = 3;
		PoliceSpawner2 police2 = Get<PoliceSpawner2>(Box(Make("police_spawner_2", 350, 0, 0, typeof(PoliceSpawner2)), 4, 10, 30, true));
		// Both spawners share the one police prefab.
		police2.policeCar = police.policeCar;
		police2.w = new[] { Make("waypoint_0", 450, 0, 3.5f).transform, Make("waypoint_1", 550, 0, 0).transform };

		// This trigger spans z -5 to 1, so the player riding at z 0 passes through it.
		bikeSpawner bikers = Get<bikeSpawner>(Box(Make("bike_spawner", 450, 0, -2, typeof(bikeSpawner)), 4, 10, 6, true));
		bikers.bikeStartSpeed = new Vector3(20, 0, 0);
		// Each call to Biker makes a separate prefab: one goes into the biker list, the other is
		// the harmless one.
		bikers.biker.Add(Biker("biker"));
		bikers.harmlesBike = Biker("harmless_biker");

		GameObject intro = Make("intro", 0, 0, 0, typeof(starter_camera_controller));
		starter_camera_controller cameras = Get<starter_camera_controller>(intro);
		cameras.cam1 = Clips(Make("cam1", 0, 5, -10, typeof(Camera)), "start_cam_moving_1", 2f);
		cameras.cam2 = Make("cam2", 0, 5, -10, typeof(Camera));
		cameras.cam3 = Make("cam3", 0, 5, -10, typeof(Camera));
		// cam2 and cam3 take the left and right thirds of the screen, since rect is in viewport
		// fractions from 0 to 1.
		Get<Camera>(cameras.cam2).rect = new Rect(0, 0, 0.33f, 1);
		Get<Camera>(cameras.cam3).rect = new Rect(0.67f, 0, 0.33f, 1);
		GameObject camera = Make("Main Camera", 0, 3, -8, typeof(Camera), typeof(camera_fade), typeof(trick_controller));
		// The race needs its own MainCamera tag because the menu's camera is destroyed with the
		// level.
		camera.tag = "MainCamera";
		Get<camera_fade>(camera).black_texture = Texture("black");
		Clips(Make("rot_parent", 0, 3, -8), "rot_anim", 1f).tag = "rot_parent";

		// The explosion and its debris child become a prefab at the end, so neither stays in the
		// scene; wreck_car keeps a reference to the prefab.
		GameObject explosion = Make("explosion", 0, 0, 0, typeof(Explosion), typeof(DeadTime), typeof(Light), typeof(FlashLight));
		Get<Explosion>(explosion).Force = 500;
		Get<Explosion>(explosion).Radius = 10;
		Get<Explosion>(explosion).Sounds = new[] { new AudioClip { name = "explosion_1" }, new AudioClip { name = "explosion_2" } };
		Get<Light>(explosion).intensity = 8;
		// Debris sits 1 unit along x from the explosion, with a solid 1 by 1 by 1 box.
		GameObject debris = Child(explosion, "debris", 1, 0, 0, typeof(Rigidbody), typeof(AddForce));
		Box(debris, 1, 1, 1, false);
		Get<AddForce>(debris).Force = new Vector3(0, 300, 0);
		Get<AddForce>(debris).TurqueForce = new Vector3(0, 0, 50);
		Engine.Prefab(explosion);
		do_destroy_animation wreck = Get<do_destroy_animation>(Make("wreck_car", 600, 0, 20, typeof(do_destroy_animation)));
		wreck.explosion = explosion;
		// explosion_pos is placed 1 unit above the wreck's position.
		wreck.explosion_pos = Child(wreck.gameObject, "explosion_pos", 600, 1, 20).transform;
		wreck.child_objects = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// Both wreck children start hidden, each with a 1.5 s clip.
			wreck.child_objects[i] = Clips(Child(wreck.gameObject, "wreck_car_" + i, 600, 0, 20), "car_rolling_explode", 1.5f);
			wreck.child_objects[i].SetActive(false);
		}
		// A loose barrel 3 units past the wreck on x.
		Box(Make("barrel", 603, 0, 20, typeof(Rigidbody)), 1, 1, 1, false);

		switch_camera views = Get<switch_camera>(Make("view_switcher", 0, 0, 0, typeof(switch_camera)));
		views.all_cameras = new Camera[3];
		// All three view cameras start at the same spot.
		for (int i = 0; i < 3; i++) views.all_cameras[i] = Get<Camera>(Make("view_cam_" + i, 0, 3, -8, typeof(Camera)));
		text_controller texts = Get<text_controller>(Make("text_controller", 0, 0, 0, typeof(text_controller)));
		texts.texts = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			texts.texts[i] = Make("text_" + i, 0, 0, 0);
			texts.texts[i].SetActive(false);
		}
		Make("wheel", 0, 0, 0, typeof(tire_rotate));
		Make("flag", 0, 0, 0, typeof(make_angles_zero));
		// The tag matches the one given to the player at the start of Race.
		Make("helmet_cam", 5, 5, 5, typeof(child_to_parent)).GetComponent<child_to_parent>().camera_obj_tag = "Player";
	}

	/// <summary>A car facing +X; a prefab when asked, else an inactive car of a road piece.</summary>
	static GameObject Car (string name, float x, float y, float z, bool prefab) {
		// A solid 4 by 3 by 2 box tagged car. Speed 10 replaces carMovement's default of 20. Being
		// solid like the player, a car meets the player only through the close-call triggers.
		GameObject car = Box(Make(name, x, y, z, typeof(Rigidbody), typeof(carMovement)), 4, 3, 2, false);
		car.tag = "car";
		car.transform.eulerAngles = new Vector3(0, 90, 0);
		Get<carMovement>(car).speed = 10;
		// Prefab cars leave the scene as templates. The others stay as inactive roots, so Engine
		// skips them until they are switched on.
		if (prefab) return Engine.Prefab(car);
		car.SetActive(false);
		return car;
	}

	/// <summary>
	/// Each biker is a prefab holding its own ragdoll prefabs and an animated child with three
	/// clips (DriveLoop 1 s, the attacks 0.8 s). Prefabbing the bike last also takes that child out
	/// of the scene.
	/// </summary>
	static GameObject Biker (string name) {
		GameObject bike = Box(Make(name, 0, 0, 0, typeof(Rigidbody), typeof(bikeMovement)), 2, 3, 1, false);
		bikeMovement movement = Get<bikeMovement>(bike);
		movement.chasing = true;
		movement.rayCastLenght = 3;
		movement.ragdolSpeed = new Vector3(10, 5, 0);
		movement.ragdolBike = Engine.Prefab(Make("bike_ragdoll", 0, 0, 0, typeof(Rigidbody)));
		movement.ragdolPlayer = Engine.Prefab(Make("rider_ragdoll", 0, 0, 0, typeof(Rigidbody)));
		Clips(Child(bike, "CBR_Animated", 0, 0, 0), "DriveLoop", 1f, "attack1", 0.8f, "attack2", 0.8f);
		return Engine.Prefab(bike);
	}
}
