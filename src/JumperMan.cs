/*
 * Drives a rigidbody from keyboard input, pushing it sideways with the horizontal axis and jumping
 * on Space only while ground is found below.
 */
using UnityEngine;

public class JumperMan : MonoBehaviour {
	
	float horizontalInput;
	bool isGrounded;
	
	void Awake(){
		gameObject.layer = 10;	
	}

	void Update(){
		
		horizontalInput = Input.GetAxis("Horizontal");
		// Sphere of radius 0.8 tested only against layer 0, so this object, moved to layer 10 in
		// Awake, never counts as its own ground.
		isGrounded = Physics.CheckSphere(transform.position, 0.8f, 1 << 0);
		
		if(Input.GetKeyDown(KeyCode.Space) && isGrounded){
			Debug.Log("Jump");
			Vector3 velo = GetComponent<Rigidbody>().velocity;
			velo.y = 10;
			GetComponent<Rigidbody>().velocity = velo;
		}
		
		GetComponent<Rigidbody>().AddForce(10 * horizontalInput * Vector3.right * Time.deltaTime, ForceMode.VelocityChange);
	}

}
