using UnityEngine;

/// <summary>
/// Moves debris or a crashing enemy, either by Rigidbody velocity or by Translate when moviTransZ
/// is set.
/// </summary>
public class movithang : MonoBehaviour {

    public float movieSpeed;
    public float RadomXoay;
    public float ZXoayRigi, moviTransZ, ZXoayTrans;
    public Vector3 xoayVetor;
    float speed2x;
    void Start() {
        int radom = Random.Range(0, 6);
        // Range(0,6) yields 0..5, so spin is reversed in 4 of 6 cases.
        if (radom <= 3)
        {
            ZXoayRigi = -ZXoayRigi;
            ZXoayTrans = -ZXoayTrans;
        }
        moviGlobal(movieSpeed, RadomXoay);
    }
    public void moviGlobal(float movi, float RadXoay)
    {
        // Physics motion is used only when moviTransZ is 0; otherwise Update moves it.
        if (moviTransZ == 0)
        {
            GetComponent<Rigidbody>().velocity = transform.forward * (movi);
            // The RadXoay argument chooses random or fixed z spin.
            if (RadXoay != 0){ GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * RadXoay; }//Trường hợp gán null hoặc ko gán rando           
            else { GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 2f) * ZXoayRigi; } //Có khả năng địch rina cho player           
        }
    }
    

    void Update()
    {
        if (Time.timeScale == 0) { return; }

        autospeed2x();

        if (moviTransZ != 0)
        {
            // Negative sign: positive moviTransZ moves backward, 1.4 times faster with the speed
            // power-up.
            transform.Translate(0, 0, -moviTransZ * Time.deltaTime* speed2x);//Trường hợp gán sẽ dùng hàm transLate
            transform.Rotate(xoayVetor.x, xoayVetor.y, ZXoayTrans);
        }

    }
    void autospeed2x()
    {
        if (cubeMove.InscubeMove.itemSpeed == 2)
        {
            speed2x = 1.4f;
        }
        else { speed2x = 1.0f; }
    }
}
