/*
 * Animates this object's material by cycling through frames at framesPerSecond. It draws a
 * 10-pixel vertical line down the screen centre, and any touch starts a fade to level through
 * AutoFade.
 */
using UnityEngine;
using System.Runtime;


	
	[System.Serializable]
	public class StartScreen : MonoBehaviour
	{
		public Texture[] frames;
		public int framesPerSecond;
		public string level;
		public Texture LineTexture;
		
		public StartScreen()
		
		    {
		        framesPerSecond = 1;
		    }
		
		public virtual void Start()
		
		    {
		    }
		
		public virtual void Update()
		
		    {
		        // E.g. at 2.6 s with 1 fps and 4 frames, 2.6 % 4 gives 2.6 and the index is 2.
		        int index = (int)((Time.time * framesPerSecond) % frames.Length);
		        renderer.material.mainTexture = frames[index];
		        if( Input.touchCount > 0 )
		            {
		                AutoFade.LoadLevel(level,3,1,Color.black);
		            }
		    }
		
		public virtual void OnGUI()
		
		    {
		        GUI.DrawTexture(new Rect(Screen.width/2-5,0,10,Screen.height),LineTexture);
		    }
		
		public virtual void Main()
		
		    {
		    }
	}
