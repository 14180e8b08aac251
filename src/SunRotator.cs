/*
 * Spins this object about z. In dynamic mode it rotates only on frames when the parent's x has
 * changed, one way when the parent moves right and the opposite way when it moves left. Otherwise
 * it spins steadily at rotationSpeed.
 */
using UnityEngine;

public class SunRotator : MonoBehaviour
{
	public GameObject parent;
	public float rotationSpeed;
	public float prevPos;
	public float rotationDirection;
	public bool isDynamic = true;
	
	void  Update ()
	{
	    if (isDynamic)
	    {
        	if (prevPos != parent.transform.position.x)
    		{
    		    if (prevPos < parent.transform.position.x)
    		    {
    		        rotationDirection = rotationSpeed;
    		    }
    		    else
    		    {
    		        rotationDirection = -rotationSpeed;
    		    }
            transform.Rotate(Vector3.forward * Time.deltaTime * rotationDirection);
			// prevPos is updated so the next frame compares against this position, and
			// rotationDirection is cleared until the parent moves again.
			prevPos = parent.transform.position.x;
			rotationDirection = 0;
    		}
	    }
		if (!isDynamic)
		{
		    transform.Rotate(Vector3.forward * Time.deltaTime * rotationSpeed);
		}
	}
}
