/*
 * When a collider tagged "car" enters this trigger, it spawns the popup and a points label, plays
 * the punch sound, adds 500 to the GameScore points and increments the static car_destroyed
 * counter. last_obj keeps the same car from scoring twice in a row.
 */
using UnityEngine;

public class close_call_hit : MonoBehaviour {
    public enum punch_side { right, left }
    GameObject last_obj;
    public GameObject amazing_popup;
    GameScore score_script;
    // Use this for initialization
    void Start () {
        score_script = GameObject.FindGameObjectWithTag("score_manager").GetComponent<GameScore>();
    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("car")) {
            // Only the most recent car is remembered, so a car that stays in or re-enters the
            // trigger counts once, but hitting A, then B, then A again scores three times.
            if (last_obj == null || last_obj != other.gameObject) {
                Instantiate(amazing_popup, Vector3.zero, Quaternion.identity);
                create_text_score();
                sound_manager.Instance.play_punch_sound();
                last_obj = other.gameObject;

                GameScore.car_destroyed++;
            }
        }
    }

    public GameObject pts_text;
    public Transform trans_pts_text;
    public punch_side side_name;

    public void create_text_score() {
        GameObject text = Instantiate(pts_text, trans_pts_text.position, Quaternion.identity) as GameObject;
        text.transform.eulerAngles = new Vector3(45, 0, 0);

        // Parenting to the anchor keeps the label attached to it after it spawns.
        text.transform.parent = trans_pts_text;

        text.transform.eulerAngles = new Vector3(45, 0, 0);
        score_script.points = score_script.points + 500;
    }

    
}
