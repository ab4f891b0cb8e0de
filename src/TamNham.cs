using UnityEngine;

/// <summary>
/// Keeps a UI marker over enemyGO on screen only while startGame is 1.
/// </summary>
public class TamNham : MonoBehaviour
{
    public GameObject healthBarGO;
    public GameObject enemyGO;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (CtrScore.startGame == 1)
        {
            healthBarGO.SetActive(true);
            // The screen point is used directly as the UI position, so this fits a screen-space
            // overlay canvas.
            Vector3 screenPosition = Camera.main.WorldToScreenPoint(enemyGO.transform.position);

            healthBarGO.transform.position = screenPosition;
        }
        else
            healthBarGO.SetActive(false);
    }
}
