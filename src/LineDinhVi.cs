using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LineDinhVi : MonoBehaviour
{
	public static LineDinhVi InsLineDinhV { get; set; }

	private void Awake()
	{
		LineDinhVi.InsLineDinhV = this;
	}

	private void Start()
	{
		this.lr = base.GetComponent<LineRenderer>();
	}

	private void Update()
	{
		if (Physics.Raycast(base.transform.position, base.transform.forward, out this.hit))
		{
			if (this.hit.collider.name == "Boundary" || this.hit.collider.tag == "ham" || this.hit.collider.tag == "ItemProtect" || this.hit.collider.tag == "Item_Box")
			{
				// Ignored colliders keep last frame's beam length and skip the countdown below, so
				// the delay pauses while one is hit.
				return;
			}
			if (this.hit.collider)
			{
				if (this.hit.distance <= this.khoangCach)
				{
					this.lr.SetPosition(1, new Vector3(0f, 0f, this.hit.distance));
					if (this.hit.collider.tag == "phico2ong3")
					{
						// While already shortened (2) only the countdown restarts, so the saved range stays.
						if (this.truongHop != 2) this.truongHop = 1;
						this.coutTime = 0f;
					}
				}
				else
				{
					this.lr.SetPosition(1, new Vector3(0f, 0f, this.khoangCach));
				}
			}
			else
			{
				this.lr.SetPosition(1, new Vector3(0f, 0f, this.khoangCach));
			}
		}
		else
		{
			this.lr.SetPosition(1, new Vector3(0f, 0f, this.khoangCach));
		}
		if (this.truongHop == 1)
		{
			// Save the normal range so NotWait can restore it.
			this.luuDinhVi = this.khoangCach;
			this.khoangCach = 5f;
			this.LineCenter.SetActive(true);
			this.truongHop = 2;
		}
		if (this.truongHop == 2)
		{
			this.WaitOff();
		}
	}

	private void WaitOff()
	{
		// Once the delay is reached, the timer stops growing and NotWait leaves state 2.
		if (this.coutTime <= this.delayOffLine)
		{
			this.coutTime += Time.deltaTime;
			if (this.coutTime >= this.delayOffLine)
			{
				this.NotWait();
			}
		}
	}

	public void NotWait()
	{
		this.khoangCach = this.luuDinhVi;
		this.LineCenter.SetActive(false);
		this.truongHop = 3;
	}

	private LineRenderer lr;

	public GameObject LineCenter;

	private float coutTime;

	private float luuDinhVi;

	private RaycastHit hit;

	public float khoangCach = 10f;

	/// <summary>
	/// 3 idle, 1 just triggered, 2 counting down.
	/// </summary>
	private int truongHop = 3;

	public float delayOffLine = 1f;
}
