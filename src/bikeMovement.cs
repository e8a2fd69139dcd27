/*
 * Moves an enemy biker along +x and switches between cruising and chasing by its distance to the
 * Player-tagged target. Short raycasts start 1.3 above and 0.4 ahead of the bike, and cars they
 * hit stop or slow it. While chasing, the same rays trigger attacks on the player. Each attack
 * sends enemyAttack once per animation. bikerHit counts hits, and at bikerHealth it swaps the bike
 * for thrown ragdolls. FixedUpdate and Update both run the car checks, so either can zero the
 * speeds.
 */
using UnityEngine;
using System.Collections;

public class bikeMovement : MonoBehaviour {
		/// <summary>
		/// Units per second along world +x, added every Update. The car checks overwrite it with 0
		/// for a car ahead and 10 for a car beside, and chasing resets it each frame.
		/// </summary>
		public float moveSpeed = 3;
		public float rotationSpeed = 1;
		public Transform target;
		public float attackRange = 3;
		/// <summary>
		/// Chasing starts below chaseRange and stops only above giveUpRange. With 10 and 20, a bike
		/// at distance 15 keeps whatever state it already has.
		/// </summary>
		public float chaseRange = 10;
		public float giveUpRange = 20;
		public float attackRepeatTime = 1;
		//child transaform
		public GameObject ragdolPlayer;
		public GameObject ragdolBike;
		public bool chasing;
		float attackTime;
		public Transform myTransform;
		float dist;
		/// <summary>
		/// The side rays use this length, and the forward rays and the chase-time side car checks
		/// use three times it.
		/// </summary>
		public float rayCastLenght;
		GameObject childObject;
		RaycastHit hit;
		public Vector3 ragdolSpeed;
		GameObject bikeInst; 
		GameObject ragInst; 
		public float parallelSpeed=29;
		/// <summary>
		/// Starts at 0, so with health 1 the first hit makes the biker fall.
		/// </summary>
		public int bikerHitCount=0;
		int bikerHealth=1;
		/// <summary>
		/// Limits each attack to one enemyAttack message; playDefaultAnim sets it back after the
		/// attack clip ends.
		/// </summary>
		bool hitOnce=true;

		void Awake ()
		{
			myTransform = transform;
			
		}
		
		void Start ()
		{
			target = GameObject.FindWithTag("Player").transform;	//Setup target as the player
			childObject=transform.Find("CBR_Animated").gameObject;
			attackTime = Time.time;
		}
		IEnumerator playDefaultAnim (float time)	{
			yield return new WaitForSeconds(time);
			hitOnce=true;
			// Queued rather than crossfaded, so DriveLoop starts after the attack clip instead of
			// cutting it off.
			childObject.animation.CrossFadeQueued("DriveLoop");
		}
		
