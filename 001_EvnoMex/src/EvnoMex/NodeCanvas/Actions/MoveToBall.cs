using System.Collections;
using NodeCanvas;
using NodeCanvas.Task;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions
{
    /// <summary>
    /// Drives a NavMeshAgent toward TargetPosition. On arrival, or when blocked by characters, it
    /// disables the agent and enables the NavMeshObstacle so others path around it.
    /// </summary>
    [AgentType(typeof(NavMeshAgent))]
    [Category("EvnoMex/Ball")]
    public class MoveToBall : ActionTask
    {

        public BBGameObject Target;
        public BBVector TargetPosition;
        public BBFloat speed = new BBFloat {value = 3.0f};
        public float keepDistance = 0.1f;

        private LayerMask charactersMask;

        protected NavMeshAgent navAgent
        {
            get { return (NavMeshAgent)agent; } //just a shortcut to agent with proper type
        }

        protected NavMeshObstacle navObstacle
        {
            get { return agent.GetComponent<NavMeshObstacle>(); } //just a shortcut to agent with proper type
        }

        protected Transform agentTransform;

        protected override string info
        {
            get { return "Move To Ball: " + TargetPosition.ToString(); }
        }

        protected Vector3 lastRequest;

		protected float time;
		protected float sqrDesiredSpeed;

        //Called once per Task when executed
        protected override void OnExecute()
        {
            Init();
            if (!navAgent.enabled)
            {
                return;
            }

            if (Target.value != null)
            { 
				Go();
            }
            else {
				EndAction(false);
			}
        }

        //Called per tick of the graph while this Task is active
        protected override void OnUpdate()
        {
            if (Target.value != null)
            { 
				Go();
			}
            else {
				EndAction(false);
			}
			CheckIntersections();
        }

        protected void Init()
        {
            charactersMask = 1 << LayerMask.NameToLayer("Characters");
            // Slow threshold is a third of the speed, squared. For example, speed 3 gives 0.99
            // squared, about 0.98, compared against velocity.sqrMagnitude.
            sqrDesiredSpeed = Mathf.Pow(0.33f * speed.value, 2);
            time = 0;
            
            //VERY important for the Handle Slopes method!
            //This allows for setting the rotation values below!
            navAgent.updateRotation = false;
            agentTransform = agent.transform;

            // The obstacle is turned off before the agent is turned on, so only one of the two is
            // ever enabled. SwitchAgentToObstacle does the reverse.
            navObstacle.enabled = false;
            navAgent.enabled = true;
            navAgent.speed = speed.value;

            // This is an arrival test on squared distances, so no square root is taken. With
            // stoppingDistance 0.5 and keepDistance 0.1, anything within 0.6 units (0.36 squared)
            // counts as arrived.
            if ((TargetPosition.value - agentTransform.position).sqrMagnitude < Mathf.Pow(navAgent.stoppingDistance + keepDistance, 2))
            {
                SwitchAgentToObstacle();
                EndAction(true);
            }
            else
            {
                //Coroutines can be ran on ActionTasks by utilizing the StartCoroutine function. It is then important to call StopCoroutine at some point in code. Here it is used to handle slopes.
                StartCoroutine("HandleSlopes");
                //Coroutines will be stopped bt the framework if ActionTask.OnStop is called (when this action is exited from within the graph), or when the graph itself is stopped.
            }
        }

        /// <summary>
        /// Runs about once per second, and only while the agent moves slower than the threshold.
        /// Three sphere casts of radius 1, lifted 1 unit, look forward, left and right for up to
        /// two agent radii on the Characters layer.
        /// </summary>
        protected void CheckIntersections()
        {
            time += Time.deltaTime;

            if (time > 1f)
            {
                if (navAgent.velocity.sqrMagnitude < sqrDesiredSpeed)
                {
                    RaycastHit rch;

                    bool shiftCast = Physics.SphereCast(agentTransform.position + new Vector3(0, 1, navAgent.radius), 1, agentTransform.forward, out rch, navAgent.radius * 2f, charactersMask);
                    bool shiftLeftCast = Physics.SphereCast(agentTransform.position + new Vector3(-1 * navAgent.radius, 1, 0), 1, -1 * agentTransform.right, out rch, navAgent.radius * 2f, charactersMask);
                    bool shiftRightCast = Physics.SphereCast(agentTransform.position + new Vector3(navAgent.radius, 1, 0), 1, agentTransform.right, out rch, navAgent.radius * 2f, charactersMask);

                    if (shiftCast || shiftLeftCast || shiftRightCast)
                    {
                        SwitchAgentToObstacle();
                        EndAction(true);
                    }
                }

                // Reset whether or not the casts ran, so each check window is one second long.
                time = 0f;
            }
        }

        protected void Go()
        {
            // SetDestination is only called when the target moved since the last request, which
            // avoids repathing every tick.
            if (lastRequest != TargetPosition.value)
            {
                //If the request is new and the driver fails to set it, EndAction with false and return.
                if (navAgent.SetDestination(TargetPosition.value) == false)
                {
                    EndAction(false);
                    return;
                }
            }

            lastRequest = TargetPosition.value;

            //If done ending action
            if (!navAgent.pathPending)
            { 
               //if reached destination
                if ((TargetPosition.value - agentTransform.position).sqrMagnitude < Mathf.Pow(navAgent.stoppingDistance + keepDistance, 2))
                {
                    SwitchAgentToObstacle();
                    EndAction(true);
                }
           }
        }

        /// <summary>
        /// Loops until stopped in OnStop. It turns toward the steering target at up to 300 degrees
        /// per second. The inequality check keeps LookRotation from getting a zero vector.
        /// </summary>
        protected IEnumerator HandleSlopes()
        {
            while (true)
            {
                //If the agent doesn't want to go ahead (because it's on a slope probably), then do rotate where he wants to go anyway...
                if (navAgent.steeringTarget != agentTransform.position)
                {
                    var newRotation = Quaternion.LookRotation((navAgent.steeringTarget) - agentTransform.position);
                    agentTransform.rotation = Quaternion.RotateTowards(agentTransform.rotation, newRotation, Time.deltaTime * 300);
                }
                yield return null;
            }
        }

        protected void SwitchAgentToObstacle()
        {
            navObstacle.enabled = true;
            navAgent.enabled = false;
        }

        //Called when the task is disabled.
        protected override void OnStop()
        {
            StopCoroutine("HandleSlopes");
            // Forgets the last request so the next execution sends a fresh SetDestination.
            lastRequest = Vector3.zero;
            if (navAgent.enabled == true)
            {
                navAgent.ResetPath(); //stop where you are
            }
        }

        // Called when the task is paused.
        protected override void OnPause()
        {
            // Pausing performs the same cleanup as stopping.
            OnStop();
        }
    }
}
