using UnityEngine;

/// <summary>
/// Asks the car spawner for traffic each time the player has moved generate_distance along one axis
/// since the last spawn.
/// </summary>
public class request_car_spawn : MonoBehaviour {
    float current_distance;
    float generate_distance = 130;
    int generation_no;
    public enum move_axis { x, z }
    public move_axis axis_of_movement;
    float last_axis_pos;
    GameObject AI_car_spawner;
    // Use this for initialization
    void Start () {
        AI_car_spawner = GameObject.FindGameObjectWithTag("car_AI_controller");
        regester_last_axis_position();
        start_gaming = false;
    }

    bool start_gaming = false;
    // Update is called once per frame
    void Update() {
        // Stays idle until start_car_spawning is called and while the tutorial runs.
        if (start_gaming == false || tutorial_manager.is_tutorial) {
            return;
        }
        // get the distance got from last car generation 
        if (axis_of_movement == move_axis.x) {
            // Only forward motion counts; moving backward gives a negative distance and never
            // triggers a spawn.
            current_distance = transform.position.x - last_axis_pos;
        } else {
            current_distance = transform.position.z - last_axis_pos;
        }

        // if distance is more than generate distance than 
        if (current_distance > generate_distance) {

            // then request to spawn the cars from the spawing manager
            AI_car_spawner.SendMessage("make_cars");
            regester_last_axis_position();
            generation_no++;
            // The gap shrinks by 20 at the 20th, 30th and 40th spawn: 130, then 110, 90, and 70
            // from then on.
            if (generation_no == 40) {
                generate_distance -= 20;
            } else if (generation_no == 30) {
                generate_distance -= 20;
            } else if (generation_no == 20) {
                generate_distance -= 20;
            }
        }
    }

    public void regester_last_axis_position() {
        if (axis_of_movement == move_axis.x) {
            last_axis_pos = transform.position.x;
        } else {
            last_axis_pos = transform.position.z;
        }
    }

    public void start_car_spawning() {
        start_gaming = true;
    }
}
