/*
 * Configures the agent's GoKitTween from the task's inspector fields and starts it along a path
 * taken from a dummy path object's nodes or from a path name. Settings are copied onto the tween,
 * movement is stopped, the speed curve and segments are applied, the path is configured, and only
 * then is movement resumed. When waitUntilFinish is set and loop is off, a coroutine raises
 * hasFinished once the tween completes, and OnUpdate ends the action on a later update. Otherwise
 * the action succeeds right after starting.
 */
using NodeCanvas.Variables;
using UnityEngine;
using NodeCanvas;
using System.Collections;
using System.Collections.Generic;

namespace EvnoMex.NodeCanvas.Actions {
    [Category("EvnoMex/GoKit"), Task.AgentType(typeof(GoKitTween))]
    public class StartGoKitTween : ActionTask {
        public float defaultSpeed = 1;
        public int startingNode = 1;
        public float speedMultipler = 1;
        public GoDummyPath pathObject;
        public string pathName;
        public bool loop;
        public bool pingPong;
        [HideInInspector]
        public List<GoKitTween.SpeedRecord> speeds;
        public bool waitUntilFinish;
        public BBAnimationCurve speedCurve;

        [GetFromAgent]
        GoKitTween tween;
        bool hasFinished;

        protected override string info {
            get { return "Start GoKit path " + pathName + " at " + defaultSpeed + " speed";
					}
        }

        protected override void OnExecute() {

            // Without a blackboard the tween is left untouched and the action fails.
            if (blackboard == null) { 
				Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject);
				EndAction (false);
                return;
            }
            hasFinished = false;
            tween.isLooping = loop;
            tween.isPingPong = pingPong;
            tween.pathName = pathName;

            tween.defaultSpeed = defaultSpeed;
            tween.startingNode = startingNode;
            tween.speedMultipler = speedMultipler;

            tween.StopMovement();
            tween.SetSpeedCurve(speedCurve.value);
            tween.SetSpeedSegments(speeds);
            //This will configure the path from the dummy path game object or from the path name
            tween.ConfigureGoKit(pathObject != null ? pathObject.nodes : null);
            tween.ResumeMovement();
            if (!loop && waitUntilFinish) {
                StartCoroutine(WaitUntilFinish());
            } else {
                EndAction(true);
            }
        }

        protected override void OnUpdate() {
            if (!loop && waitUntilFinish && hasFinished) {
                EndAction(true);
            }
        }

        /// <summary>
        /// Clears the completion flag when the action is stopped; OnExecute also clears it at each
        /// start.
        /// </summary>
        protected override void OnStop() {
            hasFinished = false;
        }

        IEnumerator WaitUntilFinish() {
            yield return StartCoroutine(tween.WaitForCompletion());
            hasFinished = true;
        }
    }
}
