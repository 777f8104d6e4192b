/*
 * Each frame copies camera_'s yaw onto this object while keeping its own pitch and roll, so it
 * turns with the camera.
 */
using UnityEngine;
[System.Serializable]
public class ControllerRotation : MonoBehaviour
{
	private CharacterMotor motor;
	public GameObject camera_;
	
	public virtual void Start()
	
	    {
		
	    }
	
	public virtual void Update()
	
	    {
	        transform.rotation = Quaternion.Euler(transform.eulerAngles.x,camera_.transform.eulerAngles.y,transform.eulerAngles.z);
		
	    }
	
	public virtual void Main()
	
	    {
	    }
}
