/*
 * Shows how a capture was scored, for debugging. SetCapture runs a new CaptureAnalyzer on the
 * capture, picks five awards out of the score list by key, and SetScore fills a raw score, score
 * and debug text for each. It also shows the main animal's uid, the names of its visible hitboxes,
 * its encounter and the capture's zoom. An award with no entry, or a capture with no main animal,
 * shows dashes or empty text instead.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PBGame;

public class DebugPictureInfoPanel : MonoBehaviour {
    public Text FacingRawScore;
    public Text FacingScore;
    public Text FacingDebug;
    public Text SizeRawScore;
    public Text SizeScore;
    public Text SizeDebug;
    public Text PositionRawScore;
    public Text PositionScore;
    public Text PositionDebug;
    public Text PoseScore;
    public Text PoseRawScore;
    public Text PoseDebug;
    public Text GroupScore;
    public Text GroupRawScore;
    public Text GroupDebug;
    public Text mainAnimal;
    public Text MainAnimalHitboxes;
    public Text EncounterId;
    public Text EncounterPrefab;

    private CaptureAnalyzer captureAnalyzer;

    public void SetCapture(Capture capture) {
        captureAnalyzer = new CaptureAnalyzer();
        
        List<CaptureScore> capturesScore = captureAnalyzer.GenerateScore(capture);
            
        // List.Find returns null when no entry has the key, which SetScore shows as dashes.
        CaptureScore FacingAward = capturesScore.Find(x => x.key.Equals("FacingAward"));
        CaptureScore SizeAward = capturesScore.Find(x => x.key.Equals("SizeAward"));
        CaptureScore PositionAward = capturesScore.Find(x => x.key.Equals("PositionAward"));
        CaptureScore PoseAward = capturesScore.Find(x => x.key.Equals("PoseAward"));
        CaptureScore GroupAward = capturesScore.Find(x => x.key.Equals("GroupAward"));

        SetScore(FacingRawScore, FacingScore, FacingDebug, FacingAward);
        SetScore(SizeRawScore, SizeScore, SizeDebug, SizeAward);
        SetScore(PositionRawScore, PositionScore, PositionDebug, PositionAward);
        SetScore(PoseRawScore, PoseScore, PoseDebug, PoseAward);
        SetScore(GroupRawScore, GroupScore, GroupDebug, GroupAward);

        // The zoom is added to the prefab label in both encounter branches.
        string msgZoom = " Z: " + capture.DebugZoom.ToString();
        if (capture.mainAnimal != null) {
            mainAnimal.text = capture.mainAnimal.AnimalUid;
            // Hitbox names are joined with spaces, e.g. "head body".
            MainAnimalHitboxes.text = string.Join(" ", capture.mainAnimal.visibleHitboxes.Select(hitboxInfo => hitboxInfo.name).ToArray());

            Encounter encounter = capture.mainAnimal.debugEncounter;
            // Encounter details are shown only when the animal has both a debug encounter object
            // and a non-empty encounter id; "(None)" covers an encounter whose own id is empty.
            if (encounter != null && !string.IsNullOrEmpty(capture.mainAnimal.encounterId)) {
                EncounterId.text = (string.IsNullOrEmpty(encounter.encounterId) ? "(None)" : encounter.encounterId)  + " isH:" + encounter.isHappening + " MA:" + encounter.matchAll;
                // Unity adds "(Clone)" to instantiated objects, so removing it leaves the prefab's
                // name.
                EncounterPrefab.text = encounter.gameObject.name.Replace("(Clone)", string.Empty) + msgZoom;
            } else {
                EncounterId.text = "-";
                EncounterPrefab.text = "-" + msgZoom;
            }
        } else {
            // Only these two labels are cleared; the encounter labels keep what they last showed.
            mainAnimal.text = string.Empty;
            MainAnimalHitboxes.text = string.Empty;
        }
    }

    private void SetScore(Text rawText, Text scoreText, Text debugText, CaptureScore score) {
        if (score != null) {
            rawText.text = score.raw_score.ToString();
            scoreText.text = score.score.ToString();
            debugText.text = score.debug;
        } else {
            rawText.text = "-";
            scoreText.text = "-";
            debugText.text = "-";
        }
        
    }
}
