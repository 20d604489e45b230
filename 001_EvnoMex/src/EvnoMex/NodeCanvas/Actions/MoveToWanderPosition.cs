/*
 * Moves a NavMeshAgent toward TargetPosition using the inherited Init, Go and CheckIntersections
 * steps. When useGOPosition is set, it first overwrites TargetPosition with the Target object's
 * position or, if usePlayerPosition is also set, with the main camera's position. Otherwise it
 * goes to whatever TargetPosition already holds.
 */
using NodeCanvas;
using NodeCanvas.Task;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions
{
    [AgentType(typeof(NavMeshAgent))]
    [Category("EvnoMex/Movement")]
    public class MoveToWanderPosition : MoveToBall
    {
        public bool useGOPosition;
        public bool usePlayerPosition;

        protected override string info
        {
            get
            {
                if (useGOPosition)
                {
                    if (!usePlayerPosition)
                    {

                        return "Move To GO: " + TargetPosition.ToString();
                    }
                    return "Move To Player: " + TargetPosition.ToString();
                }
                return "Move To Wander Position: " + TargetPosition.ToString();
            }
        }

        //Called once per Task when executed
        protected override void OnExecute()
        {
            // The action ends with failure whenever there is no main camera, in every mode.
            if (Camera.main == null)
            {
                EndAction(false);
                return;
            }
       
            // The goal is copied once, at execution. OnUpdate only calls Go, so later movement of
            // the target or the camera is not followed.
            if (useGOPosition)
            {
                if (!usePlayerPosition)
                {
                    TargetPosition.value = Target.value.transform.position;
                }
                else
                {
                    TargetPosition.value = Camera.main.transform.position;
                }
            }

            Init();
            // Init disables the agent and ends the action when the agent already stands within
            // stoppingDistance + keepDistance of the goal, so there is nothing left to do.
            if (!navAgent.enabled)
            {
                return;
            }

            Go();
        }

        //Called per tick of the graph while this Task is active
        protected override void OnUpdate()
        {
            // Unlike the base class, Target is not checked here.
            Go();
            CheckIntersections();
        }
    }
}
