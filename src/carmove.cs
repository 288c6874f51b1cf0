using UnityEngine;

public class carmove : MonoBehaviour
{
    private GameObject[] carmoveD;
    private GameObject[] carmoveU;
    private int indexI;
    private int indexJ;
    // Start is called before the first frame update
    void Start()
    {
        carmoveD = GameObject.FindGameObjectsWithTag("car_down");
        carmoveU = GameObject.FindGameObjectsWithTag("car_up");
        Debug.Log(carmoveD.Length);
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame schedules one more call half a second later, so after the first half-second
        // the cars step about once per frame.
        Invoke("carMoveFunc",0.5f);
    }

    void carMoveFunc() {
        for (int i = 0; i < carmoveD.Length; i++)
        {
            carmoveD[i].transform.Translate(0.3f, 0, 0);
            Debug.Log("z position " +  carmoveD[i].transform.position.z);
            // The step moves along each car's local x axis, but the reset test reads world z.
            if (carmoveD[i].transform.position.z < -580) {
                Vector3 zMove = new Vector3(1500, 0, 0);
                carmoveD[i].transform.Translate(-1000 , 0, 0);

            }
        }
        for (int j = 0; j < carmoveU.Length; j++)
        {
            carmoveU[j].transform.Translate(0.3f, 0, 0);
        }
    }
}
