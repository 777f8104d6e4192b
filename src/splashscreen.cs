/*
 * Runs a splash sequence as a coroutine. It hides guiObject, waits 0.5 s, fades it in over
 * fadeTime, holds 0.25 s, fades it out, waits 0.25 s more, and then loads nextscene.
 * FadeGUITexture changes the alpha once per frame until its progress reaches 1.
 */
using UnityEngine;
using System.Collections;
using System.Runtime;


	
	[System.Serializable]
	public class splashscreen : MonoBehaviour
	{
		public GUITexture guiObject;
		public float fadeTime;
		public string nextscene;

		
		public splashscreen()
		
		    {
		        fadeTime = 1.0f;
		        nextscene = "demoscene";
		    }
		
		public virtual IEnumerator Start()
		
		    {
                
		        Color color = guiObject.color;
		        color.a = 0;
		        guiObject.color = color;
		        yield return new WaitForSeconds(0.5f);
		        yield return StartCoroutine_Auto(FadeGUITexture(guiObject,fadeTime,Fade.In));
		        yield return new WaitForSeconds(0.25f);
		        yield return StartCoroutine_Auto(FadeGUITexture(guiObject,fadeTime,Fade.Out));
		        yield return new WaitForSeconds(0.25f);
		        Application.LoadLevel(nextscene);
		    }
		
		public virtual IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType)
		
		    {
		        float start = fadeType!=Fade.In?1.0f:0;
		        float end = fadeType!=Fade.In?0:1.0f;
		        float i = 0;
		        float step = 1.0f / timer;
		        while (i < 1.0f)
		        {
		            i += step * Time.deltaTime;
		            Color color = guiObject.color;
		            // Alpha tops out at 0.5, not 1. E.g. fading in with timer 1 at 60 fps, i rises
		            // by about 0.0167 a frame and the loop ends after about 60 frames.
		            color.a = Mathf.Lerp(start,end,i) * 0.5f;
		            guiObject.color = color;
		            yield return null;
		        }
		    }
		
		public virtual void Main()
		
		    {
		    }
	}

	public enum Fade
	{
		In,
		Out
	}
