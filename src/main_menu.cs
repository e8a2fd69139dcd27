/*
 * Draws the main menu and the bike-selection screen with immediate-mode GUI, scaling a 1280x800
 * layout to the real screen. Start restores the mute states and button looks from PlayerPrefs,
 * seeds the coin and unlock keys, then selects the current bike. OnGUI switches between the main
 * buttons and bike selection through is_bike_selection. Selection moves the static selected_bike
 * index, buys bikes with coins kept in PlayerPrefs, and on play starts loading the game scene
 * asynchronously while a loading overlay replaces the menu. Update lets the back key leave bike
 * selection.
 */
using UnityEngine;
using System.Collections;
public class main_menu : MonoBehaviour {
    
    /// <summary>
    /// Design resolution: every Rect field is written in these units and GUI.matrix scales them.
    /// For example, on a 1920x1200 screen rx and ry are both 1.5, so a button at x = 100 is drawn
    /// at 150.
    /// </summary>
    float native_width = 1280;
    float native_height = 800;
    float rx;
    float ry;
    
    [Header("*************")]
    [Header("*************")]
    [Header("Main")]
    public GUISkin skin;
    public GUIStyle play_btn;
    public Rect play_btnR;
    public GUIStyle rate_us_btn;
    public Rect rate_us_btnR;
    public GUIStyle more_games_btn;
    public Rect more_games_btnR;
    public GUIStyle sound_btn;
    public Rect soundR;
    public GUIStyle music_btn;
    public Rect music_btnR;
    public GUIStyle exit_btn;
    public Rect exit_btnR;
    public GUIStyle leaderboard_btn;
    public Rect leader_btnR;
    bool isSoundMute;
    bool isMusicMute;
    /// <summary>
    /// Start replaces this default with links.more_games_link.
    /// </summary>
    string more_games_link = "https://play.google.com/store/apps/developer?id=Example+Games+Studio";
    /// <summary>
    /// Static so other scripts can read it. Start replaces it with links.rate_us_link.
    /// </summary>
    public static string rate_us_string = "https://play.google.com/store/apps/details?id=com.example.motoracing";
	// Use this for initialization
	void Start () {
        // set the keep screen on
        Screen.sleepTimeout  = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // get the res rx and ry
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;

        // music settings
		if (PlayerPrefs.GetString ("Music") == "yes") {
			isMusicMute = true;
			music_btn.normal = music_btn.active;
		} else {
			isMusicMute = false;
			music_btn.normal = music_btn.focused;
		}
		// Same scheme as music, stored under the "Audio" key.
		if (PlayerPrefs.GetString ("Audio") == "yes") {
			isSoundMute = true;
			sound_btn.normal = sound_btn.active;
		} else {
			isSoundMute = false;
			sound_btn.normal = sound_btn.focused;
		}

        // Must run before OnGUI draws bike selection, because it fills bike_unlocked and
        // total_current_coins from the prefs.
        set_player_prefs();

        active_bike();

        sound_manager.Instance.play_click_sound();
        
        rate_us_string = links.rate_us_link;
        more_games_link = links.more_games_link;
	}

