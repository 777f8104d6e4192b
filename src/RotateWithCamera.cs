/*
 * Each frame sets this object level and turned 180 degrees from camera_'s yaw, which is first
 * truncated to whole degrees.
 */
using UnityEngine;


	
	[System.Serializable]
	public class RotateWithCamera : MonoBehaviour
	{
		public GameObject camera_;
		public int yRot;
		
		public virtual void Start()
		
		    {
		    }
		
		public virtual void Update()
		
		    {
		        yRot = (int)camera_.transform.eulerAngles.y;
		        transform.eulerAngles = new Vector3(0,yRot+180,0);
		    }
		
		public virtual void Main()
		
		    {
		    }
	}
