using UnityEngine;

/// <summary>
/// Button sounds on the CtrScore object: startClip for the options button, clipSys2 for a boost
/// bought.
/// </summary>
public class ManagerOption : MonoBehaviour
{
    public AudioClip startClip, clipSys2;
}
