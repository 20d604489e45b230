/*
 * Behaviour-tree condition that finds a ball for the agent. Each check scans BallLogic.ActiveBalls
 * for active balls within distance and angleToCheck whose Id exceeds currentBallId, and also
 * detectable when waitForBallBounce is set. It stores the last such ball in list order. With
 * sampleNavMesh on, the ball position is projected onto the agent's NavMesh and written to
 * ballPosition. The check fails if no point is found within 1000 units, or if the point moved
 * horizontally while moveClosestValidPosition is off.
 */
using UnityEngine;
using System.Collections.Generic;
using NodeCanvas;
using NodeCanvas.Variables;
using EvnoMex.NodeCanvas.Utils;

namespace EvnoMex.NodeCanvas.Conditions
{
	[Category("EvnoMex/GameObject")]
	public class DetectBall : ConditionTask {

        public BBGameObject ball = new BBGameObject { blackboardOnly = true };
        public BBInt currentBallId = new BBInt { blackboardOnly = true };      
        public BBVector ballPosition = new BBVector { blackboardOnly = true };

        [RequiredField]
        public float distance;
        public bool lineOfSight;
        public string ballTag;
        public float angleToCheck = 70f;

        public bool moveClosestValidPosition = true;
        public bool waitForBallBounce = true;
        public bool sampleNavMesh = true;

        private float sqrMagnitude;

        protected override string info
        {
            get { return "Distance < " + distance + " for ball with tag\n \"" + ballTag + "\" in " + angleToCheck + " degrees"; }
        }

        protected override string OnInit() {

            // Squared once so WithinSight compares squared lengths; distance 5 gives 25.
            sqrMagnitude = distance * distance;

			return null;
		}


		//Called whenever the condition gets checked. Return true or false
		protected override bool OnCheck() {

            if (ball == null)
                return false;

            List<BallLogic> balls = BallLogic.ActiveBalls;
            // Cleared every check so an earlier ball never survives when none qualifies now.
            ball.value = null;

            for (int i = 0, c = balls.Count; i < c; i++)
            {
                var b = balls[i];

                if (!b.gameObject.activeInHierarchy)
                    continue;

                if (AIUtils.WithinSight(transform, b.transform, angleToCheck, sqrMagnitude, lineOfSight))
                {
                    if (waitForBallBounce)
                    {
                        if (b.IsDetectable && b.Id > currentBallId.value)
                        {
                            ball.value = b.gameObject;
                        }
                    }
                    else
                    {
                        if (b.Id > currentBallId.value)
                        {
                            ball.value = b.gameObject;
                        }
                    }
                        
                }
            }

            if (ball.value != null && sampleNavMesh)
            {                

                Vector3 position = ball.value.transform.position;
                // Seeds ballPosition with the raw position only when empty; it is overwritten
                // below once sampling succeeds.
                if (ballPosition.isNull)
                    ballPosition.value = position;

                UnityEngine.NavMeshAgent nmAgent = agent.GetComponent<UnityEngine.NavMeshAgent>();



                UnityEngine.NavMeshHit navMeshHit;
                if (!UnityEngine.NavMesh.SamplePosition(position, out navMeshHit, 1000f, nmAgent.walkableMask))
                    return false;             

                ballPosition.value = navMeshHit.position;

                // Only x and z are compared, so a projection that changes just the height still
                // counts as the same spot.
                if(navMeshHit.position.x != position.x || navMeshHit.position.z != position.z)
                {
                    if (!moveClosestValidPosition)
                        return false;
                }

                
            }
            

            return ball.value != null;
		}
		
	}
}
