/*
 * Snaps a blackboard position onto the navigation mesh of the agent's NavMeshAgent. The sampled
 * point is written back into the same variable, so later tasks read the corrected position.
 */
using NodeCanvas.Variables;
using UnityEngine;
using NodeCanvas;

namespace EvnoMex.NodeCanvas.Actions {
    [Category("EvnoMex/Movement"), Task.AgentType(typeof(UnityEngine.NavMeshAgent))]
    public class SampleWanderPosition : ActionTask {

        public BBVector WanderPosition;

        protected override string info {
            get { return "Sample Wander Position: " + WanderPosition.ToString();
					}
        }

        protected override void OnExecute() {
            
            UnityEngine.NavMeshAgent navigation = agent.GetComponent<UnityEngine.NavMeshAgent>();

            UnityEngine.NavMeshHit hit;
            // The search covers up to 1000 units from the stored position and only the agent's
            // walkable areas; if nothing is found, the variable is left unchanged and the action
            // fails.
            if (UnityEngine.NavMesh.SamplePosition(WanderPosition.value, out hit, 1000f, navigation.walkableMask) == false)
            {
                EndAction(false);
                return;
            }
            WanderPosition.value = hit.position;

            EndAction(true);
        }
    }
}
