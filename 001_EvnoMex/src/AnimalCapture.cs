/*
 * Holds what was recorded for one animal in a captured picture: its position, facing, animation
 * frame, encounter and tag flags, 2D bounds and the named hitbox rectangles that were visible. The
 * hitbox score is computed on first request and then reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimalCaptureHitbox
{
    public AnimalCaptureHitbox(string name, Rect bounds)
    {
        this.name = name;
        this.bounds = bounds;
    }
    
    public string name;
    public Rect bounds;
}

public class AnimalCapture
{
    public string Id;

    public string AnimalUid;

	public Vector3 position;

	public Vector3 forward;

	public string animation;

	public int animationFrame;

	public string encounterId;

	public string specialTag;

	public bool evaluatePose;

	public bool isEncounterMainAnimal;

	public bool isPointedAnimal;

	public int pointedMultiplier = 10;

	public Rect bounds2D;

    public List<AnimalCaptureHitbox> visibleHitboxes = new List<AnimalCaptureHitbox>();

    public Encounter debugEncounter;

    /// <summary>
    /// A negative value means the score is not computed yet. Once GetHitboxScore stores a score of
    /// zero or more, later changes to visibleHitboxes do not change the returned score.
    /// </summary>
    private float cachedHitboxScore = -1f;

    public float GetHitboxScore()
    {
        if (cachedHitboxScore < 0f)
        {
            cachedHitboxScore = PictureScoreUtil.GetHitboxScore(this);
        }
        return cachedHitboxScore;
    }
}