    [Header("*************")]
    [Header("*************")]
    [Header("bike_selection")]
    public Texture2D header_bg;
    public Rect header_bgR;
    public GUIStyle coins_label_style;
    public Rect coins_textR;
    public Texture2D price_tray;
    public Rect price_trayR;
    public GUIStyle price_label;
    public Rect price_labelR;
    public Texture2D[] bike_specs;
    public Rect bike_specs_R;
    public GameObject[] bikes;
    /// <summary>
    /// Indexed by selected_bike, like bike_unlocked and bike_specs. These fixed arrays hold 5
    /// entries, so bikes must not hold more than 5 objects or the index can run past them.
    /// </summary>
    int[] price_of_bike = new int[] { 35000,70000, 100000, 150000, 250000 };
    /// <summary>
    /// Static, so the chosen bike keeps its value across scene loads and is what the next menu
    /// visit starts on.
    /// </summary>
    public static int selected_bike = 0;
    public GUIStyle next_btn;
    public Rect next_btnR;
    public GUIStyle prev_btn;
    public Rect prev_btnR;
    public GUIStyle play_btn_bike;
    public GUIStyle buy_btn;
    public Rect play_btn_bikeR;
    public GUIStyle back_btn;
    public Rect back_btnR;
    bool is_bike_selection;
    /// <summary>
    /// Must equal the length of price_of_bike and bike_unlocked, since set_player_prefs loops over
    /// this count.
    /// </summary>
    int max_bikes = 5;
    bool[] bike_unlocked = new bool[5];
    int total_current_coins;
    void Update () {
        // androind back button 
        if (Input.GetKeyDown(KeyCode.Escape) && is_bike_selection) {
            Camera.main.SendMessage("fade_in", SendMessageOptions.DontRequireReceiver);
            is_bike_selection = false;
        }
    }
    bool is_loading = false;
    public Texture2D trans_black;
    public GUIStyle loading_style;
    void OnGUI () {
        // While the rate-us panel is up, the menu draws nothing, so its buttons cannot be clicked
        // through the panel.
        if (rate_us_panel.is_rate_us) {
            return;
        }
        // Once a bike's play button is pressed, only this overlay is drawn until the new scene
        // replaces this one.
        if (is_loading) {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), trans_black);
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 0, 0), "Loading ...", loading_style);
            return;
        }
        // get the res rx and ry
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;

        // set the matrix scale
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1f));
        if (GUI.Button(generic_more_game_btnR, string.Empty, generic_more_games_btn)) {
            sound_manager.Instance.play_click_sound();
            Application.OpenURL(more_games_link);
        }
        

        if (!is_bike_selection) {
            // play button
            if (GUI.Button(play_btnR, string.Empty, play_btn)) {
                sound_manager.Instance.play_click_sound();
                Camera.main.SendMessage("fade_in", SendMessageOptions.DontRequireReceiver);
                is_bike_selection = true;

                sound_manager.Instance.show_ads();
            }

            // rate us button
            if (GUI.Button(rate_us_btnR, string.Empty, rate_us_btn)) {
                sound_manager.Instance.play_click_sound();
                Application.OpenURL(rate_us_string);
            }

            // more games button
            if (GUI.Button(more_games_btnR, string.Empty, more_games_btn)) {
                sound_manager.Instance.play_click_sound();
                Application.OpenURL(more_games_link);
            }

            // exit
            if (GUI.Button(exit_btnR, string.Empty, exit_btn)) {
                sound_manager.Instance.play_click_sound();
                // With a panel assigned, exit shows that panel instead of quitting straight away.
                if (rate_us_panel_obj != null) {
                    rate_us_panel_obj.SetActive(true);
                } else {
                    Application.Quit();
                }
            }

            // leader board
            if (GUI.Button(leader_btnR, string.Empty, leaderboard_btn)) {
                sound_manager.Instance.play_click_sound();
            }

            // sound button
            if (GUI.Button(soundR, string.Empty, sound_btn)) {
                sound_manager.Instance.play_click_sound();
                // Each toggle flips the local flag, swaps the button look, stores "yes" or "no"
                // and mirrors the value into the static GameManager flag. The "Click" message uses
                // the default options, so the main camera needs a Click receiver or Unity logs an
                // error.
                if (!isSoundMute) {
                    Camera.main.SendMessage("Click");
                    sound_btn.normal = sound_btn.active;

                    isSoundMute = true;
                    PlayerPrefs.SetString("Audio", "yes");
                    GameManager.isSoundMute = true;
                } else {
                    Camera.main.SendMessage("Click");
                    sound_btn.normal = sound_btn.focused;

                    isSoundMute = false;
                    PlayerPrefs.SetString("Audio", "no");
                    GameManager.isSoundMute = false;
                }
            }

            // music button
            if (GUI.Button(music_btnR, string.Empty, music_btn)) {
                sound_manager.Instance.play_click_sound();
                if (!isMusicMute) {
                    Camera.main.SendMessage("Click");
                    music_btn.normal = music_btn.active;

                    isMusicMute = true;
                    PlayerPrefs.SetString("Music", "yes");
                    GameManager.isMusicMute = true;
                } else {
                    Camera.main.SendMessage("Click");
                    music_btn.normal = music_btn.focused;

                    isMusicMute = false;
                    PlayerPrefs.SetString("Music", "no");
                    GameManager.isMusicMute = false;
                }
            }

        }

        if (is_bike_selection) {
            GUI.DrawTexture(header_bgR, header_bg);
            GUI.DrawTexture(bike_specs_R, bike_specs[selected_bike]);
            
            GUI.Label(coins_textR, total_current_coins.ToString(), coins_label_style);
            // The next button is drawn only before the last bike and the previous button only
            // after the first, so the index stays within range while stepping.
            if (selected_bike < bikes.Length - 1) {
                if (GUI.Button(next_btnR,string.Empty, next_btn)) {
                    sound_manager.Instance.play_click_sound();
                    // go to next bike
                    bikes[selected_bike].SendMessage("deselect_bike");
                    Camera.main.transform.parent = null;
                    Camera.main.SendMessage("playAnimation");
                    selected_bike++;
                    if (selected_bike >= bikes.Length) {
                        selected_bike = 0;
                    }
                    active_bike();
                }
            }
            if (selected_bike > 0) {
                if (GUI.Button(prev_btnR, string.Empty, prev_btn)) {
                    sound_manager.Instance.play_click_sound();
                    // go to previous bike
                    bikes[selected_bike].SendMessage("deselect_bike");
                    Camera.main.transform.parent = null;
                    Camera.main.SendMessage("playAnimationBack");
                    selected_bike--;
                    if (selected_bike < 0) {
                       selected_bike = bikes.Length - 1;
                    }
                    active_bike();
                }
            }

            // play button
            if (bike_unlocked[selected_bike]) {
                if (GUI.Button(play_btn_bikeR, string.Empty, play_btn_bike)) {
                    sound_manager.Instance.play_click_sound();
                    is_loading = true;
                    // Passes the chosen index to GetValues on this same GameObject before the
                    // scene load starts.
                    gameObject.SendMessage("GetValues", selected_bike);
                    StartCoroutine(load_level());
                }
            } else {
                GUI.DrawTexture(price_trayR, price_tray);
                GUI.Label(price_labelR, price_of_bike[selected_bike].ToString(), price_label);
                if (GUI.Button(play_btn_bikeR, string.Empty, buy_btn)) {
                    sound_manager.Instance.play_click_sound();
                    // try to buy the bike 
                    buy_bike(selected_bike);
                }
            }
        }
        if (GUI.Button(generic_more_game_btnR, string.Empty, generic_more_games_btn)) {
            sound_manager.Instance.play_click_sound();
            Application.OpenURL(more_games_link);
        }
    }


    /// <summary>
    /// Hides the current bike, skipping an empty slot in the array.
    /// </summary>
    public void deactive_bike() {
        if (bikes[selected_bike] != null) {
            bikes[selected_bike].SetActive(false);
        }
    }

    /// <summary>
    /// Tells the current bike to select itself. It skips an empty slot in the array.
    /// </summary>
    public void active_bike() {
        if (bikes[selected_bike] != null) {
            bikes[selected_bike].SendMessage("select_bike");
        }
    }

    public void send_bike_capture_camera() {
        bikes[selected_bike].SetActive(true);
    }

    /// <summary>
    /// On the first run, this gives 100 coins, sets bike_0 to 1 and bike_1 to bike_4 to 0. Keys
    /// that already exist are left as they are. It then loads every key into bike_unlocked and
    /// total_current_coins, treating any nonzero value as unlocked.
    /// </summary>
    public void set_player_prefs() {
        // coins
        if (!PlayerPrefs.HasKey("coins")) {
            PlayerPrefs.SetInt("coins", 100 );
        }
        // init the prefs for bikes
        for(int i = 0; i < max_bikes; i++) {
            if (!PlayerPrefs.HasKey("bike_"+i.ToString())) {
                PlayerPrefs.SetInt("bike_"+i.ToString(),0);
                if (i == 0) {
                    PlayerPrefs.SetInt("bike_"+i.ToString(),1);
                }
            }
        }

        // now unlock all the bike than unlocked
        for (int i = 0; i < max_bikes; i++) {
            if (PlayerPrefs.GetInt("bike_"+i.ToString()) == 0) {
                bike_unlocked[i] = false;
            } else {
                bike_unlocked[i] = true;
            }
        }
        total_current_coins = PlayerPrefs.GetInt("coins");
    }

    /// <summary>
    /// Example: with 80000 coins, buying index 1 (price 70000) stores 10000 coins and bike_1 = 1.
    /// With too few coins nothing changes and nothing is shown.
    /// </summary>
    public void buy_bike(int index) {
        if (total_current_coins >= price_of_bike[index]) {
            int temp = total_current_coins - price_of_bike[index];
            PlayerPrefs.SetInt("coins", temp);
            PlayerPrefs.SetInt("bike_" + index.ToString(), 1);
            bike_unlocked[index] = true;
            total_current_coins = temp;
        }
    }

    /// <summary>
    /// Loads the scene named "1". is_loading is never reset here, because the new scene replaces
    /// this menu.
    /// </summary>
    IEnumerator load_level() {
        AsyncOperation async =  Application.LoadLevelAsync("1");
        yield return async;
        
    }

    /// <summary>
    /// The generic more-games button is drawn on both screens at this design-space rectangle.
    /// </summary>
    public Rect generic_more_game_btnR = new Rect(0, 0, 100, 100);
    public GUIStyle generic_more_games_btn;
    /// <summary>
    /// Optional. When it is left unassigned, the exit button quits directly.
    /// </summary>
    public GameObject rate_us_panel_obj;
}
