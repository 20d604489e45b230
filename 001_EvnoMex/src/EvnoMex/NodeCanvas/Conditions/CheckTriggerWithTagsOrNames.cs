/*
 * Condition task that watches the trigger on a chosen GameObject and matches colliders by their
 * own tag or name against comma-separated lists. By default it matches the "Player" tag only.
 * OnInit splits the lists and registers this task with an AgentUtilities component on the
 * collider, adding one if needed. Matching enters and exits are reported with YieldReturn(true)
 * and also keep a stay flag, which OnCheck returns for TriggerStay.
 */
using UnityEngine;

using NodeCanvas;
using NodeCanvas.Variables;

namespace EvnoMex.NodeCanvas.Conditions
{
    [Category("EvnoMex/GameObject")]
    public class CheckTriggerWithTagsOrNames : ConditionTask
    {
        public enum CheckTypes
        {
            TriggerEnter,
            TriggerExit,
            TriggerStay    
        }

        [RequiredField]
        public BBGameObject collider;

        public string tags = "Player";
        public string names;

        public CheckTypes checkType;

        private string[] tagsArray;
        private string[] namesArray;

        /// <summary>
        /// Set by the latest matching enter and cleared by the latest matching exit.
        /// </summary>
        private bool stay = false;

        public bool checkTags = true;
        public bool checkNames = false;

        private string[] messages = new string[]
        {
             "OnTriggerEnter", "OnTriggerExit"
        };
        protected override string info
        {
            get {return "Check " + (collider.value != null? collider.value.name : "(none)") + " collide with tags/names ";}
        }

        protected override string OnInit()
        {
            // Values must match exactly, with no spaces trimmed after commas.
            tagsArray = tags.Split(',');
            namesArray = names.Split(',');

            //Find or Add AgentUtilities component to the Object so the OnTriggerEnter call get through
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

        /// <summary>
        /// Only TriggerStay polls; Enter and Exit succeed only through YieldReturn.
        /// </summary>
        protected override bool OnCheck()
        {
            if (checkType == CheckTypes.TriggerStay)
                return stay;

            return false;
        }
        
        //the names are up to date
        public void OnTriggerEnter(Collider other)
        {
            // Tag comes from the collider; name comes from its GameObject. Each part counts only
            // if its flag is on.
            bool check = checkTags && System.Array.IndexOf(tagsArray, other.tag) >= 0 || 
               checkNames && System.Array.IndexOf(namesArray, other.gameObject.name) >= 0;  
               
               if (check)
               {
                    stay = true;

                    // TriggerStay yields on entry as well as setting stay.
                    if (checkType == CheckTypes.TriggerEnter || checkType == CheckTypes.TriggerStay)
                       YieldReturn(true);
               }
        }

        //the names are up to date
        public void OnTriggerExit(Collider other)
        {
            bool check = checkTags && System.Array.IndexOf(tagsArray, other.tag) >= 0 || 
               checkNames && System.Array.IndexOf(namesArray, other.gameObject.name) >= 0;  
               
            if (check)
            {
               // Any matching exit clears stay, even if another matching collider is still inside.
               stay = false;

               if (checkType == CheckTypes.TriggerExit)
                 YieldReturn(true);
            }
        }
    }
}
