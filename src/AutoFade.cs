/*
 * Covers the screen with one color, fades it opaque, loads a level and fades it clear again, all
 * through a single AutoFade object kept across the load. LoadLevel creates that object and starts
 * Fade, which runs two FadeTo coroutines in turn around Application.LoadLevel and then destroys
 * the object; OnGUI draws the current alpha over the whole screen each frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AutoFade : MonoBehaviour
{
	private static AutoFade instance;
	private Color color;
	private float alpha;
	
	/// <summary>
	/// Fades the screen to color, loads level, then fades back in. While a fade runs, further calls
	/// do nothing.
	/// </summary>
	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	
	    {
	        if( instance )
	            {
	                return;
	            }
	        instance = new GameObject("AutoFade").AddComponent<AutoFade>();
	        DontDestroyOnLoad(instance.gameObject);
	        instance.color = color;
	        instance.StartCoroutine_Auto(instance.Fade(level,fadeOutTime,fadeInTime));
	    }
	
	private IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	
	    {
	        yield return StartCoroutine_Auto(FadeTo(1,fadeOutTime));
	        Application.LoadLevel(level);
	        yield return StartCoroutine_Auto(FadeTo(0,fadeInTime));
	        Destroy(gameObject);
	    }
	
	private IEnumerator FadeTo(float target, float timer)
	
	    {
	        float start = alpha;
	        // With timer 1 and 0.1 s frames, i grows by about 0.1 a frame, so the fade takes about
	        // ten frames before alpha snaps to target.
	        for (float i = 0; i < 1.0f; i += Time.deltaTime / timer)
	        {
	            alpha = Mathf.Lerp(start,target,i);
	            yield return null;
	        }
	        alpha = target;
	    }
	
	public virtual void OnGUI()
	
	    {
	        color.a = alpha;
	        GUI.color = color;
	        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Texture2D.whiteTexture);
	    }
}
