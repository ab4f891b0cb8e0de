using UnityEngine;
using System.Collections;

public class A_test : MonoBehaviour
{
    int so = 1;
    // Use this for initialization
     void Start()
    {

        
    }
    
    // Update is called once per frame
    void Update()
    {
        so++;
        // so reaches 10 on the ninth frame and keeps rising, so the coroutine starts only once.
        if(so == 10)
        {
            StartCoroutine(deplay());
        }
    }

    IEnumerator deplay()
    {
        //đợi 3s 
        yield return new WaitForSeconds(3);
        Debug.Log("so + 1" +so);
    }
}
