/*
 * aiBaoveBoss moves a follower toward a target found by name, plus the offset caukhiPos and a
 * moving offset posSinCos. kieuVong picks the motion: 0 bobs in y, 1 circles in x and y, 2 in z
 * and y, 3 in x and z. Each of these modes destroys the follower after 5 seconds of accumulated
 * time.
 */
using UnityEngine;

public class aiBaoveBoss : MonoBehaviour {

	public GameObject targetEme;
	public Vector3 caukhiPos;
	private Vector3 targetTemp;
	private Vector3 posSinCos;
	public float tocDoFollowZ;
	public float bienDoSinCos;
	public float speedSinCos;
	private float timeCout;
	public int kieuVong;

	// Use this for initialization
	void Start () 
	{
		targetEme = GameObject.Find("BoxBos/22robotCau_bos(Clone)");

		if (targetEme == null){
			
			targetEme = GameObject.Find("22robotCau_bos");
		}

	}
	
	// Update is called once per frame
	void Update () 
	{

		// With no target it moves toward its own position plus the offset, so it drifts steadily
		// along caukhiPos; timeCout does not advance, so it is never destroyed here.
		if(targetEme == null)
		{

			targetTemp=Vector3.Lerp(gameObject.transform.position,transform.position + caukhiPos +posSinCos, Time.deltaTime*tocDoFollowZ);
			transform.position = targetTemp;
			return;

		}

		if(kieuVong == 0)
		{
			
			if(timeCout < 5)
			{
				timeCout += Time.deltaTime;
				posSinCos.y = Mathf.Sin(timeCout*speedSinCos)* bienDoSinCos;

			}else
			{
				Destroy(gameObject);
			}
		}
		if(kieuVong == 1)
		{
			
			if(timeCout < 5)
			{
				timeCout += Time.deltaTime;
				posSinCos.x=Mathf.Cos(timeCout*speedSinCos)* bienDoSinCos;
				posSinCos.y = Mathf.Sin(timeCout*speedSinCos)* bienDoSinCos;
				
			}else
			{
				Destroy(gameObject);
			}
		}
		if(kieuVong == 2)
		{
			
			if(timeCout < 5)
			{
				timeCout += Time.deltaTime;
				posSinCos.z=Mathf.Cos(timeCout*speedSinCos)* bienDoSinCos;
				posSinCos.y = Mathf.Sin(timeCout*speedSinCos)* bienDoSinCos;
			}else
			{
				Destroy(gameObject);
			}
		}

		if(kieuVong == 3)
		{
			
			if(timeCout < 5)
			{
				timeCout += Time.deltaTime;
				posSinCos.x=Mathf.Cos(timeCout*speedSinCos)* bienDoSinCos;
				posSinCos.z = Mathf.Sin(timeCout*speedSinCos)* bienDoSinCos;
			}else
			{
				Destroy(gameObject);
			}
		}


			// Lerp by deltaTime times tocDoFollowZ closes a fraction of the gap each frame; 2 at
			// 60 fps closes about 3 percent. kieuVong values outside 0 to 3 follow with a fixed
			// offset and no time limit.
			targetTemp=Vector3.Lerp(gameObject.transform.position,targetEme.transform.position + caukhiPos +posSinCos, Time.deltaTime*tocDoFollowZ);
			transform.position = targetTemp;

	
	}

}
