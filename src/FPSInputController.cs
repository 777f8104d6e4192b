/*
 * Drives the CharacterMotor on the same object, found in Start, so Start must run before the first
 * Update; toggleAutoWalk flips walking along this object's forward.
 */
using UnityEngine;

[System.Serializable]
public class FPSInputController : MonoBehaviour
{
	public bool autoWalk;
	private CharacterMotor motor;
	
	public virtual void Start()
	
	    {
	        motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	    }
	
	public virtual void Update()
	
	    {
	        // While auto-walk is on, walks where this object faces.
	        motor.inputMoveDirection = autoWalk ? transform.forward : Vector3.zero;
	    }
	
	public virtual void toggleAutoWalk()
	
	    {
	        autoWalk = !autoWalk;
	    }
}
