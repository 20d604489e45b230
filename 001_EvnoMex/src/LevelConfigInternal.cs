/*
 * Serializable level data: the player config plus a list of animal entries, each with an XP value,
 * name, prefab and behaviour strings, and a block of weights, min/max durations, speeds and a
 * music threshold for idle, wander and ball-detection behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AnimalBehaviourInput {
	
	public float idleWeight;
	public float wanderWalkWeight;
	public float wanderRunWeight;

	public float idleMinDuration;
	public float idleMaxDuration;

	public float wanderWalkMinDuration;
	public float wanderWalkMaxDuration;

	public float wanderRunMinDuration;
	public float wanderRunMaxDuration;

	public float detectBallSpecialWeight;
	public float detectBallIgnoreWeight;
	public float detectBallMoveToWeight;

	public float turnSpeed;
	public float walkSpeed;
	public float runSpeed;

	public float musicThreshold;
}

[System.Serializable]
public class AnimalConfigInternal {
	
	public int PictureXP;
	public string Name;
	public string Prefab;
	public string BehaviourT;
	public string Blackboard;

	public AnimalBehaviourInput blackboardProb;
}

[ExecuteInEditMode]
public class LevelConfigInternal : MonoBehaviour {

	public PlayerConfigInternal playerConfig;

	public List<AnimalConfigInternal> animalConfigs;

}
