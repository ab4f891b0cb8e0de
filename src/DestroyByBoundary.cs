using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{

	/// <summary>
	/// Anything leaving the boundary is destroyed, except objects with the two tags below.
	/// </summary>
	void OnTriggerExit(Collider other) 
	{
         //bo qua ko cho cu dich
		if(other.tag =="BossDich" ||other.tag == "1phico2ong3")
        {
            return;
        }
		Destroy(other.gameObject);
        
	}
}
