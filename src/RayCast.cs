/*
 * Each physics step casts a ray rayDistance units along this object's forward axis. When the ray
 * hits autoWalk, toggleAutoWalk flips walking, calls toggleAutoWalk on the FPSInputController of
 * the object named "First Person Controller", and swaps autoWalk's texture. toggleing works as a
 * cooldown: each toggle sets it, and FixedUpdate clears it once more than timeToWait seconds have
 * passed, so a steady gaze toggles once per window rather than on every step.
 */
using UnityEngine;

[System.Serializable]
public class RayCast : MonoBehaviour
{
	
	public GameObject autoWalk;
	
	public int rayDistance;
	
	public bool toggleing;
	
	public float executedTime;
	
	public float currentTime;
	
	public float timeToWait;
	
	public Texture TextureWalking;
	
	public Texture TextureNotWalking;
	
	public bool walking;
	
	public RayCast()
	
	    {
	        rayDistance = 2;
	        timeToWait = 2.0f;
	    }
	
	public virtual void Start()
	
	    {
	    }
	
	public virtual void Update()
	
	    {
	    }
	
	public virtual void FixedUpdate()
	
	    {
	        currentTime = Time.time;
	        if( (currentTime - executedTime) > (timeToWait) )
	            {
	                toggleing = false;
	            }
	        Ray ray = new Ray(transform.position,transform.forward);
	        RaycastHit hit = new RaycastHit();
	        if( Physics.Raycast(ray,out hit,rayDistance) )
	            {
	                if( hit.collider.gameObject == autoWalk )
	                    {
	                        toggleAutoWalk();
	                    }
	            }
	    }
	
	public virtual void toggleAutoWalk()
	
	    {
	        // E.g. toggled at 10 s with timeToWait 2: further hits are ignored until a step after
	        // 12 s clears the flag.
	        if( toggleing == false )
	            {
	                executedTime = Time.time;
	                toggleing = true;
	                walking = !walking;
	                FPSInputController fps_controller = (FPSInputController)(GameObject.Find("First Person Controller").GetComponent(typeof(FPSInputController)));
	                fps_controller.toggleAutoWalk();
	                if( walking == true )
	                    {
	                        autoWalk.renderer.material.mainTexture = TextureWalking;
	                    }
	                else
	                    {
	                        autoWalk.renderer.material.mainTexture = TextureNotWalking;
	                    }
	                Debug.Log("toggle");
	            }
	    }
	
	public virtual void Main()
	
	    {
	    }
}
