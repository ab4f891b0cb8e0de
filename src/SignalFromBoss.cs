using UnityEngine;

// file nay dung de xem tin hieu tu con boss
public class SignalFromBoss : MonoBehaviour
{
    /// <summary>
    /// Holds the signal value read from the boss. It is set from outside this script.
    /// </summary>
    public int signalFBoss;

    void Start()
    {
      
    }
}
