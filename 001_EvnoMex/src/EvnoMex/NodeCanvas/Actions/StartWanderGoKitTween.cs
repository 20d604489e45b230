/*
 * Builds a shuffled wander route for the agent's GoKitTween from blackboard positions and starts
 * it. The route uses a blackboard float for speed and no named path or speed segments. Completion
 * is awaited as in the fixed-path action: a coroutine sets a flag that OnUpdate polls.
 */
using NodeCanvas.Variables;
using UnityEngine;
using NodeCanvas;
using System.Collections;
using System.Collections.Generic;

namespace EvnoMex.NodeCanvas.Actions {
    [Category("EvnoMex/GoKit"), Task.AgentType(typeof(GoKitTween))]
    public class StartWanderGoKitTween : ActionTask {
        public BBFloat defaultSpeed = new BBFloat() { value = 1f };
        public int startingNode = 1;
        public float speedMultipler = 1;
        public bool loop;
        public bool pingPong;
        public bool waitUntilFinish;

        [GetFromAgent]
        GoKitTween tween;
        bool hasFinished;

        [RequiredField]
        public BBVectorList positions = new BBVectorList();
        public BBGameObjectList gameObjects = new BBGameObjectList();

        protected override string info {
            get { return "Start Random GoKit path at " + defaultSpeed + " speed";
					}
        }

        /// <summary>
        /// Runs once on awake, appending each listed game object's current position to the position
        /// list; later moves of those objects are not tracked.
        /// </summary>
        protected override void OnAwake() {
            for (int i = 0; i < gameObjects.value.Count; i++)
            {
                positions.value.Add(gameObjects.value[i].transform.position);
            }
        }

        protected override void OnExecute() {

            if (blackboard == null) { 
				Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject);
				EndAction (false);
                return;
            }
            hasFinished = false;
            tween.isLooping = loop;
            tween.isPingPong = pingPong;
            tween.pathName = null;

            tween.defaultSpeed = defaultSpeed.value;
            tween.startingNode = startingNode;
            tween.speedMultipler = speedMultipler;

            tween.StopMovement(); 
            tween.SetSpeedSegments(null);

            // The copy is shuffled, so the blackboard list keeps its order. For example, positions
            // A, B, C might shuffle to C, A, B and then become P, P, C, A, B, where P is the
            // agent's current position.
            waypointNodes = new List<Vector3>(positions.value);
            waypointNodes = Shuffle(waypointNodes);
            waypointNodes.Insert(0, agent.transform.position);
            waypointNodes.Insert(0, agent.transform.position);
            tween.ConfigureGoKit(waypointNodes);
            tween.ResumeMovement();

            if (!loop && waitUntilFinish) {
                StartCoroutine(WaitUntilFinish());
            } else {
                EndAction(true);
            }
        }

        List<Vector3> waypointNodes;

        /// <summary>
        /// Shuffles in place by walking from the last index down and swapping each slot with a
        /// random slot at or below it. For three items, index 2 swaps with one of 0 to 2, then
        /// index 1 with 0 or 1.
        /// </summary>
        List<Vector3> Shuffle(List<Vector3> list)
        {
            for (var i = list.Count - 1; i > 0; i--)
            {
                // Pick random element to swap.
                var rand = (int)Mathf.Floor(Random.value * (i + 1)); // 0 -> i
                                                                     // Swap.
                var tmp = list[i];
                list[i] = list[rand];
                list[rand] = tmp;
            }
            return list;
        }

        protected override void OnUpdate() {
            if (!loop && waitUntilFinish && hasFinished) {
                EndAction(true);
            }
        }

        protected override void OnStop() {
            hasFinished = false;
        }

        IEnumerator WaitUntilFinish() {
            yield return StartCoroutine(tween.WaitForCompletion());
            hasFinished = true;
        }
    }
}
