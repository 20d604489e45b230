/*
 * Reads the Id from the BallLogic component on the blackboard ball game object and stores it in a
 * blackboard int, then ends successfully.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions {
    [Category("EvnoMex/Ball"), Task.AgentType(typeof(Transform))]
    public class SetBallId : ActionTask {
        /// <summary>
        /// Both variables are flagged blackboardOnly.
        /// </summary>
        public BBGameObject ball = new BBGameObject() { blackboardOnly = true };
        public BBInt currentBallId = new BBInt() { blackboardOnly = true };

        protected override string info {
            get { return "Set " + currentBallId + " to " + ball + " ID"; }
        }

        //Executed on action start
        protected override void OnExecute() {
            var logic = ball.value.GetComponent<BallLogic>();
            currentBallId.value = logic.Id;

            EndAction(true);
        }
    }
}
