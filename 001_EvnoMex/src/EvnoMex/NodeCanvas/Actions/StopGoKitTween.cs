/*
 * Stops the agent's GoKitTween movement and ends successfully. If the task has no blackboard, it
 * logs an error and fails without touching the tween.
 */
using NodeCanvas.Variables;
using UnityEngine;
using NodeCanvas;

namespace EvnoMex.NodeCanvas.Actions {
    [Category("EvnoMex/GoKit"), Task.AgentType(typeof(GoKitTween))]
    public class StopGoKitTween : ActionTask {

        [GetFromAgent]
        GoKitTween tween;

        protected override string info {
            get { return "Stop GoKit Tween ";
					}
        }

        protected override void OnExecute() {

            if (blackboard == null) { 
				Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject);
				EndAction (false);
                return;
            }
            tween.StopMovement();
            EndAction(true);
        }
    }
}
