/*
 * Turns on one of two player objects at scene load, picked by the stored player index.
 */
using UnityEngine;

public class playerActiveDeactive : MonoBehaviour {
    public GameObject player1;
    public GameObject player2;

    void Awake() {
        // Index 0 or 1 enables player1; any other index enables player2.
        if (GameManager.myplayerIndex == 0 || GameManager.myplayerIndex == 1) {
            player1.SetActive(true);
        }
        else {
            player2.SetActive(true);
        }
    }
}