		IEnumerator increaseBikeSpeed(){
			yield return new WaitForSeconds(0.06f);
			moveSpeed+=6.2f;
		}
		void FixedUpdate(){

			// Ray straight ahead along +x at three lengths; a car there stops the bike completely.
			if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.right, out hit, rayCastLenght * 3) ){
				if(hit.collider.gameObject.tag=="car"){
					moveSpeed=0;
					parallelSpeed=0;
					Debug.Log("collide with car from front in fixed update: "+moveSpeed);
				}
					
			}
				
			// Side rays along +z and -z at one length; a car beside drops the speed to 10 rather
			// than 0.
			if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.forward, out hit, rayCastLenght )){
				if(hit.collider.gameObject.tag=="car"){
					moveSpeed=10;
					parallelSpeed=0;
					Debug.Log("collide with car from left in fixed update: "+moveSpeed);
				}
			}
			
			if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.back, out hit, rayCastLenght )){
				if(hit.collider.gameObject.tag=="car"){
					moveSpeed=10;
					parallelSpeed=0;
						Debug.Log("collide with car from right in fixed update: "+moveSpeed);
				}
			}
		}

		void Update ()
		{     
			if(target){
				dist = (target.position - myTransform.position).magnitude; 
			}
			// Runs in both states, so the bike always advances along +x at the current moveSpeed.
			transform.position += Vector3.right * Time.deltaTime * moveSpeed;
			
			if( chasing == true)
			{           
				// Each chasing frame resets the speed and starts another +6.2 boost due 0.06
				// seconds later. Boosts that land before the next reset carry into the +x step at
				// the top of the next Update.
				moveSpeed=parallelSpeed;
				StartCoroutine(increaseBikeSpeed());
				 if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.back, out hit, rayCastLenght * 3) ){
					if(hit.collider.gameObject.tag=="car"){
						moveSpeed=10;
						parallelSpeed=0;
						Debug.Log("collide with car from right in update: "+moveSpeed);
					}
				}
				
				//hit player from back
				if( Physics.Raycast( myTransform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.back, out hit, rayCastLenght )){
						// The attack clip crossfades on every frame the player stays in the ray;
						// only hitOnce limits the message and the kick sound.
						if(hit.collider.gameObject.tag=="Player"){
							childObject.animation.CrossFade("attack2");
							if(hitOnce){
								target.SendMessage("enemyAttack");
								hitOnce=false;
								// Returns to DriveLoop after the attack clip's length; only the attack
								// that sent enemyAttack starts it.
								StartCoroutine( playDefaultAnim(childObject.animation["attack2"].length));
							}
						}
					}
				
				 if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.forward, out hit, rayCastLenght * 3) ){
					if(hit.collider.gameObject.tag=="car"){
						moveSpeed=10;
						parallelSpeed=0;
						Debug.Log("collide with car from left in update: "+moveSpeed);
					}
					
				}

				//hit player from left
				if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.forward, out hit, rayCastLenght )){
						if(hit.collider.gameObject.tag=="Player"){
						
							childObject.animation.CrossFade("attack1");
							if(hitOnce){
								target.SendMessage("enemyAttack");
								hitOnce=false;
								StartCoroutine( playDefaultAnim(childObject.animation["attack1"].length));
							}
							
						}
					}
	
				if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.right, out hit, rayCastLenght * 3) ){
						if(hit.collider.gameObject.tag=="car"){
							moveSpeed=0;
							parallelSpeed=0;
							Debug.Log("collide with car from front in update: "+moveSpeed);
						}
						if(hit.collider.gameObject.tag=="Player"){
						}
					}

			
				// A second step along the bike's own forward. bikeSpawner sets the yaw to 90, so
				// forward is +x and chasing bikes move twice per frame.
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
				
				if(dist > giveUpRange) chasing = false;
				if(dist < attackRange && Time.time > attackTime )
				{
				}
			}
			else{
				if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.right, out hit, rayCastLenght * 3) ){
						if(hit.collider.gameObject.tag=="car"){
							moveSpeed=0;
							parallelSpeed=0;
							Debug.Log("collide with car from front in update else: "+moveSpeed);
						}
					}
				
					if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.forward, out hit, rayCastLenght * 3) ){
						if(hit.collider.gameObject.tag=="car"){
							moveSpeed=10;
							parallelSpeed=0;
							Debug.Log("collide with car from left in update else: "+moveSpeed);
						}
						
					}
	
					if( Physics.Raycast( transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.back, out hit, rayCastLenght * 3) ){
						if(hit.collider.gameObject.tag=="car"){
							moveSpeed=10;
							parallelSpeed=0;
							Debug.Log("collide with car from right in update else: "+moveSpeed);
						}
					}
				
				
				if(dist < chaseRange) chasing = true;
			}
		}
		void bikerHit(){
				bikerHitCount++;
				// The check is equality, so dead starts only once, on the hit that reaches
				// bikerHealth; later hits just raise the count.
				if(bikerHitCount==bikerHealth){
					StartCoroutine(dead());
				}
		}
		/// <summary>
		/// AddForce acts at the next physics step, so each push lands on top of the ragdolSpeed
		/// velocity set just after it.
		/// </summary>
		IEnumerator dead(){
			yield return new WaitForSeconds(0.67f);	
			bikeInst=Instantiate(ragdolBike, new Vector3(transform.position.x, transform.position.y+1, transform.position.z), transform.rotation)as GameObject;
			ragInst=Instantiate(ragdolPlayer, new Vector3(transform.position.x+1.9f, transform.position.y+1.5f, transform.position.z), transform.rotation)as GameObject;
			ragInst.transform.eulerAngles=new Vector3(0,174,0);
			bikeInst.rigidbody.AddForce(Vector3.one*2000);
			ragInst.rigidbody.AddForce(Vector3.right*20000);
			bikeInst.rigidbody.velocity=ragdolSpeed;
			ragInst.rigidbody.velocity=ragdolSpeed;
			Destroy(gameObject);
		}
		
	/// <summary>
	/// Draws the side rays at one length and the front ray at three, from the same origin the
	/// raycasts use.
	/// </summary>
	void OnDrawGizmosSelected() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawRay(transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.forward * rayCastLenght);	
		Gizmos.color = Color.green;
		Gizmos.DrawRay(transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.back * rayCastLenght);	
		Gizmos.color = Color.cyan;
		Gizmos.DrawRay(transform.position + Vector3.up * 1.3f + Vector3.right * 0.4f, Vector3.right * rayCastLenght * 3);	
		}		
}
