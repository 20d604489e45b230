/*
 * Looks up the agent's INPCAgent component, asks it for its director, and reports the agent's
 * GameObject along with the exitParkingLot blackboard value. It succeeds within the same call, so
 * it never runs across ticks.
 */
using NodeCanvas;
using NodeCanvas.Task;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions
{
    [Category("EvnoMex/NPC")]
    [AgentType(typeof(INPCAgent))]
    public class NotifyDirectorOfLeaving : ActionTask
    {
        public BBGameObject exitParkingLot;

        protected override string info
        {
            get { return "Notify Director I'm Leaving "; }
        }

        //Called once per Task when executed
        protected override void OnExecute()
        {
            var actor = (agent.GetComponent(typeof(INPCAgent)) as INPCAgent);
            INPCDirector director = actor.GetNPCDirector();

            // This check runs after the director lookup; when it fails, the director is not
            // notified.
            if (blackboard == null)
            {
                Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject);
                EndAction(false);
                return;
            }

            director.NotifyDirectorOfLeaving(agent.gameObject, exitParkingLot.value);
            EndAction(true);
        }


    }
}
