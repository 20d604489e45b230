/*
 * Condition task that succeeds when the watched collider's GameObject starts or stops touching an
 * object whose tag or name is in comma-separated lists. OnInit splits the lists and registers this
 * task with an AgentUtilities component on the collider, adding one if needed. The collision
 * callbacks then test each contact and report a match through YieldReturn(true).
 */
using UnityEngine;

using NodeCanvas;
using NodeCanvas.Variables;

namespace EvnoMex.NodeCanvas.Conditions
{
    [Category("EvnoMex/GameObject")]
    public class CheckCollisionWithTagsOrNames : ConditionTask
    {
        public enum CheckTypes
        {
            CollisionEnter,
            CollisionExit,
            CollisionStay    
        }

        [RequiredField]
        public BBGameObject collider;

        /// <summary>
        /// Comma-separated values matched exactly, spaces included: "A, B" yields "A" and " B".
        /// </summary>
        public string tags;
        public string names;

        public CheckTypes checkType;

        private string[] tagsArray;
        private string[] namesArray;

        public bool checkTags = true;
        public bool checkNames = true;

        /// <summary>
        /// Compared by OnCheck against the selected CheckTypes index.
        /// </summary>
        private int current = -1;

        /// <summary>
        /// Callback names registered with AgentUtilities; each one has a matching public method
        /// below.
        /// </summary>
        private string[] messages = new string[]
        {
             "OnCollisionEnter", "OnCollisionExit"
        };
        protected override string info
        {
            get {return "Check " + (collider.value != null? collider.value.name : "(none)") + " collide with tags/names ";}
        }

        /// <summary>
        /// collider.value must be set before initialisation, because it is dereferenced here.
        /// </summary>
        protected override string OnInit()
        {
            tagsArray = tags.Split(',');
            namesArray = names.Split(',');

            //Find or Add AgentUtilities component to the Object so the OnCollisionEnter call get through
            AgentUtilities  agentUtilities = collider.value.GetComponent<AgentUtilities>();
            if (agentUtilities == null)
            {
                agentUtilities = collider.value.gameObject.AddComponent<AgentUtilities>();
            }

            // Tell the AgentUtilities whose callback is called
            foreach (string message in messages)
            {
                agentUtilities.Listen(this, message);
            }

            return null;
        }

        protected override bool OnCheck()
        {
            return (int)checkType == current;
        }

        public void OnCollisionEnter(Collision collisionInfo)
        {
            // && binds tighter than ||, so this is (tag listed and checkTags) or (name listed and
            // checkNames).
            bool check = checkTags && System.Array.IndexOf(tagsArray, collisionInfo.gameObject.tag) >= 0 || 
               checkNames && System.Array.IndexOf(namesArray, collisionInfo.gameObject.name) >= 0;  

            if (check)
            {
                // CollisionStay is reported only once, on entry, in the same way as
                // CollisionEnter.
                if (checkType == CheckTypes.CollisionEnter || checkType == CheckTypes.CollisionStay)
                    YieldReturn(true);
            }
        }

        public void OnCollisionExit(Collision collisionInfo)
        {
            bool check = checkTags && System.Array.IndexOf(tagsArray, collisionInfo.gameObject.tag) >= 0 || 
               checkNames && System.Array.IndexOf(namesArray, collisionInfo.gameObject.name) >= 0;  

            if (check && checkType == CheckTypes.CollisionExit)
                YieldReturn(true);
        }
    }
}
