/*
 * Counts a miss when this item reaches the object named FailCollider without being pressed. It
 * buzzes, shows the count out of five, and ends the game at five misses.
 */
using UnityEngine;

public class FloatItem : MonoBehaviour {

    public HorseDreamPanel dObj;
    public bool pressed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other){
        if (other.gameObject.name == "FailCollider" && !pressed)
        {
            Debug.Log(gameObject.name);
            Singleton<SoundManager>.Instance.PlayBuzzerSound();
            dObj.failCount++;
            dObj.missCount.text = dObj.failCount + "/5";
            if (dObj.failCount >= 5)
            {
                dObj.GameLose();
            }
        }
    }
}
