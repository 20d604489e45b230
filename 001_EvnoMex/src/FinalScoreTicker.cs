/*
 * Animates a text label counting up from 0 to Amount over about counterUpdateTime seconds, then
 * raises OnFinishCounting. Counting begins when StartCounting is called or when startCounting is
 * set, which Update picks up only while no run is active. The updating flag marks a running
 * coroutine and is cleared when the run ends or the ticker is disabled. Each frame, the coroutine
 * spreads the remaining gap over the update slots left, so the counter reaches Amount when time
 * runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FinalScoreTicker : MonoBehaviour {

    public delegate void FinishCounting ();

    public FinishCounting OnFinishCounting;

    public float Amount;

    public bool startCounting;
    public Text currentAmountLabel;

    public float counterUpdateTime = 4;

    public float updateTime = 0.25f; // Time between amount updates


    private float remainingTime;
    private bool updating;

    private float counter;


    void OnEnable() {
        currentAmountLabel.text = "0.0";
    }

    void OnDisable() {
        // Deactivation stops the coroutine before it clears the flag, so Update can restart
        // counting once the ticker is enabled again.
        updating = false;
    }

    void Update() {
        if(startCounting && !updating) {
            StartCounting();
        }
    }

    public void StartCounting() {
        updating = true;
        startCounting = true;
        StartCoroutine(UpdateAmount());
    }

    IEnumerator UpdateAmount() {
        remainingTime = counterUpdateTime;
        counter = 0;
        while (remainingTime > 0) {
            remainingTime -= Time.deltaTime;
            float difference = (Amount - counter);
            float updatesRemaining = Mathf.Floor(remainingTime / updateTime);
            // Example: Amount 10, counter 0, remainingTime 3.9, updateTime 0.25 gives floor(15.6)
            // = 15 slots, so about 0.67 is added. With under 0.25 s left, no slots remain and the
            // whole gap is added, landing exactly on Amount.
            float amountToAdd = updatesRemaining <= 0 ? difference : difference / updatesRemaining;
            counter += amountToAdd;
            // Above 9.95, F1 would round to "10.0", so "10" is shown instead.
            if(counter > 9.95f) {
                currentAmountLabel.text = "10";
            } else {
                currentAmountLabel.text = counter.ToString("F1");
            }
            yield return null;
        }

        updating = false;
        startCounting = false;
        if(OnFinishCounting != null) {
            OnFinishCounting();
        }
    }
}
