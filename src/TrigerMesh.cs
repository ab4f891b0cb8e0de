/*
 * Publishes the most recently awakened instance through the static InsTrigerMesh.
 */
using UnityEngine;

public class TrigerMesh : MonoBehaviour
{
    public static TrigerMesh InsTrigerMesh { get; set; }
    private void Awake()
    {
        InsTrigerMesh = this;
    }

    ememy layEmemy;
    GameObject ememyIsbos;

    void Start () {
		
	}
}
