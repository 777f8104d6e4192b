/*
 * Shows a running frame rate in a GUIText. Update adds up per-frame rates and, every
 * updateInterval seconds, writes their average with two decimals and then resets the counters.
 * Start turns the script off when no GUIText is attached, and otherwise lifts the text by half the
 * screen height.
 */
using UnityEngine;


	
	[System.Serializable]
	public class FramesPerSecond : MonoBehaviour
	{
		public float updateInterval;
		private float accum;
		private int frames;
		private float timeleft;
		
		public FramesPerSecond()
		
		    {
		        updateInterval = 0.5f;
		    }
		
		public virtual void Start()
		
		    {
		        if( !guiText )
		            {
		                print("FramesPerSecond needs a GUIText component!");
		                enabled = false;
		            }
		        else
		            {
		                timeleft = updateInterval;
		                Vector2 offset = guiText.pixelOffset;
		                offset.y = Screen.height/2;
		                guiText.pixelOffset = offset;
		            }
		    }
		
		public virtual void Update()
		
		    {
		        timeleft -= Time.deltaTime;
		        // Adds this frame's rate scaled by time scale; e.g. a 0.02 s frame at scale 1 adds
		        // 50.
		        accum += Time.timeScale / Time.deltaTime;
		        frames++;
		        if( !(timeleft > 0) )
		            {
		                guiText.text = (accum / frames).ToString("f2");
		                timeleft = updateInterval;
		                accum = 0;
		                frames = 0;
		            }
		    }
		
		public virtual void Main()
		
		    {
		    }
	}
