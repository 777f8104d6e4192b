/*
 * Each physics step moves its object along inputMoveDirection at walkSpeed, 1.5 units per second
 * unless set.
 */
using UnityEngine;

[System.Serializable]
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection;
	public float walkSpeed;
	
	public CharacterMotor()
	
	    {
	        walkSpeed = 1.5f;
	    }
	
	public virtual void FixedUpdate()
	
	    {
	        transform.position = transform.position + inputMoveDirection * walkSpeed * Time.deltaTime;
	    }
}
