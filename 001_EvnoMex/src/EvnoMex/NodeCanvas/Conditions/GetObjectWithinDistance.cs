/*
 * Behaviour-tree condition that looks for one object tagged targetTag within distance and
 * angleToCheck of the agent, and with exactly targetName when filterByName is set. It checks line
 * of sight when asked. Each check clears target and assigns every match in turn, so the last match
 * in FindGameObjectsWithTag order wins. The check succeeds only if something matched.
 */
using UnityEngine;
using NodeCanvas;
using NodeCanvas.Variables;
using EvnoMex.NodeCanvas.Utils;

namespace EvnoMex.NodeCanvas.Conditions
{
	[Category("EvnoMex/GameObject")]
	public class GetObjectWithinDistance : ConditionTask {

        public BBGameObject target = new BBGameObject { blackboardOnly = true };
        [RequiredField]
        public float distance;
        public bool lineOfSight;
        public string targetTag;
        public bool filterByName;
        public string targetName;
        public float angleToCheck = 70f;

        private float sqrMagnitude;

		protected override string info
        {
            get { return "Distance < " + distance + " for object with tag\n \""+targetTag+"\" in " + angleToCheck + " degree"; }
        }

        protected override string OnInit() {

            // Squared so WithinSight can skip a square root; distance 10 gives 100.
            sqrMagnitude = distance * distance;

			return null;
		}


		//Called whenever the condition gets checked. Return true or false
		protected override bool OnCheck() {

            if (target == null)
                return false;

            var targets = GameObject.FindGameObjectsWithTag(targetTag);
            target.value = null;
            foreach (var trgt in targets)
            {
                if(filterByName)
                {
                    // Names must match exactly, case included.
                    if (trgt.name.Equals(targetName))
                        if (AIUtils.WithinSight(transform, trgt.transform, angleToCheck, sqrMagnitude, lineOfSight))
                        {
                            target.value = trgt;

                        }
                }
                else
                {
                    if (AIUtils.WithinSight(transform, trgt.transform, angleToCheck, sqrMagnitude, lineOfSight))
                    {
                        target.value = trgt;

                    }
                }
            }

			return target.value != null;
		}
		
	}
}
