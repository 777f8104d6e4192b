/*
 * Toggles grass with the G key. Start picks a terrain detail density from the quality level and
 * begins with terrain details and CustomGrass hidden. Each G press then flips both together,
 * between hidden (density 0) and shown at that density.
 */
using System.Runtime;
using UnityEngine;
using Boo.Lang.Runtime;

	
	[System.Serializable]
	public class KeyboardInput : MonoBehaviour
	{
		public GameObject CustomGrass;
		private bool Grass;
		private float DensityLevel;
		
		public KeyboardInput()
		
		    {
		        DensityLevel =1.0f;
		    }
		
		public virtual void Start()
		
		    {
		        Grass=false;
		        // Levels 0 to 5 map to densities 0, 0.2, 0.4, 0.6, 1 and 1; any other level keeps
		        // the constructor's 1.0.
		        switch (QualitySettings.GetQualityLevel())
		{
		    case 0:
		        DensityLevel =0;
		        break;
		    case 1:
		        DensityLevel =0.2f;
		        break;
		    case 2:
		        DensityLevel =0.4f;
		        break;
		    case 3:
		        DensityLevel =0.6f;
		        break;
		    case 4:
		        DensityLevel =1.0f;
		   		break;
		    case 5:
		        DensityLevel =1.0f;
		    break;

}
		
		        Terrain.activeTerrain.detailObjectDensity =0;
		        CustomGrass.SetActive(false);
		    }
		
		public virtual void Update()
		
		    {
		        if(Input.GetKeyDown("g"))
				{
		            // Grass mirrors the shown state, so both branches must change it along with
		            // the terrain and CustomGrass.
		            if(Grass)
					
		            {
                        Grass = false;
		                Terrain.activeTerrain.detailObjectDensity =0;
		                CustomGrass.SetActive(false);
		            }
		            else
		            {
                        Grass = true;
		                Terrain.activeTerrain.detailObjectDensity =DensityLevel;
		                CustomGrass.SetActive(true);
		            }
					
				}
		    }
		
		public virtual void Main()
		
		    {
		    }
	}
