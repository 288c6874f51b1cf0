/*
 * Moves the cars tagged car_down and car_up along their local x axis by 0.3 units per call of
 * carMoveFunc. A car_down car whose world z passes below -580 is moved 1000 units back along local
 * x. The cars are looked up once in Start, so objects tagged later are not moved.
 */
using UnityEngine;

public class carmove : MonoBehaviour
{
    private GameObject[] carsDown;
    private GameObject[] carsUp;
    private int indexI;
    private int indexJ;
    // Start is called before the first frame update
    void Start()
    {
        carsDown = GameObject.FindGameObjectsWithTag("car_down");
        carsUp = GameObject.FindGameObjectsWithTag("car_up");
        Debug.Log(carsDown.Length);
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame queues one more call half a second ahead, so from then on carMoveFunc runs
        // about once per frame.
        Invoke("carMoveFunc",0.5f);
    }

    void carMoveFunc() {
        for (int i = 0; i < carsDown.Length; i++)
        {
            carsDown[i].transform.Translate(0.3f, 0, 0);
            Debug.Log("z position " +  carsDown[i].transform.position.z);
            // For example, a car at z -581 is moved 1000 units back along its local x.
            if (carsDown[i].transform.position.z < -580) {
                carsDown[i].transform.Translate(-1000 , 0, 0);

            }
        }
        for (int j = 0; j < carsUp.Length; j++)
        {
            carsUp[j].transform.Translate(0.3f, 0, 0);
        }
    }
}
