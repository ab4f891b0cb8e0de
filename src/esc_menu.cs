using UnityEngine;

public class esc_menu : MonoBehaviour
{
	///It's menuUI
	///It opens in the ESC key.
	[Tooltip("It's menuUI\nIt opens in the ESC key.\n")]
	public GameObject menu;

	private bool active;

	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		
			// active starts false, so the first press shows the menu even if it is already
			// visible.
			active = !active;
			menu.SetActive(active);	

		}
	}
}
