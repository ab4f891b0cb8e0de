using UnityEngine;

public class chuyenMap : MonoBehaviour
{
    public int mapFordiem = 5;
    private int only = 1;
    // Update is called once per frame
    void Update()
    {
        // Sets the map on the first frame only.
        if (only == 1)
        {
            only = 0;

            TileManager_tha.InsTile_tha.doiMap = mapFordiem;
        }
        
    }
}
