using UnityEngine;
using UnityEngine.UI;

public class exampleEnemyHealth : MonoBehaviour
{

	///When the health becomes 0, run the sendmessage
	///helathが0になると, SendMassageを実行

	[Tooltip("When the health becomes 0, run the sendmessage\nhelathが0になると, SendMassageを実行")]
	public GameObject messageTaret;
 
    public int health = 100;
    public string message = "CountUp";
   
	void Start(){
		if(messageTaret == null){
			messageTaret = GameObject.FindWithTag("GameController");
		}
	}

    /// <summary>
    /// Checked each frame, so the message goes out on the frame after health reaches 0.
    /// Deactivating stops Update, so it is sent once.
    /// </summary>
    void Update()
    {
        if (health <= 0 )
        {
			//Counts the number of destroyed areas by sending messages to the one set as the message destination.
            messageTaret.SendMessage(message,SendMessageOptions.RequireReceiver);
            gameObject.SetActive( false);
        }
    }

    private void Damage(){
        health--;
    }
}
