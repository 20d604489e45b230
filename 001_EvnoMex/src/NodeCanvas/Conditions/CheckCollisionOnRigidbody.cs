/*
 * Condition task that receives the agent's OnCollisionEnter and OnCollisionExit messages and
 * reports enter, exit or stay. It can filter by the other object's tag and by which of this
 * object's colliders took the contact. On a match it can store the other GameObject, and on entry
 * also the first contact point, into blackboard variables. For Exit checks with
 * hitSpecificCollider, entries remembered in matchedColliders let a later exit still count.
 */
using UnityEngine;
using System.Collections.Generic;

using NodeCanvas;
using NodeCanvas.Variables;

namespace NodeCanvas.Conditions {
    [Category("EvnoMex/System Events")]
    [AgentType(typeof(Rigidbody))] //We dont actually need a specific agent type here. But set it to Rigidbody so that we dont get 100 useless components added.
    [EventListener("OnCollisionEnter","OnCollisionExit")]
    public class CheckCollisionOnRigidbody : ConditionTask {

        public enum CheckTypes{
            CollisionEnter,
            CollisionExit,
            CollisionStay    
        }

        public CheckTypes checkType;
        public bool specifiedTagOnly;
		/// <summary>
		/// Comma-separated names of this object's own colliders, compared with
		/// ContactPoint.thisCollider.name.
		/// </summary>
		public string specificCollider;
        public bool hitSpecificCollider;

        private string[] namesArray;
        /// <summary>
        /// Other colliders that touched a listed collider on entry. Filled only for CollisionExit
        /// with hitSpecificCollider.
        /// </summary>
        private HashSet<Collider> matchedColliders = new HashSet<Collider>();

        /// <summary>
        /// Compared with the other object's tag when specifiedTagOnly is true.
        /// </summary>
        [TagField]
        public string objectTag = "Untagged";

        [BlackboardOnly]
        public BBGameObject saveGameObjectAs;
        [BlackboardOnly]
        public BBVector saveContactPoint;

        /// <summary>
        /// One flag for all contacts: set by the latest entry and cleared by the latest exit that
        /// passes the tag filter.
        /// </summary>
        bool stay;

        protected override string info{
            // Example: CollisionEnter with specifiedTagOnly and objectTag "Enemy" shows
            // "CollisionEnter 'Enemy' tag".
            get{return checkType.ToString() + (specifiedTagOnly?" '" + objectTag + "' tag" : string.Empty);}
        }

        protected override string OnInit(){
            namesArray = specificCollider.Split(',');
            return null;
        }

        protected override bool OnCheck(){
            if (checkType == CheckTypes.CollisionStay){
                return stay;
            }

            return false;
        }

        //the names are up to date
        public void OnCollisionEnter(Collision info){
            if (specifiedTagOnly && info.gameObject.tag != objectTag){
                return;
            }

            // stay is set before the collider filter, so it ignores specificCollider.
            stay = true;

            // Remembers the other collider now, so its exit can match even if the exit's contacts
            // no longer name a listed collider.
            if (checkType == CheckTypes.CollisionExit && hitSpecificCollider){
                foreach (ContactPoint c in info.contacts){
                    if (System.Array.IndexOf(namesArray, c.thisCollider.name) >= 0){
                        matchedColliders.Add(info.collider);
                        break;
                    }
                }
            }

            //YieldReturn here so that we get a frames buffer in between true and false returns. Otherwise this conditon is VERY tricky to use
            if (checkType == CheckTypes.CollisionEnter || checkType == CheckTypes.CollisionStay){

				bool hitCollider = true;
                if (hitSpecificCollider)
                {
					hitCollider = false;
                    foreach (ContactPoint c in info.contacts)
                    {
                        if (System.Array.IndexOf(namesArray, c.thisCollider.name) >= 0)
                        {
							hitCollider = true;
                            break;
                        }
                    }
                }

                if (hitCollider)
                {
                    saveGameObjectAs.value = info.gameObject;
                    // The first contact point is stored; this step runs only for Enter and Stay
                    // checks.
                    saveContactPoint.value = info.contacts[0].point;
                    YieldReturn(true);
                }
            }
        }

        public void OnCollisionExit(Collision info){
            if (specifiedTagOnly && info.gameObject.tag != objectTag){
                return;
            }

            stay = false;

            if (checkType == CheckTypes.CollisionExit){
                bool hitCollider = true;
                if (hitSpecificCollider)
                {
                    hitCollider = false;
                    foreach (ContactPoint c in info.contacts)
                    {
                        if (System.Array.IndexOf(namesArray, c.thisCollider.name) >= 0)
                        {
                            hitCollider = true;
                            break;
                        }
                    }
                    // A remembered match counts and is removed, so each entry pays for one exit.
                    if (matchedColliders.Remove(info.collider))
                    {
                        hitCollider = true;
                    }
                }

                if (hitCollider)
                {
                    saveGameObjectAs.value = info.gameObject;
                    YieldReturn(true);
                }
            }
        }
    }
}
