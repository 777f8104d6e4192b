/*
 * Cycles two environment objects through their four on/off combinations on touch. Start switches
 * both off, and each new first touch, while started is true, advances ChangeGraphics one step and
 * records a status message. ChangeGraphics raises showText at each step, and Update lowers it once
 * more than timeToWait seconds have passed.
 */
using System.Runtime;
using UnityEngine;

	[System.Serializable]
	public class ToggleGraphics : MonoBehaviour
	{
		public GameObject Environment_Effects;
		public GameObject Environment_Lights;
		public bool effects;
		public bool lights;
		public string text;
		public bool showText;
		/// <summary>
		/// Time of the last ChangeGraphics call, which currentTime and timeToWait compare against
		/// to time out the status message.
		/// </summary>
		public float executedTime;
		public float currentTime;
		public float timeToWait;
		public bool wait;
		public bool started;
		public Texture startTexture;
        public GameObject dive_camera;
        public Texture LineTexture;
		
		public ToggleGraphics()
		
		    {
		        effects = true;
		        lights = true;
		        timeToWait = 2.0f;
		    }
		
		public virtual void Start()
		
		    {
		        // Makes touches also raise mouse events.
		        Input.simulateMouseWithTouches = true;
		        Environment_Effects.SetActive(false);
		        effects = false;
		        Environment_Lights.SetActive(false);
		        lights = false;
		    }
		
		public virtual void Update()
		
		    {
		        currentTime = Time.time;
		        if( (currentTime - executedTime) > (timeToWait) )
		            {
		                showText = false;
		            }
		        if( Input.touchCount > 0 )
		            {
		                // Only a touch's first frame counts, so holding a finger steps the cycle
		                // once.
		                if( Input.GetTouch(0).phase == TouchPhase.Began )
		                    {
		                        if( started == true )
		                            {
		                                ChangeGraphics();
		                            }
		                    }
		            }
		    }
		
		public virtual void ChangeGraphics()
		
		    {
				
				// Stamps the time that Update uses to hide the message after timeToWait seconds.
				executedTime = Time.time;
				Debug.Log("rein");
		        // The else-chain runs one branch per call, giving the cycle both on, lights only,
		        // neither, effects only, then both on again.
		        if( (effects == true) && (lights == true) )
		            {
		                Environment_Effects.SetActive(false);
		                effects = false;
		                text = "Environment Effects: off \n Environment Lights: on";
		                showText = true;
		                wait = true;
		            }
		        else
		        {
		            if( (effects == false) && (lights == true) )
		            {
		                Environment_Lights.SetActive(false);
		                lights = false;
		                text = "Environment Effects: off \n Environment Lights: off";
		                showText = true;
						wait = true;
		            }
		        else
		            {
						
		        if( (effects == false) && (lights == false) )
		            {
		                Environment_Effects.SetActive(true);
		                effects = true;
		                text = "Environment Effects: on \n Environment Lights: off";
		                showText = true;
						wait = true;
		            }
		        else
		            {
						
		        if( (effects == true) && (lights == false) )
		            {
		                Environment_Lights.SetActive(true);
		                lights = true;
		                wait = true;
		                text = "Environment Effects: on \n Environment Lights: on";
		                showText = true;
		            }
		        else
		        {
		            wait = false;
		        }
		        }
		        }
		        }
		    }
		
		public virtual void Main()
		
		    {
		    }
	}
