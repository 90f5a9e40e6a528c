/*
 * Every frame splits the local hour, folded into 0–11, and the minute into tens and ones digits,
 * and passes each to the DigitDisplay on one of the four assigned objects, which shows
 * sprites[digit].
 */
using UnityEngine;

public partial class TimeController : MonoBehaviour {
    public GameObject ho10, ho1, mi10, mi1;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        System.DateTime time = System.DateTime.Now;
        int hour = time.Hour;
        int minute = time.Minute;

        //拿到几上那一位
        if (hour > 11) {
            // Hour 15 gives n = 3, so tens 0 and ones 3; noon shows as 00.
            int n = hour - 12;
            int ho1Num = n % 10;
            int ho10Num = n / 10;
            ho1.GetComponent<DigitDisplay>().setNumber(ho1Num);
            ho10.GetComponent<DigitDisplay>().setNumber(ho10Num);
        }
        else {
            int n = hour;
            int ho1Num = n % 10;
            int ho10Num = n / 10;
            ho1.GetComponent<DigitDisplay>().setNumber(ho1Num);
            ho10.GetComponent<DigitDisplay>().setNumber(ho10Num);
        }

        int m = minute;
        int mi1Num = m % 10;
        int mi10Num = m / 10;
        mi1.GetComponent<DigitDisplay>().setNumber(mi1Num);
        mi10.GetComponent<DigitDisplay>().setNumber(mi10Num);
    }
}
