/*
 * Recycles three path pieces: make_next_path(n) moves piece n+1 to next_path[n], wrapping so that
 * 2 moves piece 0. A repeated call with the same n is ignored, so each trigger counts only once in
 * a row.
 */
using UnityEngine;

public class path_manager : MonoBehaviour {
	
	public GameObject[] paths;
	public Transform[] next_path;
	public GameObject bridge;
	
	int path_selected;
	bool flag_working;
	[HideInInspector]
	public int block_used;
	[HideInInspector]
	public int for_bridge;
	bool is_day;
	int register=-1;

	
	void Start () {
		is_day=true;
		for_bridge=1;
	}
	
	void make_next_path(int called_on){
		
		if(called_on==register){
			print("that is why i am returning ");
			return;
		}
		register=called_on;
		flag_working=true;
		block_used++;
		for_bridge++;
		int temp=called_on+1;
		if(temp>=3)
			temp=0;
		paths[temp].transform.position=next_path[called_on].position;
		
	}
	

}
