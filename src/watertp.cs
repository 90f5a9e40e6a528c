using UnityEngine;

public class watertp : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        System.DateTime time = System.DateTime.Now;
        int hour = time.Hour;
        int min = time.Minute;
        int sec = time.Second;
        // Seconds since noon; negative before noon, which the first branch relies on.
        int hoursecond = (hour - 12) * 3600;// 小时转化为秒钟总数
        int minsecond = min * 60;
        int totalsecond = hoursecond + minsecond + sec;
        float maxY = 5.185f; //水位最高位置
        float min_y0 = -4.629f;  //水位最低位置
        float speed = maxY / 43200; // 水位上升速度
        // Before noon upY = 5.185 - seconds left until noon, so the level drops to -4.629 as noon
        // nears.
        if (hour <= 11) {
            float upY = totalsecond * speed + maxY;
            transform.position = new Vector3(transform.position.x, min_y0 + (maxY - upY), transform.position.z);
        } else {
            // After noon it rises from -4.629 back to about 0.556 at midnight, mirroring waterta.
            float upY = totalsecond * speed;
            transform.position = new Vector3(transform.position.x, min_y0 + upY, transform.position.z);
        }
    }
}
