/*
 * Places numberOfObjects instances at world positions around a circle of radius in the XZ plane.
 * The prefab is picked from the Resources paths XepHinh/a, b and C in turn by i % LoaiVatLieu.
 */
using UnityEngine;

public class elice : MonoBehaviour
{
    public int numberOfObjects = 30;
    public int radius = 1;
    public int LoaiVatLieu;

    void Start()
    {
        for (int i = 0; i < numberOfObjects; i++)
        {
            // Example: 30 objects are 12 degrees apart, and i = 0 lands at (0, 0, radius).
            float angle = i * Mathf.PI * 2 / numberOfObjects;
            Vector3 pos = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * radius;

            // LoaiVatLieu must be positive; remainders above 2 match no case and spawn nothing.
            switch (i % LoaiVatLieu)
            {
                case 0:
                    GameObject[] blue = Resources.LoadAll<GameObject>("XepHinh/a");
                    Object.Instantiate(blue[0], pos, Quaternion.identity);
                    break;

                case 1:
                    GameObject[] yellow = Resources.LoadAll<GameObject>("XepHinh/b");
                    Object.Instantiate(yellow[0], pos, Quaternion.identity);
                    break;

                case 2:
                    GameObject[] red = Resources.LoadAll<GameObject>("XepHinh/C");
                    Object.Instantiate(red[0], pos, Quaternion.identity);
                    break;

            }
        }
    }

    void Update()
    {

    }
}
