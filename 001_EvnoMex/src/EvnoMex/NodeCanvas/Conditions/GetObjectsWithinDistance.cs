/*
 * Behaviour-tree condition that fills objects with every targetTag object within distance and
 * angleToCheck of the agent, optionally requiring line of sight. The list is cleared before each
 * scan, so it holds only this check's matches. The check succeeds when at least one was added.
 */
using UnityEngine;
using NodeCanvas;
using NodeCanvas.Variables;
using EvnoMex.NodeCanvas.Utils;

namespace EvnoMex.NodeCanvas.Conditions
{
	[Category("EvnoMex/GameObject")]
	public class GetObjectsWithinDistance : ConditionTask {

        [RequiredField]
        public float distance;
        public bool lineOfSight;
        public string targetTag;
        public BBGameObjectList objects;
        public float angleToCheck = 70f;

        private float sqrMagnitude;

		protected override string info
        {
            get { return "Distance < " + distance + " for objs " + targetTag + " in " + angleToCheck + " degree"; }
        }

        protected override string OnInit() {

            // Stored squared to match the squared comparison in WithinSight.
            sqrMagnitude = distance * distance;

			return null;
		}


		//Called whenever the condition gets checked. Return true or false
		protected override bool OnCheck() {

            if (objects == null)
                return false;

            var targets = GameObject.FindGameObjectsWithTag(targetTag);
            objects.value.Clear();
            foreach (var trgt in targets)
            {
                if (AIUtils.WithinSight(transform, trgt.transform, angleToCheck, sqrMagnitude, lineOfSight))
                {
                    objects.value.Add(trgt);
                }
            }

			return objects.value.Count > 0;
		}
		
	}
}
