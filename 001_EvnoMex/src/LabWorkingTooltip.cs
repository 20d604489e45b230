/*
 * Shows a lab's work progress in a camera-facing tooltip and destroys the tooltip when the lab
 * stops working. SetLabState must run before Start, since both Start and Update call into the lab.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabWorkingTooltip : MonoBehaviour
{
    private Lab lab;

    public Slider progressBar;

    public Text titleLabel;
    public Text timeLeftLabel;
    public Text instantFinishLabel;

    public void SetLabState(LabState labState) {

        lab = labState.Lab;
    }

    float updateTime;

    void UpdateView() {

        timeLeftLabel.text = MinoVo.Util.SecondsToStringFormat(lab.GetWorkRemainingTime(), MinoVo.TimeStringFormatType.ALL, 3);
        instantFinishLabel.text = lab.GetFastFinishWorkPrice().ToString();

        progressBar.value = lab.GetWorkPercentage();
    }

    void Start() {
        if (lab.IsLabWorking()) {
            UpdateView();
        }
    }

    void Update() {
        
        if (!lab.IsLabWorking()) {
            Destroy(gameObject);
            return;
        }

        // The labels and progress bar refresh about twice a second rather than every frame, each
        // time more than 0.5 seconds have built up.
        updateTime += Time.deltaTime;
        if (lab != null && updateTime > .5f) {
            UpdateView();
            updateTime = 0f;
        }
    }
    
    void LateUpdate() {
        
        if (Camera.main != null) {
            transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
        }
    }
    
    void OnDestroy() {
        
    }
    
    public void InstantFinish() {
        lab.FastFinishWork();
    }
    
}
