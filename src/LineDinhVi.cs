/*
 * Draws a forward line whose length follows a raycast, capped at khoangCach. A hit on a
 * "phico2ong3" object within range shrinks the cap to 5 and shows LineCenter until delayOffLine
 * seconds pass. NotWait then restores the saved range. truongHop drives this: 1 starts shrinking,
 * 2 counts down, 3 is idle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LineDinhVi : MonoBehaviour
{
	public static LineDinhVi InsLineDinhV { get; set; }

	private void Awake()
	{
		InsLineDinhV = this;
	}

	private void Start()
	{
		lr = GetComponent<LineRenderer>();
	}

	private void Update()
	{
		if (Physics.Raycast(transform.position, transform.forward, out hit))
		{
			if (hit.collider.name == "Boundary" || hit.collider.tag == "ham" || hit.collider.tag == "ItemProtect" || hit.collider.tag == "Item_Box")
			{
				// Returning here also skips the countdown, so it pauses while these objects are
				// hit.
				return;
			}
			if (hit.collider)
			{
				if (hit.distance <= khoangCach)
				{
					lr.SetPosition(1, new Vector3(0f, 0f, hit.distance));
					if (hit.collider.tag == "phico2ong3")
					{
						// While already shortened (2) only the countdown restarts, so the saved range stays.
						if (truongHop != 2) truongHop = 1;
						coutTime = 0f;
					}
				}
				else
				{
					lr.SetPosition(1, new Vector3(0f, 0f, khoangCach));
				}
			}
			else
			{
				lr.SetPosition(1, new Vector3(0f, 0f, khoangCach));
			}
		}
		else
		{
			lr.SetPosition(1, new Vector3(0f, 0f, khoangCach));
		}
		if (truongHop == 1)
		{
			// For example, a range of 10 is saved, becomes 5, and returns to 10 in NotWait.
			luuDinhVi = khoangCach;
			khoangCach = 5f;
			LineCenter.SetActive(true);
			truongHop = 2;
		}
		if (truongHop == 2)
		{
			WaitOff();
		}
	}

	private void WaitOff()
	{
		// The countdown stops once it passes the delay, so NotWait runs once per shrink.
		if (coutTime <= delayOffLine)
		{
			coutTime += Time.deltaTime;
			if (coutTime >= delayOffLine)
			{
				NotWait();
			}
		}
	}

	public void NotWait()
	{
		khoangCach = luuDinhVi;
		LineCenter.SetActive(false);
		truongHop = 3;
	}

	private LineRenderer lr;

	public GameObject LineCenter;

	private float coutTime;

	private float luuDinhVi;

	private RaycastHit hit;

	public float khoangCach = 10f;

	private int truongHop = 3;

	public float delayOffLine = 1f;
}
